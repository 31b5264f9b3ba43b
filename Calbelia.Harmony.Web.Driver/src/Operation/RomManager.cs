using System.Collections.Generic;
using System.Xml.Linq;
using Calbelia.Harmony.Web.Driver.Builder;

namespace Calbelia.Harmony.Web.Driver.Operation
{
    /// <summary>
    /// Holds the ordered list of ROM builders for an operation and the index of the one being run.
    /// </summary>
    public class RomManager
    {
        #region Member Variables

        OperationBase m_Operation;
        private List<RomBuilder> m_RomBuilders;
        private Parser.RomParser m_Parser;
        private int m_IndexOfCurrentRom;

        #endregion

        public RomManager(OperationBase operation)
        {
            m_Operation = operation;
            m_RomBuilders = new List<RomBuilder>();
            m_Parser = new Parser.XmlRomParser();
        }

        public void Parse(XDocument dynamicRom, ICollection<Command> resolveDynamicCommands)
        {
            m_Parser.Parse(dynamicRom, m_Operation, resolveDynamicCommands);
        }
        public OperationData OperationData { get; set; }

        /// <summary>
        /// Use this to get index of CurrentRom
        /// </summary>
        public int IndexOfCurrentRom
        {
            get
            {
                return m_IndexOfCurrentRom;
            }
        }

        /// <summary>
        /// Use this to detect is there any rom left
        /// </summary>
        /// <returns></returns>
        public bool HasRom()
        {
            // True while the index still points at a builder; it becomes false once the index
            // passes the last one.
            return IndexOfCurrentRom < m_RomBuilders.Count;
        }

        /// <summary>
        /// Use this to go ahead to next rom
        /// </summary>
        public void NextRom()
        {
            //detect is error happened or not
            if (m_Operation.HasFailed())
            {
                //detect is repeat neccessay or not?
                if (m_RomBuilders[m_IndexOfCurrentRom].ShouldRepeatOnError())
                {
                    //reset Operation
                    m_Operation.Reset();

                    // The repeat goes into a new builder placed right after the current one, so
                    // advancing the index runs it next and the failed entry stays behind.
                    RomBuilder builder = RomBuilder.CreateRepeatRomBuilder(m_RomBuilders[m_IndexOfCurrentRom], m_Operation.Unit);

                    //insert new Rom builder next to current uncompleted rom builder
                    Insert(builder);

                    //go to that rom to repeat
                    m_IndexOfCurrentRom++;
                    return;
                }
                else
                {
                    // A builder that does not repeat ends the run by rethrowing the operation
                    // error.
                    throw m_Operation.Error;
                }
            }

            //go next
            m_IndexOfCurrentRom++;
        }

        /// <summary>
        /// Use this to parse current rom
        /// </summary>
        public void ParseCurrentRom()
        {
            //clear the command of Operation
            m_Operation.CommandList.Clear();

            XDocument rom = m_RomBuilders[IndexOfCurrentRom].GenerateRom();

            m_Parser.Parse(rom, m_Operation, m_Operation.CommandList);
        }

        /// <summary>
        /// Use this to get raw rom document
        /// </summary>
        /// <param name="commandBuilderElement"></param>
        /// <returns></returns>
        public XDocument GenerateRom(XElement commandBuilderElement)
        {
            return m_RomBuilders[IndexOfCurrentRom].GenerateRom(commandBuilderElement);
        }

        /// <summary>
        /// Use this to insert new RomBuilder
        /// </summary>
        /// <param name="romBuilder"></param>
        public void Insert(RomBuilder romBuilder)
        {
            // With an empty list the builder goes at the current index, since inserting at index
            // plus one would be out of range.
            if (m_RomBuilders.Count > 0)
            {
                m_RomBuilders.Insert(m_IndexOfCurrentRom + 1, romBuilder);
            }
            else
            {
                m_RomBuilders.Insert(m_IndexOfCurrentRom, romBuilder);
            }        
        }

        /// <summary>
        /// Use this to get RomBuilder Count
        /// </summary>
        public int Count
        {
            get
            {
                return m_RomBuilders.Count;
            }
        }

        /// <summary>
        /// Method of create a specific RomBuilders through template name and file info
        /// </summary>
        /// <param name="templateName"></param>
        public void CreateBuilders(string templateName)
        {
            //Situation is when upload is happend on webclient by uploading a 
            //specific packet that needs some data like EZ1forus packet or
            //directly send a command with specific data info such as this...
            if (this.OperationData == null)
            {
                RomBuilder builder = new RomBuilder(m_Operation.Unit, XDocument.Parse(m_Operation.Unit.GetTemplate(templateName)));
                Add(builder);
            }
            else
            {
                if (this.OperationData.DataType.ToLower().Equals("hfw2"))
                {
                    // With a data path the skin is not checked and every child uses the given
                    // template.
                    if (!string.IsNullOrEmpty(OperationData.DataPath))
                    {
                        Builder.Interfaces.IHarmonyFile file = new Builder.File.HfwTwoFile("sth.hfw2", this.OperationData.GetData(), this.OperationData.DataPath);
                        foreach (Builder.Interfaces.IHarmonyFile childFile in file.Children)
                        {
                            RomBuilder builder = new RomBuilder(m_Operation.Unit, XDocument.Parse(m_Operation.Unit.GetTemplate(templateName)), childFile.GetBinaryData(), childFile, OperationData.DataPath);
                            Add(builder);
                        }
                    }
                    else
                    {
                        Builder.Interfaces.IHarmonyFile file = new Builder.File.HfwTwoFile("sth.hfw2", this.OperationData.GetData(), null);
                        // Packages built for other skins are rejected before any builder is added.
                        if (!file.Config.SkinIds.Contains(m_Operation.Unit.Skin))
                        {
                            throw new DesktopServiceException("DS3000", "Intended is [" + file.Config.SkinIds + "] Actual skin is [" + m_Operation.Unit.Skin);
                        }
                        foreach (Builder.Interfaces.IHarmonyFile childFile in file.Children)
                        {
                            // Here each child picks its own template from its "operationtype"
                            // property, not the templateName argument.
                            RomBuilder builder = new RomBuilder(m_Operation.Unit, XDocument.Parse(m_Operation.Unit.GetTemplate(childFile.Config.Properties["operationtype"])), childFile.GetBinaryData(), childFile, null);
                            Add(builder);
                        }
                    }

                }
                else if (this.OperationData.DataType.ToLower().Equals("hfw"))
                {
                    Builder.Interfaces.IHarmonyFile file = new Builder.File.HfwOneFile("sth.hfw", this.OperationData.GetData());
                    if (!file.Config.SkinIds.Contains(m_Operation.Unit.Skin))
                    {
                        throw new DesktopServiceException("DS3000", "the intended is [" + file.Config.SkinIds + "], actual skin is [" + m_Operation.Unit.Skin);
                    }
                    foreach (Builder.Interfaces.IHarmonyFile childFile in file.Children)
                    {
                        RomBuilder builder = new RomBuilder(m_Operation.Unit, XDocument.Parse(m_Operation.Unit.GetTemplate(templateName)), childFile.GetBinaryData(), childFile, null);
                        Add(builder);
                    }
                }
                else
                {
                    // Any other data type is handled by the factory as a single-builder file.
                    Builder.File.EZFile file = Builder.File.EZFileFactory.Create(this.OperationData.GetData(), this.OperationData.DataType);
                    RomBuilder builder = new RomBuilder(m_Operation.Unit, XDocument.Parse(m_Operation.Unit.GetTemplate(templateName)), file.BinaryString);
                    Add(builder);
                }
            }
        }

        /// <summary>
        /// Method of inner Add
        /// </summary>
        /// <param name="romBuilder"></param>
        private void Add(RomBuilder romBuilder)
        {
            m_RomBuilders.Add(romBuilder);
        }
    }
}
