using System.Collections.Generic;
using System.Xml.Linq;
using Calbelia.Harmony.Web.Driver.Builder.Interfaces;
namespace Calbelia.Harmony.Web.Driver.Builder.Context {
    /// <summary>
    /// Wrapper class of ReceiveSetWriter
    /// Corresponding to set element
    /// </summary>
    public sealed class ReceiveSetWriter : IWriter {
        private List<SetValues> m_SetList = new List<SetValues>();
        /// <summary>
        /// Add set values items
        /// </summary>
        public void AddSet(SetValues bytes) {
            m_SetList.Add(bytes);
        }
        /// <summary>
        /// Properties of set values
        /// </summary>
        public IEnumerable<SetValues> Sets {
            get {
                return m_SetList;
            }
        }

        /// <summary>
        /// Load all items of set element to generate ROM data
        /// </summary>
        /// <returns>generated Element</returns>
        XElement IWriter.WriteRomData(XElement generatedRom) {
            XElement element;
            // Emits one set element per added SetValues, in the order they were added, appended to
            // the caller's element.
            foreach (SetValues parameter in m_SetList) {
                // Each set holds exactly one packet carrying the index, position and length
                // strings as given.
                element = new XElement("set",
                        new XAttribute("key", parameter.Key),
                        new XElement("packets",
                            new XElement("packet",
                                new XAttribute("index", parameter.Index),
                                new XElement("position", parameter.Position),
                                new XElement("length", parameter.Length)
                                )
                            )
                        );
                generatedRom.Add(element);
            }
            // The same element that was passed in is returned, now with the sets added.
            return generatedRom;
        }
    }

    /// <summary>
    /// Wrapper class of SetValues
    /// </summary>
    public class SetValues {
        /// <summary>
        /// Key attribute.
        /// </summary>
        /// <value>The key.</value>
        public string Key { get; set; }

        /// <summary>
        /// Index attribute.
        /// </summary>
        /// <value>The index.</value>
        public string Index { get; set; }

        /// <summary>
        /// Position attribute.
        /// </summary>
        /// <value>The position.</value>
        public string Position { get; set; }

        /// <summary>
        /// length attribute.
        /// </summary>
        /// <value>The length.</value>
        public string Length { get; set; }
    }
}
