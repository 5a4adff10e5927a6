/*
 * Declares room data access over the generic component contract, adding status and layout
 * properties, DataSet import and lookup by address.
 */
using System.Collections.Generic;
using System.Data;
using Light.Framework.Contract;
using Light.Utility;
using GARNELIO.Common.Model;

namespace GARNELIO.Common.Contract
{
    public interface IRoomComponent : IComponent<Room>, IDataImport
    {
        RoomStatus RoomStatus { get; set; }

        RoomModel RoomModel { get; set; }

        OperateResult Import(DataSet ds);

        /// <summary>
        /// Identifies a room by both an address and a room number.
        /// </summary>
        Room GetByNumber(string address, string roomNumber);

        IList<Room> GetAll(RoomStatus status);
    }
}
