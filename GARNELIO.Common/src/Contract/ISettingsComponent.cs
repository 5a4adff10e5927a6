using Light.Framework.Contract;
using GARNELIO.Common.Model;

namespace GARNELIO.Common.Contract
{
    public interface ISettingsComponent : IComponent<Settings>
    {
        /// <summary>
        /// The current organization's settings, or new default ones when none are stored.
        /// </summary>
        Settings Get();
    }
}
