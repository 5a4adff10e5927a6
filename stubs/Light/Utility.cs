// Stand-in for the Light.Utility library, which can't be had: the helpers and attributes the
// program calls, written from their callers.
using System;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Light.Utility
{
    public class OperateResult
    {
        public bool IsSucced { get; set; }
        public string Message { get; set; }
    }

    public class CustomException : Exception
    {
        public CustomException(string message) : base(message) { }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class SearchableAttribute : Attribute
    {
        public SearchableAttribute() { }
        public SearchableAttribute(string displayName) { DisplayName = displayName; }
        public string DisplayName { get; set; }
        public int DisplayIndex { get; set; }
    }

    /// <summary>
    /// The column header an import reads into the property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
    public class ImportFieldAttribute : Attribute
    {
        public ImportFieldAttribute() { }
        public ImportFieldAttribute(string name) { Name = name; }
        public ImportFieldAttribute(string name, bool isKey) { Name = name; }
        public string Name { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class JsonSerializeAttribute : Attribute
    {
        public JsonSerializeAttribute(string name) { }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class NonJsonSerializeAttribute : Attribute { }

    public static class ReflectionHelper
    {
        public static string GetEnumDescription<T>(this T value)
        {
            var field = value.GetType().GetField(value.ToString());
            var description = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return description == null ? value.ToString() : description.Description;
        }

        public static object GetPropertyValue(object obj, string propertyName)
        {
            return obj.GetType().GetProperty(propertyName).GetValue(obj, null);
        }
    }

    public static class EnumHelper
    {
        public static string GetEnumDesc(this Enum value)
        {
            return value.GetEnumDescription();
        }
    }

    public static class Localize
    {
        private const string Numbers = "零一二三四五六七八九";
        private const string Capitals = "零壹贰叁肆伍陆柒捌玖";
        private static readonly string[] Units = { "", "拾", "佰", "仟", "万", "拾", "佰", "仟", "亿", "拾", "佰", "仟" };

        /// <summary>
        /// 2 gives 二 and 12 gives 十二.
        /// </summary>
        public static string ToUpperNumber(int number)
        {
            if (number < 10)
                return Numbers[number].ToString();
            if (number < 100)
                return (number / 10 == 1 ? "" : Numbers[number / 10].ToString()) + "十" + (number % 10 == 0 ? "" : Numbers[number % 10].ToString());
            return number.ToString();
        }

        /// <summary>
        /// Capital numerals with their units: 1078.05 gives 壹仟零柒拾捌元零角伍分.
        /// </summary>
        public static string ToChineseCurrency(decimal amount)
        {
            amount = Math.Abs(amount);
            string digits = decimal.Truncate(amount).ToString(CultureInfo.InvariantCulture);
            int cents = (int)Math.Round((amount - decimal.Truncate(amount)) * 100);
            var text = new StringBuilder();
            bool zero = false;
            for (int i = 0; i < digits.Length; i++)
            {
                int digit = digits[i] - '0', position = digits.Length - 1 - i;
                if (digit != 0)
                {
                    if (zero)
                        text.Append('零');
                    text.Append(Capitals[digit]).Append(Units[position]);
                    zero = false;
                }
                else if (position % 4 == 0 && position > 0 && long.Parse(digits.Substring(Math.Max(0, i - 3), Math.Min(4, i + 1))) > 0)
                {
                    text.Append(Units[position]);
                    zero = false;
                }
                else
                    zero = true;
            }
            if (text.Length == 0)
                text.Append('零');
            return text.Append('元').Append(Capitals[cents / 10]).Append('角').Append(Capitals[cents % 10]).Append('分').ToString();
        }
    }

    public static class StringHelper
    {
        /// <summary>
        /// The digit of the amount at a position: 1 is the units, 2 the tens, -1 the tenths, -2
        /// the hundredths. Empty where the amount has no such digit.
        /// </summary>
        public static string SubDecimalPart(decimal value, int position)
        {
            string[] parts = Math.Abs(value).ToString(CultureInfo.InvariantCulture).Split('.');
            if (position > 0)
                return position <= parts[0].Length ? parts[0][parts[0].Length - position].ToString() : string.Empty;
            string fraction = parts.Length > 1 ? parts[1] : string.Empty;
            return -position <= fraction.Length ? fraction[-position - 1].ToString() : string.Empty;
        }

        /// <summary>
        /// Puts the separator after every interval characters: ("元角分", 1, " ") gives "元 角 分".
        /// </summary>
        public static string InsertFormat(this string s, int interval, string separator)
        {
            var text = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (i > 0 && i % interval == 0)
                    text.Append(separator);
                text.Append(s[i]);
            }
            return text.ToString();
        }

        public static int ToInt(object value)
        {
            int result;
            int.TryParse(Convert.ToString(value), out result);
            return result;
        }

        public static decimal ToDecimal(object value)
        {
            decimal result;
            decimal.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out result);
            return result;
        }
    }

    public static class DateHelper
    {
        public static DateTime GetStartOfMonth(this DateTime dt)
        {
            return new DateTime(dt.Year, dt.Month, 1);
        }

        public static DateTime GetEndOfMonth(this DateTime dt)
        {
            return dt.GetStartOfMonth().AddMonths(1).AddTicks(-10);
        }

        public static DateTime GetStartOfCurrentMonth()
        {
            return DateTime.Now.GetStartOfMonth();
        }

        public static DateTime GetEndOfCurrentMonth()
        {
            return DateTime.Now.GetEndOfMonth();
        }

        public static DateTime GetStartOfYear(int year)
        {
            return new DateTime(year, 1, 1);
        }

        public static DateTime GetEndOfYear(int year)
        {
            return new DateTime(year + 1, 1, 1).AddTicks(-10);
        }
    }

    public static class DataTableHelper
    {
        /// <summary>
        /// One column per property that has a [DisplayName], named by it; the table is named by
        /// the class's [DisplayName].
        /// </summary>
        public static DataTable ToDisplayTable<T>(T[] items)
        {
            var name = (DisplayNameAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(DisplayNameAttribute));
            var table = new DataTable(name == null ? typeof(T).Name : name.DisplayName);
            var columns = typeof(T).GetProperties()
                .Select(p => new { Property = p, Display = (DisplayNameAttribute)Attribute.GetCustomAttribute(p, typeof(DisplayNameAttribute), true) })
                .Where(c => c.Display != null).ToList();
            foreach (var c in columns)
                table.Columns.Add(c.Display.DisplayName, Nullable.GetUnderlyingType(c.Property.PropertyType) ?? c.Property.PropertyType);
            foreach (var item in items)
                table.Rows.Add(columns.Select(c => c.Property.GetValue(item, null) ?? DBNull.Value).ToArray());
            return table;
        }
    }

    /// <summary>
    /// The program's appSettings, read from and written to the configuration file of the running
    /// program.
    /// </summary>
    public static class ApplicationSetting
    {
        private static Configuration Open()
        {
            var map = new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
            return ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        }

        public static T ReadAppSetting<T>(string key, T defaultValue)
        {
            var setting = Open().AppSettings.Settings[key];
            if (setting == null || string.IsNullOrEmpty(setting.Value))
                return defaultValue;
            if (typeof(T) == typeof(bool))
                return (T)(object)(setting.Value == "1" || setting.Value.Equals("true", StringComparison.OrdinalIgnoreCase));
            return (T)Convert.ChangeType(setting.Value, typeof(T));
        }

        public static void WriteAppSetting(string key, string value)
        {
            var config = Open();
            config.AppSettings.Settings.Remove(key);
            config.AppSettings.Settings.Add(key, value);
            config.Save(ConfigurationSaveMode.Modified);
        }
    }

    public static class ImageProcessor
    {
        /// <summary>
        /// Null when the file is missing.
        /// </summary>
        public static Image GetImageFrom(string path)
        {
            return File.Exists(path) ? Image.FromFile(path) : null;
        }
    }

    public enum DataFileType { Excel }

    /// <summary>
    /// Excel (.xls) files through NPOI: the first row holds the column names.
    /// </summary>
    public class FileHelper
    {
        public void Export(DataTable dt, string fileName, DataFileType type)
        {
            var book = new HSSFWorkbook();
            var sheet = book.CreateSheet(string.IsNullOrEmpty(dt.TableName) ? "Sheet1" : dt.TableName);
            var header = sheet.CreateRow(0);
            for (int c = 0; c < dt.Columns.Count; c++)
                header.CreateCell(c).SetCellValue(dt.Columns[c].ColumnName);
            for (int r = 0; r < dt.Rows.Count; r++)
            {
                var row = sheet.CreateRow(r + 1);
                for (int c = 0; c < dt.Columns.Count; c++)
                {
                    object value = dt.Rows[r][c];
                    if (value is decimal || value is int || value is double)
                        row.CreateCell(c).SetCellValue(Convert.ToDouble(value));
                    else
                        row.CreateCell(c).SetCellValue(Convert.ToString(value));
                }
            }
            using (var file = File.Create(fileName))
                book.Write(file);
        }

        public DataSet Import(string fileName)
        {
            var ds = new DataSet();
            IWorkbook book;
            using (var file = File.OpenRead(fileName))
                book = new HSSFWorkbook(file);
            var formatter = new DataFormatter(CultureInfo.InvariantCulture);
            for (int s = 0; s < book.NumberOfSheets; s++)
            {
                var sheet = book.GetSheetAt(s);
                var header = sheet.GetRow(0);
                if (header == null)
                    continue;
                var table = ds.Tables.Add(sheet.SheetName);
                foreach (var cell in header.Cells)
                    table.Columns.Add(cell.ToString());
                for (int r = 1; r <= sheet.LastRowNum; r++)
                {
                    var row = sheet.GetRow(r);
                    if (row != null)
                        table.Rows.Add(Enumerable.Range(0, table.Columns.Count).Select(c => (object)formatter.FormatCellValue(row.GetCell(c))).ToArray());
                }
            }
            return ds;
        }
    }
}

namespace Light.Utility.Security
{
    /// <summary>
    /// A keyed one-way hash written as Base64 text; there is no way back.
    /// </summary>
    public static class Base64StringCryptor
    {
        public static string Encrypt(string text)
        {
            return Encrypt(text, string.Empty);
        }

        public static string Encrypt(string text, string key)
        {
            using (var hash = new HMACSHA256(Encoding.UTF8.GetBytes(key ?? string.Empty)))
                return Convert.ToBase64String(hash.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty)));
        }
    }
}
