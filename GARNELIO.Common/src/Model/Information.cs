/*
 * House listing entity that ActiveRecord persists, with a BelongsTo link to the User who created
 * it. ValidateRules registers two checks with the Entity base class: the title and the description
 * must both be non-empty. Several unmapped, read-only properties build display text from the
 * stored fields on each read. These are BasicDesc for floors, area and layout, EquimentDesc for
 * the furniture flags, PriceDesc for the rent, and ImageSrc, which takes the first image found in
 * Remark. Contacter is kept in the base class's value store instead of a field, and its getter
 * strips whitespace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Castle.ActiveRecord;
using Light.Utility;
using Light.Framework.Model;
using System.ComponentModel;
using Light.Framework;

namespace GARNELIO.Common.Model
{
    /// <summary>
    /// 详细的信息
    /// </summary>
    [Serializable]
    [ActiveRecord]
    public class Information : Entity
    {
        #region 私有属性

        /// <summary>
        /// 标题
        /// </summary>
        private string title;

        /// <summary>
        /// 楼层总数
        /// </summary>
        private int floorTotal;

        /// <summary>
        /// 楼层数
        /// </summary>
        private int floorNumber;

        /// <summary>
        /// 卧室数量
        /// </summary>
        private int bedroomQuantity;

        /// <summary>
        /// 卫生间数量
        /// </summary>
        private int bathroomQuantity;

        /// <summary>
        /// 客厅数量
        /// </summary>
        private int livingroomQuantity;

        /// <summary>
        /// 有没有床
        /// </summary>
        private bool hasBed;

        /// <summary>
        /// 有没有电视
        /// </summary>
        private bool hasTV;

        /// <summary>
        /// 有没有洗衣机
        /// </summary>
        private bool hasWasher;

        /// <summary>
        /// 有没有空调
        /// </summary>
        private bool hasAircondition;

        /// <summary>
        /// 有没有热水器
        /// </summary>
        private bool hasHeater;

        /// <summary>
        /// 有没有衣柜
        /// </summary>
        private bool hasChest;

        /// <summary>
        /// 有没有冰箱
        /// </summary>
        private bool hasFreezer;

        /// <summary>
        /// 有没有网络
        /// </summary>
        private bool hasNetwork;

        /// <summary>
        /// 沙发
        /// </summary>
        private bool hasSofa;

        /// <summary>
        /// 地址
        /// </summary>
        private string address;

        /// <summary>
        /// 价钱
        /// </summary>
        private decimal price;

        /// <summary>
        /// 大小
        /// </summary>
        private int square;

        /// <summary>
        /// 区域（片区）
        /// </summary>
        private string area;

        /// <summary>
        /// 地址描述，包括图片
        /// </summary>
        private string remark;

        /// <summary>
        /// 联系方式
        /// </summary>
        private string phone;

        /// <summary>
        /// 拥有者，发表人
        /// </summary>
        private User creater;

        #endregion

        #region 验证

        /// <summary>
        /// 验证规则
        /// </summary>
        protected override void ValidateRules()
        {
            // The condition is false for a null or empty title. A title of only spaces still
            // passes, because IsNullOrEmpty does not trim.
            AddValidateRules(!string.IsNullOrEmpty(Title), "标题不能为空！");
            // Remark also supplies the images read by HasImages and ImageSrc, so an empty
            // description would leave nothing to show.
            AddValidateRules(!string.IsNullOrEmpty(Remark), "房源描述不能为空！");

        }

        #endregion

        #region 公共属性

        /// <summary>
        /// 标题
        /// </summary>
        [Property]
        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        /// <summary>
        /// 楼层总数
        /// </summary>
        [Property]
        public int FloorTotal
        {
            get { return floorTotal; }
            set { floorTotal = value; }
        }

        /// <summary>
        /// 楼层数
        /// </summary>
        [Property]
        public int FloorNumber
        {
            get { return floorNumber; }
            set { floorNumber = value; }
        }
        /// <summary>
        /// 卧室数量
        /// </summary>
        [Property]
        public int BedroomQuantity
        {
            get { return bedroomQuantity; }
            set { bedroomQuantity = value; }
        }

        /// <summary>
        /// 卫生间数量
        /// </summary>
        [Property]
        public int BathroomQuantity
        {
            get { return bathroomQuantity; }
            set { bathroomQuantity = value; }
        }

        /// <summary>
        /// 客厅数量
        /// </summary>
        [Property]
        public int LivingroomQuantity
        {
            get { return livingroomQuantity; }
            set { livingroomQuantity = value; }
        }

        /// <summary>
        /// 基本情况
        /// </summary>
        public string BasicDesc
        {
            get
            {
                // Square is an int, so "F0" prints it with no decimals. For example, FloorNumber
                // 3, FloorTotal 6 and Square 45 give "3层/6层  45㎡  " before the layout text is
                // added.
                string s = string.Format("{0}层/{1}层  {2}㎡  ", FloorNumber, FloorTotal, Square.ToString("F0"));
                // Exactly one bedroom with no living room gets the single-room label. Every other
                // mix, including 0 bedrooms and 0 living rooms, goes through
                // Localize.ToUpperNumber for both counts.
                if (LivingroomQuantity == 0 && BedroomQuantity == 1)
                    s += "单房";
                else
                    s += Localize.ToUpperNumber(BedroomQuantity) + "室" + Localize.ToUpperNumber(LivingroomQuantity) + "厅";
                return s;
            }
        }
        /// <summary>
        /// 是否含有
        /// </summary>
        public bool HasImages
        {
            get
            {
                // This depends entirely on what StringHelper finds in Remark. ImageSrc relies on
                // it before indexing the image list.
                return StringHelper.ContainsImage(Remark);
            }
        }

        public string ImageSrc
        {
            get
            {
                // This relative path is the fallback when the description holds no image.
                string path = "Images/house.jpg";
                // HasImages is checked first, so the source list is indexed only when Remark
                // contains an image. Only the first image is used.
                if (HasImages)
                    path = StringHelper.GetImageSources(Remark)[0];
                return path;
            }
        }

        /// <summary>
        /// 床
        /// </summary>
        [Property]
        public bool HasBed
        {
            get { return hasBed; }
            set { hasBed = value; }
        }

        /// <summary>
        /// 有没有电视
        /// </summary>
        [Property]
        public bool HasTV
        {
            get { return hasTV; }
            set { hasTV = value; }
        }

        /// <summary>
        /// 洗衣机
        /// </summary>
        [Property]
        public bool HasWasher
        {
            get { return hasWasher; }
            set { hasWasher = value; }
        }

        /// <summary>
        /// 空调
        /// </summary>
        [Property]
        public bool HasAircondition
        {
            get { return hasAircondition; }
            set { hasAircondition = value; }
        }

        /// <summary>
        /// 热水器
        /// </summary>
        [Property]
        public bool HasHeater
        {
            get { return hasHeater; }
            set { hasHeater = value; }
        }

        /// <summary>
        /// 衣柜
        /// </summary>
        [Property]
        public bool HasChest
        {
            get { return hasChest; }
            set { hasChest = value; }
        }

        /// <summary>
        /// 冰箱
        /// </summary>
        [Property]
        public bool HasFreezer
        {
            get { return hasFreezer; }
            set { hasFreezer = value; }
        }
        /// <summary>
        /// 有没有网络
        /// </summary>
        [Property]
        public bool HasNetwork
        {
            get { return hasNetwork; }
            set { hasNetwork = value; }
        }

        /// <summary>
        /// 沙发
        /// </summary>
        [Property]
        public bool HasSofa
        {
            get { return hasSofa; }
            set { hasSofa = value; }
        }

        /// <summary>
        /// Each set flag appends its label and a slash, in a fixed order: bed, chest, TV, freezer,
        /// washer, sofa, air conditioner, heater, network. The trailing slash is then removed. For
        /// example, HasBed and HasTV give "床/电视/" and return "床/电视".
        /// </summary>
        public string EquimentDesc
        {
            get
            {
                StringBuilder s = new StringBuilder();
                string result = "";
                // Appending the empty result string leaves the builder empty. The check below
                // compares against that same empty string.
                s.Append(result);
                if (HasBed)
                    s.Append("床/");
                if (HasChest)
                    s.Append("衣柜/");
                if (HasTV)
                    s.Append("电视/");
                if (HasFreezer)
                    s.Append("冰箱/");
                if (HasWasher)
                    s.Append("洗衣机/");
                if (HasSofa)
                    s.Append("沙发/");
                if (HasAircondition)
                    s.Append("空调/");
                if (HasHeater)
                    s.Append("热水器/");
                if (HasNetwork)
                    s.Append("宽带/");

                // An empty builder means no flag was set, so the placeholder "无" is returned.
                // Otherwise the last character, the extra slash, is cut.
                if (s.ToString() == result)
                    result = "无";
                else
                    result = s.Remove(s.Length - 1, 1).ToString();
                return result;
            }
        }
        /// <summary>
        /// 地址
        /// </summary>
        [Property,
        DisplayName("地址"),
        Searchable]
        public string Address
        {
            get { return address; }
            set { address = value; }
        }
        /// <summary>
        /// 价钱
        /// </summary>
        [Property,
        DisplayName("价格"),
        Searchable]
        public decimal Price
        {
            get { return price; }
            set { price = value; }
        }

        public string PriceDesc
        {
            get
            {
                // A price of exactly 0 shows the "negotiable" text. Any other price is printed
                // rounded to a whole number with a per-month suffix; for example, 1500.6 gives
                // "1501/月".
                string result = "";
                if (Price == 0)
                    result = "面议";
                else
                    result = Price.ToString("F0") + "/月";
                return result;
            }
        }

        /// <summary>
        /// 大小
        /// </summary>
        [Property("FSquare")]
        public int Square
        {
            // Stored in the FSquare column rather than a column named after the property.
            get { return square; }
            set { square = value; }
        }

        [Property,
        Searchable,
        DisplayName("区域/片区")]
        public string Area
        {
            get { return area; }
            set { area = value; }
        }

        /// <summary>
        /// 地址描述，包括图片
        /// </summary>
        [Property,
        Searchable,
        DisplayName("描述")]
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }


        /// <summary>
        /// No private field exists for this property. The value is kept under the key "Contacter"
        /// through the base class's GetValue and SetValue.
        /// </summary>
        [Property]
        public string Contacter
        {
            get
            {
                string name = GetValue<string>("Contacter");
                // Null is returned as null. Otherwise every space, carriage return, line feed and
                // tab is removed, including those inside the text. For example, "A B\n" reads back
                // as "AB".
                if (name != null)
                    name = name.Replace(" ", "").Replace("\r", "").Replace("\n", "").Replace("\t", "");
                return name;
            }
            set
            {
                SetValue("Contacter", value);
            }
        }
        /// <summary>
        /// 发布者的联系方式
        /// </summary>
        [Property]
        public string Phone
        {
            get { return phone; }
            set { phone = value; }
        }

        /// <summary>
        /// 拥有者
        /// </summary>
        [BelongsTo("Creater_ID")]
        public User Creater
        {
            // Unlike the links in Contract, no cascade and no NotFoundBehaviour is set here, so
            // saving a listing does not save its user.
            get { return creater; }
            set { creater = value; }
        }
       

        #endregion
    }
}
