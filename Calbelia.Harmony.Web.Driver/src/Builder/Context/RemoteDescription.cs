/*
 * Picks the remotedescription definition from a ROM template and checks that it matches the unit.
 * The unit's model id, flash id and flash manufacturer id are compared with the template's
 * optional attributes. When it matches, the magic section, alignment section and pseudo command
 * are taken from it, and its constants are handed to ConstantParser. When there is no such element
 * or it does not match, construction fails with DS3000. The DependencyManager passed in is shared
 * with MagicSection, AlignmentSection and the parser.
 */
using System;
using System.Xml.Linq;
using System.Globalization;
using Calbelia.Harmony.Web.Driver.Unit;
using Calbelia.Harmony.Web.Driver.Operation;
using Calbelia.Harmony.Web.Driver.Parser;


namespace Calbelia.Harmony.Web.Driver.Builder.Context
{
    public class RemoteDescription
    {
        private const string ConstantId = "id";
        private const string ConstantMagicSection = "magicsection";
        private const string ConstantRemoteDescription = "remotedescription";
        /// <summary>
        /// An attribute that is missing from the template takes this value and then matches any
        /// unit value. A template attribute literally set to -1 behaves the same way.
        /// </summary>
        private const int ConstantNotEnforcedValue = -1;
        private const string ConstantModelId = "modelid";
        private const string ConstantFlashId = "flashid";
        private const string ConstantFlashManufactureId = "flashmanufactureid";
        private const string ConstantArchitectureId = "architectureid";
        private const string ConstantAlignmentSection = "alignmentsection";
        private const string ConstantPseudoCommand = "pseudocommand";

        public MagicSection MagicSection
        {
            get;
            private set;
        }

        public int ArchitectureId
        {
            get;
            private set;
        }

        public XElement PseudoCommand
        {
            get;
            private set;
        }



        /// <summary>
        /// dataPath only affects model matching: when it is non-empty the template's modelid is
        /// ignored.
        /// </summary>
        public RemoteDescription(XDocument doc,IExtendedUnit unit,DependencyManager dependencyManager, string dataPath = null)
        {
            bool done = false;

            // The null check runs before any unit property is read; a null doc.Root is not checked
            // and would fail at the Element call below.
            if (doc == null || unit == null || dependencyManager == null)
            {
                throw new RomBuildException("DS3000","null parameter(s) in RemoteDescription");
            }

            // Convert.ToInt32 throws for a model id that is not a decimal integer; flash ids
            // instead go through StringUtility.StringToNumber.
            int modelId = System.Convert.ToInt32(unit.UnitModel.ModelId, CultureInfo.CurrentCulture);
            int flashId = 0;
            // A unit with no flash id counts as 0, so it only matches a template flashid of 0 or
            // an absent one.
            if (unit.FlashId != null)
            {
                flashId = Utility.StringUtility.StringToNumber(unit.FlashId);
            }

            int flashManufactureId = 0;
            if (unit.FlashMfgId != null)
            {
                flashManufactureId = Utility.StringUtility.StringToNumber(unit.FlashMfgId);
            }

            XElement root = doc.Root;
            XElement remotedescription = root.Element(ConstantRemoteDescription);

            if (remotedescription != null)
            {
                int templateModelId = ConstantNotEnforcedValue;
                // Model enforcement is dropped whenever a dataPath is given, even if the attribute
                // exists.
                if (remotedescription.Attribute(ConstantModelId) != null && String.IsNullOrEmpty(dataPath))
                {
                    templateModelId = Utility.StringUtility.StringToNumber(remotedescription.Attribute(ConstantModelId).Value);
                }
                // ArchitectureId is read and exposed but takes no part in the match below.
                ArchitectureId = ConstantNotEnforcedValue;
                if (remotedescription.Attribute(ConstantArchitectureId) != null)
                {
                    ArchitectureId = Utility.StringUtility.StringToNumber(remotedescription.Attribute(ConstantArchitectureId).Value);
                }
                int templateFlashId = ConstantNotEnforcedValue;
                if (remotedescription.Attribute(ConstantFlashId) != null)
                {
                    templateFlashId = Utility.StringUtility.StringToNumber(remotedescription.Attribute(ConstantFlashId).Value);
                }
                int templateFlashManufactureId = ConstantNotEnforcedValue;
                if (remotedescription.Attribute(ConstantFlashManufactureId) != null)
                {
                    templateFlashManufactureId = Utility.StringUtility.StringToNumber(remotedescription.Attribute(ConstantFlashManufactureId).Value);
                }
                // All three checks must pass. Example: template flashid 5 with unit flash id 5
                // passes, while unit flash id 6 leaves done false and throws below.
                if (templateModelId == ConstantNotEnforcedValue || templateModelId == modelId)
                {
                    if (templateFlashId == ConstantNotEnforcedValue || templateFlashId == flashId)
                    {
                        if (templateFlashManufactureId == ConstantNotEnforcedValue || templateFlashManufactureId == flashManufactureId)
                        {
                            done = true;
                            XElement magicSectionElement = remotedescription.Element(ConstantMagicSection);
                            if (magicSectionElement != null)
                            {
                                MagicSection = new MagicSection(magicSectionElement, dependencyManager);
                            }
                            XElement section = remotedescription.Element(ConstantAlignmentSection);
                            if (section != null)
                            {
                                // These are assigned on the AlignmentSection type itself, so the
                                // values are shared by every later user until another matching
                                // description overwrites them.
                                AlignmentSection.m_AlignmentDefinition = section;
                                AlignmentSection.m_DependencyManager = dependencyManager;
                            }
                            // Null when the template has no pseudocommand element.
                            PseudoCommand = remotedescription.Element(ConstantPseudoCommand);
                        }
                    }
                }
            }
            // Reached both when remotedescription is missing and when any id differs; the message
            // lists the unit's three ids.
            if (!done)
            {
                string info = string.Format(CultureInfo.CurrentCulture, "modelId {0} / flash {1} / flash manufacture {2}", modelId, flashId, flashManufactureId);
                throw new RomBuildException("DS3000", string.Format(CultureInfo.CurrentCulture,
                                "RemoteDescription: the template does not have the {0} definition for {1}", ConstantRemoteDescription, info));
            }
            // Only reached after a match, so remotedescription is non-null here and its constants
            // are parsed into the shared dependency manager.
            ConstantParser parser = new ConstantParser(dependencyManager);
            parser.Parse(remotedescription);
        }
    }
}
