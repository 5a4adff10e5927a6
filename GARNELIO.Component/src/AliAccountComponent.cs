/*
 * Exposes AliAccount persistence through the inherited BaseComponent behaviour and adds no members
 * of its own.
 */
using Light.Framework;
using Light.Framework.Contract;
using Light.Framework.Component;
using Light.Utility;

using GARNELIO.Common;
using GARNELIO.Common.Model;
using GARNELIO.Common.Contract;

namespace GARNELIO.Component
{
    public class AliAccountComponent : BaseComponent<AliAccount>, IAliAccountComponent
    {

    }
}
