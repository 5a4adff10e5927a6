using Light.Framework.Contract;

namespace GARNELIO.Common.Contract
{
    public interface IContractComponent : IComponent<Model.Contract>
    {
        /// <summary>
        /// The newest contract of the room that is not closed, or null.
        /// </summary>
        Model.Contract GetByRoom(string address, string roomNumber);
    }
}
