using Light.Framework.Contract;
using Light.Utility;
using GARNELIO.Common.Model;

namespace GARNELIO.Common.Contract
{
    public interface ICustomerComponent : IComponent<Customer>, IDataImport
    {
        Customer GetByPhone(string phone);

        /// <summary>
        /// Registers the tenant of the room at that address whose last bill has that total.
        /// </summary>
        OperateResult Save(string address, string roomNumber, decimal lastReceipt, Customer model);

        OperateResult BindWeinxin(string openid, string phone);

        OperateResult UnBindWeinxin(string phone);
    }
}
