/*
 * Declares template lookups by where a template is used, plus a separate list of system templates.
 */
using System.Collections.Generic;
using Light.Framework.Contract;
using GARNELIO.Common.Model;

namespace GARNELIO.Common.Contract
{
    public interface ITemplateComponent : IComponent<Template>
    {
        IList<Template> GetAll(TemplateUseAt useAt);

        /// <summary>
        /// Returns one template for the given use, whereas GetAll returns the full list.
        /// </summary>
        Template Get(TemplateUseAt useAt);

        IList<Template> GetSystem();
    }
}
