/*
 * Describes a keyboard locale as a data contract with a numeric id, a name, a language code and a
 * locale code.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web.DeviceManager
{
    [DataContract( Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/" )]
    public class KeyboardLocale
    {
        [DataMember]
        public Int32 Id { get; set; }

        [DataMember]
        public String Name { get; set; }

        [DataMember]
        public String LanguageCode { get; set; }

        [DataMember]
        public String LocaleCode { get; set; }

        /// <summary>
        /// This property has no DataMember attribute, so DataContractSerializer leaves it out; it
        /// holds values only when set in code.
        /// </summary>
        public ObservableCollection<CountryType> SupportedCountries { get; set; }
    }
}
