/*
 * Turns a ROM template into a generated ROM document for one unit. Construction validates that the
 * template root is named rom. It then fills a DependencyManager from the unit, the remote
 * description, optional hex data, the file and unit properties, and wraps it with the
 * RemoteDescription in an OperationContext for the OperationBuilder. GenerateRom reads the
 * builder's commands into a fixed rom/operation/commands layout. CreateRepeatRomBuilder rebuilds
 * from the stored inputs and carries the try counter over.
 */
using System.Xml.Linq;
using System.Collections.Generic;
using Calbelia.Harmony.Web.Driver.Builder.Interfaces;
using Calbelia.Harmony.Web.Driver.Builder.Context;
using Calbelia.Harmony.Web.Driver.Unit;

namespace Calbelia.Harmony.Web.Driver.Builder
{
    public class RomBuilder
    {
        private const string ConstantRom = "rom";
        private const string ConstantVersion = "version";
        public const string ConstantOperation = "operation";
        public const string ConstantCommands = "commands";
        private const string ConstantOperationBuilder = "operationbuilder";

        private OperationBuilder m_OperationBuilder;

        /// <summary>
        /// Kept only so CreateRepeatRomBuilder can rebuild from the same inputs.
        /// </summary>
        private XDocument m_OriginalTemplate;
        private string m_OriginalHexData;
        private IHarmonyFile m_OriginalFile;
        private DependencyManager m_DependencyManager;

        /// <summary>
        /// Leaves every field null; SequenceNumberEnabled, GenerateRom and ShouldRepeatOnError need
        /// an OperationBuilder, which only the other constructors create.
        /// </summary>
        public RomBuilder()
        {
        }

        public RomBuilder(IExtendedUnit unit, XDocument template) :
            this(unit, template, null, null, null)
        {
        }
        public RomBuilder(IExtendedUnit unit, XDocument template, string hexData) : this(unit, template, hexData, null, null)
        {
        }

        /// <summary>
        /// SequenceNumberEnabled is set last because its setter goes through the OperationBuilder
        /// created in InitializeDependencyManager.
        /// </summary>
        public RomBuilder(IExtendedUnit unit, XDocument template, string hexData, IHarmonyFile file, string dataPath = null)
        {
            if (template == null || unit == null)
            {
                throw new RomBuildException("DS3006");
            }
            Validate(template);
            InitializeDependencyManager(unit, template, hexData, file, dataPath);
            m_OriginalTemplate = template;
            m_OriginalHexData = hexData;
            m_OriginalFile = file;
            SequenceNumberEnabled = true;
        }

        /// <summary>
        /// RemoteDescription is built after the unit's dependencies are resolved and before hex
        /// data, file and properties. It throws when the template has no matching definition, which
        /// stops construction.
        /// </summary>
        private void InitializeDependencyManager(IExtendedUnit unit, XDocument template, string hexData, IHarmonyFile file, string dataPath = null)
        {
            m_DependencyManager = new DependencyManager();
            m_DependencyManager.ResolveDependencies(unit);
            RemoteDescription remoteDescription = new RemoteDescription(template, unit, m_DependencyManager, dataPath);
            if (hexData != null)
            {
                m_DependencyManager.ResolveDependencies(hexData);
            }
            // The file is passed on even when null; properties are skipped when missing or empty.
            m_DependencyManager.ResolveDependencies(file);
            if (unit.Properties != null && unit.Properties.Count > 0)
            {
                m_DependencyManager.ResolveDependencies(unit.Properties);
            }
            OperationContext operationContext = new OperationContext(m_DependencyManager, remoteDescription);
            m_OperationBuilder = new OperationBuilder(template, operationContext);
        }

        /// <summary>
        /// Enabled means the operation context holds a SequenceNumber; setting true again replaces
        /// it with a new instance.
        /// </summary>
        public bool SequenceNumberEnabled
        {
            get
            {
                return (m_OperationBuilder.OperationContext.PacketSequenceNumber != null);
            }
            set
            {
                if(value == true)
                {
                    m_OperationBuilder.OperationContext.PacketSequenceNumber = new SequenceNumber();
                }
                else
                {
                    m_OperationBuilder.OperationContext.PacketSequenceNumber = null;
                }
            }
        }

        /// <summary>
        /// A missing root and a root with another name both raise DS3002.
        /// </summary>
        private static void Validate(XDocument doc)
        {
            XElement root = doc.Root;
            if (root == null)
            {
                throw new RomBuildException("DS3002");
            }
            if (root.Name != ConstantRom)
            {
                throw new RomBuildException("DS3002");
            }
        }

        /// <summary>
        /// Wraps the given element as rom/operationbuilder/&lt;element&gt;, makes that the
        /// builder's template, then builds. Example: an element x becomes
        /// &lt;rom&gt;&lt;operationbuilder&gt;&lt;x/&gt;&lt;/operationbuilder&gt;&lt;/rom&gt;.
        /// </summary>
        public XDocument GenerateRom(XElement commandBuilderElement)
        {
            XDocument doc = new XDocument();
            XElement rom = new XElement(ConstantRom);
            XElement operationBuilder = new XElement(ConstantOperationBuilder);
            operationBuilder.Add(commandBuilderElement);
            rom.Add(operationBuilder);
            doc.Add(rom);
            m_OperationBuilder.ReplaceTemplate(doc);
            return BuildRom();
        }

        private XDocument BuildRom()
        {
            try
            {
				XDocument doc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"), new XComment("ROM Model of Calbelia Harmony Remote"));

                IEnumerable<XElement> commands = m_OperationBuilder.Commands;

                // Every command the builder yields is added in order under one commands element.
                XElement commandsElement = new XElement(ConstantCommands);
                foreach(XElement element in commands)
                {
                    commandsElement.Add(element);
                }


                // Output layout: rom with version 0.9, containing operation, containing commands.
                XElement command = new XElement(
                        ConstantRom,
                        new XAttribute(ConstantVersion, "0.9"),
                        new XElement(
                                ConstantOperation,
                                commandsElement));

                doc.Add(command);
                return doc;
            }
            catch (RomBuildException)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds from whatever template the OperationBuilder currently holds, without replacing
        /// it.
        /// </summary>
        public XDocument GenerateRom()
        {
            return BuildRom();
        }

        internal bool ShouldRepeatOnError()
        {
            return m_OperationBuilder.ShouldRepeatOnError();
        }

        /// <summary>
        /// Uses the stored template, hex data and file with the given unit. dataPath is not passed,
        /// so the template's modelid is enforced again. The old builder's try counter is then
        /// copied over.
        /// </summary>
        public static RomBuilder CreateRepeatRomBuilder(RomBuilder romBuilder, IExtendedUnit unit)
        {
            RomBuilder repeatRomBuilder = new RomBuilder(unit, romBuilder.m_OriginalTemplate, romBuilder.m_OriginalHexData, romBuilder.m_OriginalFile);
            repeatRomBuilder.m_OperationBuilder.SetTryCounterOnError(romBuilder.m_OperationBuilder);

            return repeatRomBuilder;
        }
    }
}
