/*
 * Report groupings by month, year or type, numbered 0 to 2.
 */
using System;

namespace GARNELIO.Common.Model
{
    #region Define nest enumeration

    public enum ReportMode
    {
        Month = 0,
        Year = 1,
        Type = 2
    }

    #endregion
}
