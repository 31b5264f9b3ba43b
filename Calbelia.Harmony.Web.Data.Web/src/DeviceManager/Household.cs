/*
 * Describes a household as a data contract with an identifier, a name, its remotes, rooms and
 * accounts as observable collections, a default user profile URI and a default language. Every
 * property is a DataMember, so all of them serialize under the shared contract namespace.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web.DeviceManager
{
    [DataContract( Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/" )]
    public class Household
    {
        [DataMember]
        public HouseholdId Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]

        public ObservableCollection<Remote> Remotes { get; set; }

        [DataMember]
        public ObservableCollection<Room> Rooms { get; set; }
        [DataMember]
        public ObservableCollection<Account> Accounts { get; set; }

        [DataMember]
        public Uri DefaultUserProfileUri { get; set; }

        [DataMember]
        public string DefaultLanguage { get; set; }
    }
}
