using System.Collections.Generic;
using Light.Framework.Castle;
using GARNELIO.Common.Contract;

namespace GARNELIO.Common
{
    public static class ServerHelper
    {
        private static readonly Dictionary<int, Model.Settings> settings = new Dictionary<int, Model.Settings>();

        /// <summary>
        /// The current organization's settings, read once per organization; changes are stored
        /// with Settings.Save().
        /// </summary>
        public static Model.Settings Settings
        {
            get
            {
                int organization = ServerApplication.Organization == null ? 0 : ServerApplication.Organization.ID;
                Model.Settings value;
                if (!settings.TryGetValue(organization, out value))
                {
                    value = ServerApplication.ComponentFactory.Create<ISettingsComponent>().Get();
                    settings[organization] = value;
                }
                return value;
            }
        }

        /// <summary>
        /// The numeral standing before the unit in an amount written out in words, with or without
        /// spaces between the characters; 零 where the unit is absent or another unit stands before
        /// it. In 壹仟零柒拾捌元零角伍分 the unit 拾 gives 柒 and 佰 gives 零; in 伍佰元 元 gives 零.
        /// </summary>
        public static string GetChineseNumber(string chineseCurrency, char unit)
        {
            string text = chineseCurrency.Replace(" ", "");
            int index = text.IndexOf(unit);
            return index > 0 && "零壹贰叁肆伍陆柒捌玖".IndexOf(text[index - 1]) >= 0 ? text[index - 1].ToString() : "零";
        }
    }
}
