using System.Xml.Linq;

namespace Calbelia.Harmony.Web.Driver.Utility
{
    public sealed class XmlUtility
    {
        private XmlUtility() { }
        
        /// <summary>
        /// Grab the value out of the xelement.  If the xelement doenst exist, return the passed in default value
        /// </summary>
        public static string GetValue(XContainer parent, string tag, string defaultValue)
        {
            // Only the first direct child element named tag is read. A present but empty element
            // returns "" and not defaultValue.
            XElement newele = parent.Element(tag);
            if (newele == null)
            {
                return defaultValue;
            }

            // The value of the Xelement being passed in
            return newele.Value;
        }
    }
}
