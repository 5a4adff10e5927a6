/*
 * Gathers the Winform client's shared strings and limits in one class: image size caps in bytes,
 * appSettings key names, element and attribute names for the XML menu, style and tenant
 * configuration, image folder paths, style names, import menu captions, Excel template paths,
 * import column headers with their separator rules, captions for "add new" list entries and trade
 * item field names. Most members are const, so their values are copied into calling code when it
 * compiles, and changing one means rebuilding its users. The static fields, including the image
 * folders and most of the nested Notices messages, are set when the type initializes and can be
 * reassigned at run time.
 */
using System.Windows.Forms;

namespace GARNELIO.Winform.Const
{
    /// <summary>
    /// 界面提示语及常量
    /// </summary>
    public class UIConsts
    {

        #region 图片尺寸限制
        /// <summary>
        /// Sizes are byte counts: 51200 = 50 × 1024 for the logo, and 1048576 = 1024 × 1024 for
        /// each of the two limits below.
        /// </summary>
        public const long Pic_Logo_Size = 51200;//50k
        public const long Pic_License_Size = 1048576; //1M
        public const long Pic_IDCard_Size = 1048576; //1M
        #endregion

        #region App.Config AppSetting 配置节点名称
        /// <summary>
        /// Keys read by StyleHelper's static constructor, which passes the defaults false, false
        /// and "left" for these three, so the side menu starts hidden, not draggable and docked
        /// left.
        /// </summary>
        public const string AppNode_SideMenu_Visible = "SideMenu_Visible";
        public const string AppNode_SideMenu_Dropable = "SideMenu_Dropable";
        public const string AppNode_SideMenu_DockState = "SideMenu_DockState";

        //上方栏 和 功能栏
        public const string AppNode_TopMenu_Visible = "TopMenu_Visible";
        /// <summary>
        /// StyleHelper reads this key and TopMenu_Visible with a default of true for each.
        /// </summary>
        public const string AppNode_FuncBar_Visible = "FuncBar_Visible";
        #endregion


        #region XML 配置日志名称
        /// <summary>
        /// 租户
        /// </summary>
        public const string XmlEle_Tenant = "tenant";
        /// <summary>
        /// 姓名属性
        /// </summary>
        public const string XmlAttr_Name = "name";
        /// <summary>
        /// 授权码属性
        /// </summary>
        public const string XmlAttr_AuthorizedCode = "authorizedcode";
        /// <summary>
        /// 样式集配置
        /// </summary>
        public const string XmlEle_Styles = "styles";
        /// <summary>
        /// 某一种样式配置
        /// </summary>
        public const string XmlEle_Style = "style";
        /// <summary>
        /// 样式名
        /// </summary>
        public const string XmlAttr_StyleName = "样式名";
        /// <summary>
        /// 背景色
        /// </summary>
        public const string XmlAttr_BgColors = "背景色";
        /// <summary>
        /// 菜单
        /// </summary>
        public const string XmlEle_Menu = "menu";
        /// <summary>
        /// 主菜单
        /// </summary>
        public const string XmlEle_Lv1 = "level1";
        /// <summary>
        /// 二级菜单
        /// </summary>
        public const string XmlEle_Lv2 = "level2";
        /// <summary>
        /// ID
        /// </summary>
        public const string XmlAttr_ID = "ID";
        /// <summary>
        /// 父结点ID
        /// </summary>
        public const string XmlAttr_ParentID = "父结点ID";
        /// <summary>
        /// 单位
        /// </summary>
        public const string XmlAttr_Corp = "单位";
        /// <summary>
        /// 排序
        /// </summary>
        public const string XmlAttr_DisplayOrder = "同层结点的排序号";
        /// <summary>
        /// 显示的文字
        /// </summary>
        public const string XmlAttr_DisplayText = "结点文本";
        /// <summary>
        /// 映射模块
        /// </summary>
        public const string XmlAttr_Mapping = "映射模块";
        /// <summary>
        /// 背景图片
        /// </summary>
        public const string XmlAttr_BgPicture = "背景图片";
        /// <summary>
        /// 更新日期
        /// </summary>
        public const string XmlAttr_UpdateDate = "更新日期";
        /// <summary>
        /// 权限名
        /// </summary>
        public const string XmlAttr_Authority = "权限名";
        /// <summary>
        /// 菜单路径
        /// </summary>
        public const string XmlAttr_MenuPath = "MenuFilePath";
        #endregion

        #region 格式相关
        /// <summary>
        /// 模块图标所在文件夹
        /// </summary>
        public static string ImageFolder_Module = Application.StartupPath + "//Images//墨绿//Module//";

        /// <summary>
        /// 公共图标所在文件夹
        /// </summary>
        public static string ImageFolder_Public = Application.StartupPath + "//Images//墨绿//Public//";
        #endregion

        #region  APP.Config里AppSetting节点下某值
        /// <summary>
        /// Holds the same text as XmlAttr_MenuPath, so the two names share one key string, and
        /// editing only one of them makes them refer to different keys.
        /// </summary>
        public const string ConfigNode_MenuPath = "MenuFilePath";
        #endregion

        #region 样式名称
        /// <summary>
        /// Style_Black's text is the same folder segment used in ImageFolder_Module and
        /// ImageFolder_Public. As initialized, both folder paths point at that style's images
        /// whatever style is current.
        /// </summary>
        public const string Style_Black = "墨绿";
        public const string Style_Blue = "蔚蓝";
        #endregion

        #region 功能菜单
        /// <summary>
        /// Menu captions for bulk-importing each reference list. Each one has a twin ending in
        /// _System below that names the same category for importing the system's preset data.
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

        /// <summary>
        /// A relative path that, unlike the image folders, does not include
        /// Application.StartupPath, so .NET file APIs resolve it against the process's current
        /// working directory.
        /// </summary>
        public const string BackUpMenuPath = "Data\\menu.bak";

        //模板
        public const string Example_Storage = "Data\\Example\\库存商品.xls";
        /// <summary>
        /// Template workbooks are relative .xls paths under Data\Example and resolve the same way
        /// as BackUpMenuPath.
        /// </summary>
        public const string Example_Customer = "Data\\Example\\会员.xls";
        public const string Example_Supplier = "Data\\Example\\供应商.xls";
        #endregion

        #region 列标题 Read Excel

        /// <summary>
        /// Nested message holder. Its const messages are fixed at compile time, while PassWordChar
        /// and the login messages are static fields that any code can reassign at run time.
        /// </summary>
        public class Notices
        {
            /// <summary>
            /// A char field, not a const, so a change made at run time is seen by every later
            /// reader.
            /// </summary>
            public static char PassWordChar = '*';
            public const string None_Selected = "请选择需要操作的项！";
            public const string None_Checked = "请至少勾选一项！";
            public const string None_Product = "请至少添加一条产品！";
            public const string NotExists_Customer = "此会员不存在！";
            public const string Warming_Stoarge = "库存不足！";
            #region 登录相关
            /// <summary>
            /// The login texts are static rather than const, so they are read from the field each
            /// time and not baked into callers.
            /// </summary>
            public static string Warm_Login_Loading = "登陆中...请稍等！";
            public static string Warm_Null_UserName = "请输入用户名";
            public static string Warm_Null_PassWord = "请输入密码";
            public static string Warm_Null_LoginCorp = "请选择登录单位！";
            public static string Warm_Null_CompanyName = "登录单位名称不能为空！";
            public static string Warm_Null_CompanyTenantID = "系统编号不能为空！";
            #endregion
        }


        /////////////导入相关
        public const char Split_Char_Infos = '|';//分隔项
        /// <summary>
        /// Together with Split_Char_Infos this gives a two-level format: "A|B|C,D|E|F" is two
        /// records of three fields each, which matches the usage text in Rules.
        /// </summary>
        public const char Split_Char_Records = ',';//分隔条目

        /// <summary>
        /// 产品属性
        /// </summary>
        public const string P_TypeName = "*分类";
        /// <summary>
        /// Column headers for the product import sheet. The leading asterisk is part of each
        /// header's text, so the value must be given exactly as written.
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
        /// One header naming five '|'-separated fields per entry. For example "X1| |B1| |
        /// ,X2|P2|B2|M| " holds two replacement entries, with a space standing in for each empty
        /// field as Rules describes.
        /// </summary>
        public const string P_ReplaceProducts = "替代型号|替代封装|替代品牌|印记|备注";


        /// <summary>
        /// 客户属性
        /// </summary>
        public const string C_FullName = "*单位全称";
        /// <summary>
        /// Column headers for the customer import sheet. Address, Address2 and Address3 lack the C_
        /// prefix but belong to the same set.
        /// </summary>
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

        /// <summary>
        /// Contact-person headers. C_CQQ and C_CEmail have the same text as C_QQ and C_Email above,
        /// so the text alone does not tell the contact fields from the company fields.
        /// </summary>
        public const string C_CDept = "部门";
        public const string C_CPosi = "职位";
        public const string C_CTel = "电话";
        public const string C_CSexd = "性别";
        public const string C_CMobilePhone = "手机号";
        public const string C_CQQ = "QQ";
        public const string C_CEmail = "Email";

        //收货地址
        public const string C_ShipInfos = "*收货地址|收货人|联系电话|手机号码|货运方式(现货/汽车运输/铁路运输/特快专递)";

        //银行账户
        public const string C_BankAccounts = "开户人|开户银行|账号";

        //联系人
        public const string C_Contacters = "联系人|性别|部门|职位|联系电话|手机号码|QQ|MSN|Email";

        //用法
        public const string Rules = "（注：信息之间用竖杠“|”隔开，空信息用空格“ ”代替，多条记录用逗号“,”隔开）";

        #endregion

        #region 通用输入项
        public const string Add_NewAddress = "新增收货地址";
        public const string Add_NewBankCard = "新增银行账号";
        public const string Add_NewAliPayNo = "新增支付宝账号";
        public const string Add_NewContacter = "新增联系人";

        public const string Add_NewLevel = "新增等级";
        public const string Add_NewType = "新增分类";
        public const string Add_NewBrand = "新增品牌";
        public const string Add_NewArea = "新增产地";
        public const string Add_NewCountUnit = "新增单位";
        /// <summary>
        /// The equals-sign padding is part of each caption, so code that compares a selected list
        /// item with these must use the exact constant.
        /// </summary>
        public const string Add_NewCustomer = "====新增会员====";
        public const string Add_NewSupplier = "====新增供应商===";
        public const string Add_NewExpenseType = "==新增类别==";
        #endregion

        #region TradeItem的字段名
        /// <summary>
        /// Field names for trade item rows. Comment here has the text "备注", which differs from
        /// P_Comment and C_Comment ("备注信息").
        /// </summary>
        public const string Quantity = "数量";
        public const string QuantityGet = "已到数量";
        public const string QuantityActual = "实际数量";
        public const string Comment = "备注";
        public const string Price = "价格";
        public const string Discount = "折扣";
        public const string ItemId = "条目ID";
        #endregion
    }

}
