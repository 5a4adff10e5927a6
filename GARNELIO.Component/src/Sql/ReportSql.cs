/*
 * Supplies SQL Server and MySQL versions of the receipt report (Sql_001) and the expense report
 * (Sql_002). Each returns a Total column plus a label column, as the generic queries in
 * ReportComponent do. Each method picks the database's date function and the month or year part
 * from the mode.
 */
using Light.Framework.Castle;
using GARNELIO.Common.Model;
namespace GARNELIO.Component.Sql
{
    sealed class ReportSql
    {
        public string Sql_001(Database db, ReportMode mode, int orgId)
        {
            string sql = string.Empty;
            string dateTemplate = string.Empty;
            // Any mode other than Month, including Type, is treated as year.
            string modeText = mode == ReportMode.Month ? "月" : "年";
            switch (db)
            {
                // SQL Server uses DATEPART with mm or yyyy and joins strings with +; in month
                // mode, a March receipt gets the label 3月.
                case Database.SQLServer:
                    dateTemplate = mode == ReportMode.Month ? "mm" : "yyyy";
                    sql = string.Format("SELECT SUM(Total) AS Total,CAST(DATEPART({0}, TimeReceipt) AS VARCHAR(4))+'{1}' AS Part " +
                        " FROM Receipt " +
                        " WHERE  Organization_ID={2} " +
                        " GROUP BY DATEPART({0}, TimeReceipt)", dateTemplate, modeText, orgId);
                    break;
                // MySQL calls MONTH() or YEAR() by name and joins the label with CONCAT.
                case Database.MySQL:
                    dateTemplate = mode == ReportMode.Month ? "month" : "year";
                    sql = string.Format("SELECT SUM(Total) AS Total,CONCAT(CAST({0}(TimeReceipt) AS CHAR),'{1}') AS Part " +
                        " FROM Receipt WHERE  Organization_ID={2} " +
                        " GROUP BY {0}(TimeReceipt)", dateTemplate, modeText, orgId);
                    break;
            }
            // For any other database value, sql stays empty.
            return sql;
        }

        /// <summary>
        /// Same shape as Sql_001, but sums Amount from Expense, groups by TimeOccured and names the
        /// label column Name.
        /// </summary>
        public string Sql_002(Database db, ReportMode mode, int orgId)
        {
            string sql = string.Empty;
            string dateTemplate = string.Empty;
            string modeText = mode == ReportMode.Month ? "月" : "年";
            switch (db)
            {
                case Database.SQLServer:
                    dateTemplate = mode == ReportMode.Month ? "mm" : "yyyy";
                    sql = string.Format("SELECT SUM(Amount) AS Total,CAST(DATEPART({0},TimeOccured) AS VARCHAR(4))+'{1}' AS Name " +
                        " FROM Expense " +
                        " WHERE  Organization_ID={2} " +
                        " GROUP BY DATEPART({0}, TimeOccured)", dateTemplate, modeText, orgId);
                    break;
                case Database.MySQL:
                    dateTemplate = mode == ReportMode.Month ? "month" : "year";
                    sql = string.Format("SELECT SUM(Amount) AS Total,CONCAT(CAST({0}(TimeOccured) AS CHAR),'{1}') AS Name " +
                        " FROM Expense WHERE  Organization_ID={2} " +
                        " GROUP BY {0}(TimeOccured)", dateTemplate, modeText, orgId);
                    break;
            }
            return sql;
        }
    }
}
