using System.Windows.Forms;

namespace GARNELIO.Winform.Const
{
    public class UIConsts
    {
        /// <summary>
        /// Upload size limits in bytes: 0xc800 is 51,200 (50 KB), and 0x100000 is 1,048,576 (1 MB).
        /// </summary>
        public const long Pic_Logo_Size = 0xc800L;
        public const long Pic_License_Size = 0x100000L;
        public const long Pic_IDCard_Size = 0x100000L;

        /// <summary>
        /// Built once, when the type is initialised. The 墨绿 folder segment is the same text as
        /// Style_Black, so these paths always point at that style's images, whatever style is
        /// chosen.
        /// </summary>
        public static string ImageFolder_Module = Application.StartupPath + @"//Images//墨绿//Module//";
        public static string ImageFolder_Public = Application.StartupPath + @"//Images//墨绿//Public//";
        public const string AppNode_SideMenu_Visible = "SideMenu_Visible";
        public const string AppNode_SideMenu_Dropable = "SideMenu_Dropable";
        public const string AppNode_SideMenu_DockState = "SideMenu_DockState";
        public const string AppNode_TopMenu_Visible = "TopMenu_Visible";
        public const string AppNode_FuncBar_Visible = "FuncBar_Visible";

        public const string Style_Black = "墨绿";
        public const string Style_Blue = "蔚蓝";
        public class Notices
        {
            
            public static char PassWordChar = '*';
            public static string Warm_Login_Loading = "登陆中...请稍等！";
            public static string Warm_Null_UserName = "请输入用户名";
            public static string Warm_Null_PassWord = "请输入密码";
            public static string Warm_Null_LoginCorp = "请选择登录单位！";
            public static string Warm_Null_CompanyName = "登录单位名称不能为空！";
            public static string Warm_Null_CompanyTenantID = "系统编号不能为空！";
            public const string None_Selected = "请选择需要操作的项！";
            public const string None_Checked = "请至少勾选一项！";
            public const string None_Product = "请至少添加一条产品！";
            public const string NotExists_Customer = "此会员不存在！";           
            public const string Warming_Stoarge = "库存不足！";
        }
        /// <summary>
        /// Batch import window titles. The _System variants import preset data instead of a user's
        /// file.
        /// </summary>
        public const string Input_Type = "批量导入-分类";
        public const string Input_Package = "批量导入-封装";
        public const string Input_Brand = "批量导入-品牌";
        public const string Input_ProduceArea = "批量导入-产地";
        public const string Input_Quality = "批量导入-品质";
        public const string Input_CountUnit = "批量导入-计量单位";
        public const string Input_Type_System = "导入系统预置数据-分类";
        public const string Input_Package_System = "导入系统预置数据-封装";
        public const string Input_Brand_System = "导入系统预置数据-品牌";
        public const string Input_ProduceArea_System = "导入系统预置数据-产地";
        public const string Input_Quality_System = "导入系统预置数据-品质";
        public const string Input_CountUnit_System = "导入系统预置数据-计量单位";

        //字符串拼接时的分隔符
        public const char Split_Char_Infos = '|';//信息之间用竖杠“|”隔开
        public const char Split_Char_Records = ',';//多个记录之间用逗号“,”隔开

        public const string ConfigNode_MenuPath = "MenuFilePath";
        /// <summary>
        /// Unlike ImageFolder_*, these paths are relative, so they resolve against the current
        /// directory, not Application.StartupPath.
        /// </summary>
        public const string BackUpMenuPath = @"Data\menu.bak";

       
        public const string Example_Storage = @"Data\Example\库存商品.xls";
        public const string Example_Customer = @"Data\Example\会员.xls";
        public const string Example_Supplier = @"Data\Example\供应商.xls";
         

        //以P_开头的为 批量导入库存产品时对应Excel的列头标题
        public const string P_TypeName = "*分类";
        /// <summary>
        /// Each P_ header must equal the Excel column title character for character, including the
        /// leading "*".
        /// </summary>
        public const string P_PartNo = "*型号";
        public const string P_Brand = "*品牌";
        public const string P_ProduceArea = "*产地";
        public const string P_BatchNo = "*批号";
        public const string P_CountUnit = "*计量单位";
        public const string P_Supplier = "采购单位全称";
        public const string P_Quantity = "*当前库存数量";
        public const string P_HouseAndRoom = "*仓库库位";
        public const string P_Comment = "备注信息";

        /// <summary>
        /// One cell holds several sub-fields separated by Split_Char_Infos. If that separator
        /// changes, this header and the Rules text must change with it.
        /// </summary>
        public const string P_ReplaceProducts = "替代型号|替代封装|替代品牌|印记|备注";


        //以C_开头的为 批量导入会员时对应Excel的标题字段
        public const string C_FullName = "*单位全称";
        public const string C_ShortName = "单位简称";
        public const string C_EnglishName = "英文名称";
        public const string C_Website = "网址";
        public const string C_BusinessLevel = "业务等级";
        public const string C_BusinessRange = "经营范围";
        public const string C_PayPeriod = "账期（天）";
        public const string C_Comment = "备注信息";
        public const string C_ADFax = "广告传真";
        public const string C_ADEmail = "广告邮箱";
        public const string C_PostCode = "邮编";

        public const string Address = "*单位地址";
        public const string Address2 = "单位地址2";
        public const string Address3 = "单位地址3";

        public const string C_InvoiceName = "开票名称";
        public const string C_TaxPayerNo = "纳税人登记号";
        public const string C_InvoiceTel = "开票电话";
        public const string C_InvoiceAddress = "开票地址";
        public const string C_BillSendTo = "账单发至";

        public const string C_AreaCode = "*区号";
        public const string C_Tel = "*电话号码1";
        public const string C_Tel2 = "电话号码2";
        public const string C_Tel3 = "电话号码3";
        public const string C_Fax = "传真号码1";
        public const string C_Fax2 = "传真号码2";
        public const string C_Fax3 = "传真号码3";
        public const string C_QQ = "QQ";
        public const string C_QQ2 = "QQ2";
        public const string C_QQ3 = "QQ3";
        public const string C_MSN = "MSN";
        public const string C_MSN2 = "MSN2";
        public const string C_MSN3 = "MSN3";
        public const string C_Email = "Email";
        public const string C_Email2 = "Email2";
        public const string C_Email3 = "Email3";
        public const string C_Skype = "Skype";
        public const string C_Skype2 = "Skype2";
        public const string C_Skype3 = "Skype3";
        public const string C_Salesman = "业务员";
        public const string C_CDept = "部门";
        public const string C_CPosi = "职位";
        public const string C_CTel = "电话";
        public const string C_CSexd = "性别";
        public const string C_CMobilePhone = "手机号";
        public const string C_CQQ = "QQ";
        public const string C_CEmail = "Email";

        /// <summary>
        /// Fields within a record are split by '|' and records by ','. Rules shows this format to
        /// the user, so these headers, Rules and the Split_Char_* constants must change together.
        /// </summary>
        public const string C_ShipInfos = "*收货地址|收货人|联系电话|手机号码|货运方式(现货/汽车运输/铁路运输/特快专递)";
        public const string C_BankAccounts = "开户人|开户银行|账号";
        public const string C_Contacters = "联系人|性别|部门|职位|联系电话|手机号码|QQ|MSN|Email";
        public const string Rules = "（注：信息之间用竖杠“|”隔开，空信息用空格“ ”代替，多条记录用逗号“,”隔开）";

        /// <summary>
        /// Every Add_New* text contains 新增, which is what TxtDefaultText_TextChange greys out.
        /// Dropping that word leaves the entry black.
        /// </summary>
        public const string Add_NewAddress = "新增收货地址";
        public const string Add_NewBankCard = "新增银行账号";
        public const string Add_NewAliPayNo = "新增支付宝账号";
        public const string Add_NewContacter = "新增联系人";
        public const string Add_NewLevel = "新增等级";
        public const string Add_NewType = "新增分类";
        public const string Add_NewBrand = "新增品牌";
        public const string Add_NewArea = "新增产地";
        public const string Add_NewCountUnit = "新增单位";
        public const string Add_NewCustomer = "====新增会员====";
        public const string Add_NewSupplier = "====新增供应商===";
        public const string Add_NewExpenseType = "==新增类别==";
        public const string Quantity = "数量";
        public const string QuantityGet = "已到数量";
        public const string QuantityActual = "实际数量";
        public const string Comment = "备注";
        public const string Price = "价格";
        public const string Discount = "折扣";
        public const string ItemId = "条目ID";

        public const string XmlEle_Tenant = "tenant";
        public const string XmlAttr_Name = "name";
        public const string XmlAttr_AuthorizedCode = "authorizedcode";

        public const string XmlEle_Styles = "styles";
        public const string XmlEle_Style = "style";
        /// <summary>
        /// XML names are matched literally, which is why several are in Chinese. Renaming one
        /// changes the name the XML must use.
        /// </summary>
        public const string XmlAttr_StyleName = "样式名";
        public const string XmlAttr_BgColors = "背景色";

        public const string XmlEle_Menu = "menu";
        public const string XmlEle_Lv1 = "level1";
        public const string XmlEle_Lv2 = "level2";

        public const string XmlAttr_ID = "ID";
        public const string XmlAttr_ParentID = "父结点ID";
        public const string XmlAttr_Corp = "单位";
        public const string XmlAttr_DisplayOrder = "同层结点的排序号";
        public const string XmlAttr_DisplayText = "结点文本";
        public const string XmlAttr_Mapping = "映射模块";
        public const string XmlAttr_BgPicture = "背景图片";
        public const string XmlAttr_UpdateDate = "更新日期";
        public const string XmlAttr_Authority = "权限名";
        public const string XmlAttr_MenuPath = "MenuFilePath";

    }
}
