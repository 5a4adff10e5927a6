/*
 * Maps an entity to the PayLog table; it declares no members.
 */
using Castle.ActiveRecord;
using Light.Framework.Model;

namespace GARNELIO.Common.Model
{
    [ActiveRecord("PayLog")]
  public  class PayLog : Entity
    {
        
    }
}
