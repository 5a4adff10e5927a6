/*
 * Defines a rental listing entity that Castle ActiveRecord persists through its [Property] and
 * [BelongsTo] members. It also builds display strings from those stored values each time they are
 * read. BasicDesc combines floors, area and room counts; EquimentDesc lists the appliance flags;
 * PriceDesc formats Price; HasImages and ImageSrc look for images in the Remark text through
 * StringHelper. Contacter is the only member that keeps its value in the inherited
 * GetValue/SetValue store instead of a private field. ValidateRules rejects a listing whose Title
 * or Remark is null or empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using Light.Framework.Model;
using Light.Utility;
using Castle.ActiveRecord;

namespace GARNELIO.Common.Model
{
    /// <summary>
    /// 出租信息
    /// </summary>
    [Serializable]
    [ActiveRecord]
    public class Information : Entity
    {
        #region 属性

        private string title;

        /// <summary>
        /// 发布标题
        /// </summary>
        [Property]
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        private int floorTotal;

        /// <summary>
        /// 楼层
        /// </summary>
        [Property]
        public int FloorTotal
        {
            get { return floorTotal; }
            set { floorTotal = value; }
        }

        private int floorNumber;

        /// <summary>
        /// 所在楼层
        /// </summary>
        [Property]
        public int FloorNumber
        {
            get { return floorNumber; }
            set { floorNumber = value; }
        }

        /// <summary>
        /// 居室描述
        /// </summary>
        public string BasicDesc
        {
            get
            {
                // Built fresh on each read. Square is an int, so "F0" prints it without decimals;
                // for example FloorNumber 3, FloorTotal 6 and Square 80 give "3层/6层  80㎡  " before
                // the room part. BathroomQuantity is not part of this text.
                string desc = "" + FloorNumber + "层/" +
                    FloorTotal + "层  " + Square.ToString("F0") + "㎡  ";
                // Only the exact pair of zero living rooms and one bedroom is labelled 单房. Every
                // other pair, including zero of both, is spelled out through
                // Localize.ToUpperNumber as bedrooms 室 then living rooms 厅.
                if (LivingroomQuantity == 0 && BedroomQuantity == 1)
                    desc += "单房";
                else
                    desc += Localize.ToUpperNumber(BedroomQuantity) + "室" + Localize.ToUpperNumber(LivingroomQuantity) + "厅";
                return desc;
            }
        }

        private int bedroomQuantity;

        /// <summary>
        /// 几室
        /// </summary>
        [Property]
        public int BedroomQuantity
        {
            get { return bedroomQuantity; }
            set { bedroomQuantity = value; }
        }

        private int bathroomQuantity;

        /// <summary>
        /// 几卫
        /// </summary>
        [Property]
        public int BathroomQuantity
        {
            get { return bathroomQuantity; }
            set { bathroomQuantity = value; }
        }

        private int livingroomQuantity;

        /// <summary>
        /// 几厅
        /// </summary>
        [Property]
        public int LivingroomQuantity
        {
            get { return livingroomQuantity; }
            set { livingroomQuantity = value; }
        }

        /// <summary>
        /// 是否有配套照片
        /// </summary>
        public bool HasImages
        {
            get
            {
                // Nothing is cached, so Remark is scanned again on every read.
                return StringHelper.ContainsImage(Remark);
            }
        }

        /// <summary>
        /// 图片的相对路径。
        /// </summary>
        public string ImageSrc
        {
            get {
                // Default relative path used when Remark holds no image. Otherwise the first
                // source found in Remark is used, which relies on GetImageSources returning at
                // least one entry whenever ContainsImage reports true.
                string imagePath = "Images/house.jpg";
                if (HasImages)
                    imagePath = StringHelper.GetImageSources(Remark)[0];
                return imagePath;
            }
        }

        private bool hasBed;

        /// <summary>
        /// 是否有床
        /// </summary>
        [Property]
        public bool HasBed
        {
            get { return hasBed; }
            set { hasBed = value; }
        }

        private bool hasTV;

        /// <summary>
        /// 是否有电视
        /// </summary>
        [Property]
        public bool HasTV
        {
            get { return hasTV; }
            set { hasTV = value; }
        }

        private bool hasWasher;

        /// <summary>
        /// 是否有洗衣机
        /// </summary>
        [Property]
        public bool HasWasher
        {
            get { return hasWasher; }
            set { hasWasher = value; }
        }

        private bool hasAircondition;

        /// <summary>
        /// 是否空调
        /// </summary>
        [Property]
        public bool HasAircondition
        {
            get { return hasAircondition; }
            set { hasAircondition = value; }
        }

        private bool hasHeater;

        /// <summary>
        /// 是否有热水器
        /// </summary>
        [Property]
        public bool HasHeater
        {
            get { return hasHeater; }
            set { hasHeater = value; }
        }

        private bool hasChest;

        /// <summary>
        /// 是否有衣柜
        /// </summary>
        [Property]
        public bool HasChest
        {
            get { return hasChest; }
            set { hasChest = value; }
        }

        private bool hasFreezer;

        /// <summary>
        /// 是否有冰箱
        /// </summary>
        [Property]
        public bool HasFreezer
        {
            get { return hasFreezer; }
            set { hasFreezer = value; }
        }

        private bool hasNetwork;

        /// <summary>
        /// 是否有网络
        /// </summary>
        [Property]
        public bool HasNetwork
        {
            get { return hasNetwork; }
            set { hasNetwork = value; }
        }

        private bool hasSofa;

        /// <summary>
        /// 是否有沙发
        /// </summary>
        [Property]
        public bool HasSofa
        {
            get { return hasSofa; }
            set { hasSofa = value; }
        }

        /// <summary>
        /// 家电描述
        /// </summary>
        public string EquimentDesc
        {
            get { 
                    // Each true flag appends its label plus "/" in the fixed order below. For
                    // example, HasBed and HasTV give "床/电视/".
                    StringBuilder stbEquiment = new StringBuilder();
                    string Desc = "";

                    stbEquiment.Append(Desc);
                    if (HasBed) stbEquiment.Append("床/");
                    if (HasChest) stbEquiment.Append("衣柜/");
                    if (HasTV) stbEquiment.Append("电视/");
                    if (HasFreezer) stbEquiment.Append("冰箱/");
                    if (HasWasher) stbEquiment.Append("洗衣机/");
                    if (HasSofa) stbEquiment.Append("沙发/");
                    if (HasAircondition) stbEquiment.Append("空调/");
                    if (HasHeater) stbEquiment.Append("热水器/");
                    if (HasNetwork) stbEquiment.Append("宽带/");

                    // Desc is still the empty string here, so an unchanged builder means no flag
                    // was set and the text becomes "无". Otherwise the trailing "/" is dropped,
                    // giving "床/电视" for the example above.
                    if (stbEquiment.ToString() == Desc) Desc = "无";
                    else Desc = stbEquiment.Remove(stbEquiment.Length - 1, 1).ToString();
                 
                    return Desc; 
            }
        }

        private string address;

        /// <summary>
        /// 地址信息，不包括门牌号
        /// </summary>
        [Property]
        [Searchable()]
        [DisplayName("地址")]
        public string Address
        {
            get { return address; }
            set { address = value; }
        }

        private decimal price;

        /// <summary>
        /// 价位，元
        /// </summary>
        [DisplayName("价格")]
        [Searchable()]
        [Property]
        public decimal Price
        {
            get { return price; }
            set { price = value; }
        }

        /// <summary>
        /// 价格描述
        /// </summary>
        public string PriceDesc
        {
            get {
                string Desc = "";
                // A Price of exactly 0 shows as 面议. Any other value is rounded to a whole number
                // with "/月" appended, so 1499.7 becomes "1500/月". Negative values are not treated
                // specially.
                if (Price == 0) Desc = "面议";
                else Desc = Price.ToString("F0") + "/月";
                return Desc; 
                }
        }

        /// <summary>
        /// Stored in the column FSquare, not Square.
        /// </summary>
        private int square;

        /// <summary>
        /// 面积，平方米
        /// </summary>
        [Property("FSquare")]
        public int Square
        {
            get { return square; }
            set { square = value; }
        }

        private string area;

        /// <summary>
        /// 小区区域
        /// </summary>
        [Property]
        [Searchable()]
        [DisplayName("区域/片区")]
        public string Area
        {
            get { return area; }
            set { area = value; }
        }

        private string remark;

        /// <summary>
        /// 描述
        /// </summary>
        [Searchable()]
        [Property]
        [DisplayName("描述")]
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }

        /// <summary>
        /// 联系人
        /// </summary>
        [Property]
        public string Contacter
        {
            get {
                // Values are stored as given and cleaned only when read. Spaces, carriage returns,
                // line feeds and tabs are stripped each time, so "a b\n" reads back as "ab". A
                // null value passes through unchanged.
                string _Contacter = GetValue<string>("Contacter");
                if (_Contacter != null)
                    _Contacter = _Contacter.Replace(" ", "").Replace("\r", "").Replace("\n", "").Replace("\t", "");
                return _Contacter;
            }
            set
            {
                // The setter does no cleaning; the stored value may still contain the whitespace
                // that the getter removes.
                SetValue("Contacter", value);
            }
        }

        private string phone;

        /// <summary>
        /// 联系人电话
        /// </summary>
        [Property]
        public string Phone
        {
            get { return phone; }
            set { phone = value; }
        }

        /// <summary>
        /// Linked to the publishing User through the Creater_ID foreign key.
        /// </summary>
        private User creater;

        /// <summary>
        /// 信息发布者
        /// </summary>
        [BelongsTo("Creater_ID")]
        public User Creater
        {
            get { return creater; }
            set { creater = value; }
        }

        #endregion

        /// <summary>
        /// Each call registers a condition together with the message used when it fails. Only Title
        /// and Remark are checked, so a Price of 0 or zero room counts are accepted.
        /// </summary>
        protected override void ValidateRules()
        {
            AddValidateRules(!string.IsNullOrEmpty(Title), "标题不能为空！");
            AddValidateRules(!string.IsNullOrEmpty(Remark), "房源描述不能为空！");
        }
    }

}
