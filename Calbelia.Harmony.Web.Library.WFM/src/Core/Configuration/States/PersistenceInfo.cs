using System;
using System.Xml.Linq;

namespace Calbelia.Harmony.Web.Library.WFM.Core.Configuration.States
{
    // example: <persistence name="task:0011" incrementsize="2097152" algorithm="splitcache" pattern="task:{0}" />
    // example: <persistence name="account:0022" incrementsize="2097152" algorithm="splitcache" pattern="account:{0:incr}" />
    // example: <persistence name="account:master" incrementsize="2097152" algorithm="splitcache" pattern="account:{0}" />
    // example: <persistence name="task:{account:id}" incrementsize="2097152" algorithm="splitcache" pattern="task:{0}" />
    // example: <persistence name="{Key}" incrementsize="2097152" algorithm="splitcache" pattern="{0}" />
    public class PersistenceInfo : ObjectTypeInfo
    {
        /// <summary>
        /// Header string: {
        /// </summary>
        private const string HEADER = "{";
        
        /// <summary>
        /// Suffix string: }
        /// </summary>
        private const string SUFFIX = "}";

        /// <summary>
        /// pattern string: {Task:Id}
        /// </summary>
        private String m_Pattern;

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="def">Xml element contains the persistence information</param>
        public PersistenceInfo(XElement def)
            : base(def)
        {
            Parse(def);
        }

        /// <summary>
        /// Property: identifier key. 
        /// e.g.: name="{Account:Id}" pattern="Account:{0}" => the property key = Account:Id
        /// </summary>
        public String ExternalPropertyKey
        {
            get
            {
                // Only a name that starts with "{" is an external key; it assumes a closing "}",
                // e.g. "{Account:Id}" gives "Account:Id".
                if (Name.StartsWith(HEADER))
                {
                    // A name of "{" alone gives a negative length, and Substring then throws.
                    return Name.Substring(HEADER.Length, Name.Length - HEADER.Length - SUFFIX.Length).Trim();
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Property: identifier value. 
        /// External supplied value together with pattern can form an identifier
        /// </summary>
        public String ExternalPropertyValue { get; set; }

        /// <summary>
        /// The persistence ID. Can be one of the following types:
        /// a. name="task:0011":
        ///     => id: task:0011
        /// b. name="task:{account:id}" pattern="task:{0}" => External property: account:id
        ///     => id: ExternalPropertyValue with pattern => task:accountId
        /// c. name="{Key}" pattern="{0}" => External key: Key
        ///     => id: ExternalPropertyValue without pattern ==> whatever the pattern is: task:{0}, account:{0}
        /// </summary>
        public String Id
        {
            get
            {
                // Without a pattern the Id is the name as written, so braces in the name are kept
                // unchanged.
                if (m_Pattern != null)
                {
                    if (ExternalPropertyValue == null)
                    {
                        // Before a value is supplied, the key itself fills the pattern; a name
                        // such as "task:{account:id}" does not start with "{", has no key, and
                        // is used as written.
                        return ExternalPropertyKey == null ? Name : m_Pattern.Replace("{0}", ExternalPropertyKey);
                    }
                    else
                    {
                        // With value "42" and pattern "task:{0}" the Id is "task:42".
                        return m_Pattern.Replace("{0}", ExternalPropertyValue);
                    }
                }
                else
                {
                    return Name;
                }
            }
        }

        /// <summary>
        /// The size of the isolated storage is changed by this number when a
        /// page is leaving. The default value is 2M
        /// </summary>
        public int IncrementSize { get; private set; }

        /// <summary>
        /// Parse Xml data.
        /// </summary>
        /// <param name="def">Xml element contains the persistence data.</param>
        protected void Parse(XElement def)
        {
            if (def.Attribute("pattern") != null)
            {
                m_Pattern = def.Attribute("pattern").Value;
            }

            if (def.Attribute("incrementsize") != null)
            {
                // Convert.ToInt32 throws on text that is not a number or is out of range; there is
                // no fallback for that case.
                IncrementSize = Convert.ToInt32(def.Attribute("incrementsize").Value);
            }
            else
            {
                // 2097152 bytes is 2 MB.
                IncrementSize = 2097152;//Defaultincrement size.
            }
        }
    }
}
