/*
 * Builds summary tables of receipt totals and expense totals for the current organization, grouped
 * by year or month, or by type for expenses. Each method formats a generic SQL query and runs it.
 * The year and month queries first pass through SQLConverter.Replace with a key and the same mode
 * and organization ID that ReportSql's methods take. Every result gets a final row holding the
 * grand total, labelled 合计.
 */
using System;
using GARNELIO.Common.Contract;
using System.Data;
using GARNELIO.Common.Model;
using Light.Framework.Castle;
using Light.Utility;
using Light.Framework.Model;

namespace GARNELIO.Component
{
    public class ReportComponent : IReportComponent
    {
        public DataTable Get(ReportMode mode, DateTime begin, DateTime end)
        {
            DataTable result = null;
            string monthField = "MONTH";
            string modeText = "月";
            decimal total = 0;
            // Any mode other than Year, including Type, keeps the month grouping.
            switch (mode)
            {
                case ReportMode.Year:
                    monthField = "YEAR";
                    modeText = "年";
                    break;
                case ReportMode.Month:
                    monthField = "MONTH";
                    modeText = "月";
                    break;
            }
            using (var sqlExecuter = SQLManager.CreateExecuter())
            {
                // The organization ID is formatted straight into the SQL, and EXTRACT(...)||'月'
                // labels each group; for example, March becomes 3月.
                var sql = string.Format("SELECT SUM(Total) AS \"Total\",EXTRACT({0} FROM TimeReceipt)||'{1}' AS \"Part\" " +
                    " FROM Receipt" +
                    " WHERE  Organization_ID={2} " +
                    " GROUP BY EXTRACT({0} FROM TimeReceipt)", monthField, modeText, ServerApplication.Organization.ID);
                sql = SQLConverter.Replace(GetType(), sql, "001", mode, ServerApplication.Organization.ID);
                result = sqlExecuter.ExecuteDatatable(sql);
            }
            // Adds up Total over the returned rows; for example, groups of 100 and 250 give a
            // summary row of 350.
            foreach (DataRow dr in result.Rows)
            {
                total += StringHelper.ToDecimal(dr["Total"]);
            }
            var summaryRow = result.NewRow();

            // Column 0 is assumed to be Total and column 1 the label, matching the order of the
            // SELECT.
            summaryRow[0] = total;
            summaryRow[1] = "合计";
            result.Rows.Add(summaryRow);
            return result;
        }

        public DataTable ReportForExpense(ReportMode mode)
        {
            DataTable result = new DataTable();
            using (var sqlExecuter = SQLManager.CreateExecuter())
            {
                var sql = string.Empty;
                // Type mode groups by FType and skips SQLConverter, so this query runs as written.
                if (mode == ReportMode.Type)
                {
                    sql = string.Format("SELECT SUM(Amount) AS \"Total\",FType AS \"Name\" "
                       + "FROM Expense "
                       + "WHERE Organization_ID={0} "
                       + "GROUP BY FType", ServerApplication.Organization.ID);
                }
                else
                {
                    // Any mode other than Year falls back to month grouping here.
                    string monthField = mode == ReportMode.Year ? "YEAR" : "MONTH";
                    string modeText = mode == ReportMode.Year ? "年" : "月";

                    sql = string.Format("SELECT SUM(Amount) AS \"Total\",EXTRACT({0} FROM TimeReceipt)||'{1}' AS \"Name\" " +
                       " FROM Expense" +
                       " WHERE  Organization_ID={2} " +
                       " GROUP BY EXTRACT({0} FROM TimeReceipt)", monthField, modeText, ServerApplication.Organization.ID);
                    sql = SQLConverter.Replace(GetType(), sql, "002", mode, ServerApplication.Organization.ID);
                }
                result = sqlExecuter.ExecuteDatatable(sql);
            }
            decimal total = 0;
            foreach (DataRow dr in result.Rows)
            {
                total += StringHelper.ToDecimal(dr["Total"]);
            }
            var summaryRow = result.NewRow();

            summaryRow[0] = total;
            summaryRow[1] = "合计";
            result.Rows.Add(summaryRow);
            return result;
        }
    }
}
