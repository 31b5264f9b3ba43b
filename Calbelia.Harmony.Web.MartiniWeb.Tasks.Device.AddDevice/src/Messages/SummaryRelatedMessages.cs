/*
 * Message types for the summary and import steps. ConfirmationWithAccountInfo carries an Account,
 * and EditSummary wraps one of two user controls. MemberWebDevices holds process-wide static
 * state: collections of discarded and migrated devices and activities, plus the user's unit, which
 * every caller reads and writes.
 */
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages
{
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    public class ConfirmationWithAccountInfo : MessageBase
    {
        public Account Accounts { get; set; }
    }

    public class EditSummary : MessageBase
    {
        public SummaryMemeberWebImportDevicesUserControl Sum { get; set; }

        /// <summary>
        /// Sets only Sum, so Info stays null; receivers must check which of the two is set.
        /// </summary>
        public EditSummary(SummaryMemeberWebImportDevicesUserControl sum)
        {
            Sum = sum;
        }

        public MemberWebInfoUserControl Info { get; set; }

        /// <summary>
        /// Sets only Info, so Sum stays null.
        /// </summary>
        public EditSummary(MemberWebInfoUserControl info)
        {
            Info = info;
        }
    }

    /// <summary>
    /// All of the storage is static, so it is shared by every instance and caller and lives until
    /// it is replaced. A setter swaps in a new collection object, and CollectionChanged handlers
    /// attached to the old collection then stop seeing changes.
    /// </summary>
    public class MemberWebDevices : MessageBase
    {
        private static ObservableCollection<DeviceDescription> discardedDevices = new ObservableCollection<DeviceDescription>();
        /// <summary>
        /// This public field and the MigratedDevices property read and write the same static
        /// storage, as do migratedActivities and MigratedActivities.
        /// </summary>
        public static ObservableCollection<DeviceDescription> migratedDevices = new ObservableCollection<DeviceDescription>();
        private static ObservableCollection<ActivityDescription> discardedActivities = new ObservableCollection<ActivityDescription>();
        public static ObservableCollection<ActivityDescription> migratedActivities = new ObservableCollection<ActivityDescription>();

        public static ObservableCollection<DeviceDescription> DiscardedDevices
        {
            get { return discardedDevices; }
            set { discardedDevices = value; }
        }

        public static ObservableCollection<DeviceDescription> MigratedDevices
        {
            get { return migratedDevices; }
            set { migratedDevices = value; }
        }

        public static ObservableCollection<ActivityDescription> DiscardedActivities
        {
            get { return discardedActivities; }
            set { discardedActivities = value; }
        }

        public static ObservableCollection<ActivityDescription> MigratedActivities
        {
            get { return migratedActivities; }
            set { migratedActivities = value; }
        }

        /// <summary>
        /// A static auto-property that stays null until something assigns it.
        /// </summary>
        public static UnitDescription UserUnit { get; set; }
    }
}
