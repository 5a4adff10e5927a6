using System;
using System.Data;
using GARNELIO.Common.Model;

namespace GARNELIO.Common.Contract
{
    public interface IReportComponent
    {
        /// <summary>
        /// The rent collected per year or month, ending with a 合计 row.
        /// </summary>
        DataTable Get(ReportMode mode, DateTime begin, DateTime end);
    }
}
