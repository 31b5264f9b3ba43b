/*
 * Manages ROM templates for units: it initializes from a repository, fills in a unit's templates,
 * or adds one template by name.
 */
using Calbelia.Harmony.Web.Driver.Unit;

namespace Calbelia.Harmony.Web.Driver.Download
{
    public interface IRomTemplateManager
    {
        void PopulateUnitRomTemplates(IExtendedUnit unit);
        void Initialize(RomTemplateRepository romTemplates);
        void AddRomTemplate(IExtendedUnit unit, string templateName);
    }
}
