/*
 * Room occupancy states and room layouts with Chinese Description labels; All in each is labelled
 * as the all-items choice.
 */
using System;
using System.ComponentModel;

namespace GARNELIO.Common.Model
{
    #region Define enumeration

    /// <summary>
    /// 房间状况
    /// </summary>
    [Serializable]
    public enum RoomStatus
    {
        [Description("--全部状态--")] All,
        [Description("空房")] Empty = 1,
        [Description("已订")] Booked,
        /// <summary>
        /// Rented is pinned to 4, so the values run 0, 1, 2, 4 and 3 is unused.
        /// </summary>
        [Description("已租")] Rented = 4,
    }

    [Serializable]
    public enum RoomModel
    {
        /// <summary>
        /// All = 0 makes the default value the all-layouts option; the layouts follow as 1 to 5.
        /// </summary>
        [Description("--全部房型--")] All = 0,

        [Description("单房")] Single,

        [Description("一室一厅")] OneBedroom,

        [Description("两室一厅")] TwoBedroom,

        [Description("三室一厅")] ThreeBedroom,

        [Description("其他房型")] Other
    }

    #endregion
}
