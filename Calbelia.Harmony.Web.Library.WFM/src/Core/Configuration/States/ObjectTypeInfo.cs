using System;
using System.Xml.Linq;

namespace Calbelia.Harmony.Web.Library.WFM.Core.Configuration.States
{
    /// <summary>
    /// A configured object read from its element: its name and, when given, its algorithm.
    /// </summary>
    public class ObjectTypeInfo
    {
        public ObjectTypeInfo(XElement def)
        {
            XAttribute name = def.Attribute("name");
            if (name == null)
            {
                throw new ArgumentException("Missing attribute :name " + def.Name);
            }
            Name = name.Value;
            if (def.Attribute("algorithm") != null)
            {
                Algorithm = def.Attribute("algorithm").Value;
            }
        }

        public String Name { get; private set; }

        public String Algorithm { get; private set; }
    }
}
