/*
 * Exposes the base component's operations for PayInfor records without adding any behaviour.
 */
using Light.Framework.Castle;
using GARNELIO.Common.Contract;
using GARNELIO.Common.Model;
using Light.Framework.Component;
using NHibernate.Criterion;
namespace GARNELIO.Component
{
    public class PayInforComponent : BaseComponent<PayInfor>, IPayInforComponent
    { 
    }
}
