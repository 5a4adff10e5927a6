using System.Collections.Generic;
using System.Data;
using Light.Framework.Contract;
using Light.Framework.Model;
using GARNELIO.Common.Model;

namespace GARNELIO.Common.Contract
{
    public interface IReceiptComponent : IComponent<Receipt>
    {
        /// <summary>
        /// The bill of the room number with that total, or null.
        /// </summary>
        Receipt Get(string roomNumber, decimal total);

        IList<Receipt> GetByRoom(Room room, ReceiptStatus status);

        /// <summary>
        /// The paid bills, one page of them.
        /// </summary>
        DataTable SearchHistoryTable(SearchArgs searchArgs, PageArgs pageArgs);
    }
}
