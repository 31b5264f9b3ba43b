/*
 * Request and response contracts for migrating an EasyZapper account. The request names the source
 * account by user name and password and gives the numeric id of the target account. The response
 * reports the migration status, the devices and activities that were migrated or discarded, and a
 * unit description.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;

namespace Calbelia.Harmony.Web.Data.Web.UserAccountDirector
{
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class MigrateEasyZapperAccountRequest
    {
        [DataMember]
        public string SourceAccountPassword
        {
            get;
            set;
        }

        [DataMember]
        public string SourceAccountUserName
        {
            get;
            set;
        }

        /// <summary>
        /// Identifies the destination account by its numeric id, whereas the source account is
        /// identified by its credentials.
        /// </summary>
        [DataMember]
        public long TargetAccountId
        {
            get;
            set;
        }
    }

    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class MigrateEasyZapperAccountResponse
    {
        [DataMember]
        public AccountMigrationStatus AccountMigrationStatus
        {
            get;
            set;
        }

        /// <summary>
        /// The collection properties have no initializer, so a response built in code has null
        /// lists until they are assigned.
        /// </summary>
        [DataMember]
        public ObservableCollection<DeviceDescription> DiscardedDevicesField
        {
            get;
            set;
        }

        [DataMember]
        public ObservableCollection<DeviceDescription> MigratedDevicesField
        {
            get;
            set;
        }

        [DataMember]
        public ObservableCollection<ActivityDescription> DiscardedActivitiesField
        {
            get;
            set;
        }

        [DataMember]
        public ObservableCollection<ActivityDescription> MigratedActivitiesField
        {
            get;
            set;
        }

        [DataMember]
        public UnitDescription Unit
        {
            get;
            set;
        }
    }
}
