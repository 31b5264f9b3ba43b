/*
 * Builds the summary shown after member web devices and activities are copied. It copies four
 * lists from the static MemberWebDevices message into local lists, turns them into sorted
 * MigrationItem rows marked Good, Soso or Bad with tip messages, and derives result flags. The
 * constructor runs PopulateDevices, whose order matters: the copy steps fill the lists that the
 * two row builders loop over, and the row builders set the shared problem flag that AdjustText
 * reads. Each list-building step runs only while its target is null, so calling PopulateDevices
 * again keeps the earlier results.
 */
using System;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using System.Collections.Generic;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;
using Calbelia.Harmony.Web.Data.Web;
using System.Windows;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels
{
    public class SummaryMemberWebDevicesViewModel : ViewModel
    {
        /// <summary>
        /// Local copies of the message lists; each stays null until its Get method runs, which
        /// leaves a list that may be empty.
        /// </summary>
        List<DeviceInformation> migratedDevices;
        List<DeviceInformation> discardedDevices;
        List<ActivityInformation> migratedActivities;
        List<ActivityInformation> discardedActivities;

        /// <summary>
        /// Each flag becomes true when its list has at least one entry; AdjustText combines the
        /// four flags.
        /// </summary>
        bool isImportedMigratedDevices;
        bool isImportedDiscardedDevices;
        bool isImportedMigratedActivities;
        bool isImportedDiscardedActivities;
        /// <summary>
        /// Set by AdjustText, which only ever sets IsFailed to true and never back to false.
        /// </summary>
        bool isFailed;
        bool isMigrateSuccessful;
        bool isActivityInvolved;

        /// <summary>
        /// Display rows, built once by the two row builders.
        /// </summary>
        List<MigrationItem> deviceInfos;
        List<MigrationItem> activityInfos;
        /// <summary>
        /// Set by either row builder when a copied device or activity lost some settings. It is
        /// never reset, and AdjustText reads it so that any such loss rules out
        /// IsMigrateSuccessful.
        /// </summary>
        bool thereAreProblemsForDevicesOrActivitiesCopied;

        #region constructor
        public SummaryMemberWebDevicesViewModel():base()
        {
            // Because the summary is built in the constructor, it reflects MemberWebDevices as it
            // stands when this model is created.
            PopulateDevices();
        }
        #endregion constructor

        #region methods

        public void PopulateDevices()
        {
            // The four copy steps come first because the row builders iterate migratedDevices,
            // discardedDevices, migratedActivities and discardedActivities, which are null before
            // this point.
            GetMigratedDevices();
            GetDiscardedDevices();
            GetMigratedActivities();
            GetDiscardedActivities();
            GetInputPowerChannelCustomizationDetails();
            GetSequecesLeaveStartActionSetupDetails();

            // Runs last because it reads the IsImported flags and the problem flag set by the
            // steps above.
            AdjustText();
        }

        /// <summary>
        /// Builds one row per migrated activity and one Bad row per discarded activity, then sorts
        /// them. A migrated activity is Soso when it lost sequences, lost start or leave actions,
        /// or was moved to non-setup; otherwise it is Good.
        /// </summary>
        private void GetSequecesLeaveStartActionSetupDetails()
        {
            if (ActivityInfos == null)
            {
                ActivityInfos = new List<MigrationItem>();


                foreach (ActivityInformation activity in migratedActivities)
                {
                    MigrationItem info = new MigrationItem();

                    info.Name = activity.Name;
                    // Starts empty and stays empty for Good rows.
                    info.TipMessage = "";

                    // Sequences count as an issue only when the list is non-null and non-empty.
                    if((activity.DiscardedSequences!=null && activity.DiscardedSequences.Count>0)
                        || activity.LeaveActionsDiscarded || activity.MovedToNonSetup || activity.StartActionsDiscarded)
                    {
                        thereAreProblemsForDevicesOrActivitiesCopied = true;//for summary text usage that when make device summary text
                        // Soso sits between Good, used for an untouched migrated item, and Bad,
                        // used for a discarded one.
                        info.Status = MigrationItem.StatusType.Soso;
                        int errorNumberForTipMessage = 0;//how many different errors(sequences,LeaveStartActions,moveToNonSetup) caused in this activity
                        if (activity.DiscardedSequences!=null && activity.DiscardedSequences.Count>0)
                        {
                            errorNumberForTipMessage++;
                        }
                        // Lost leave actions and lost start actions together count as one issue,
                        // so an activity missing both and nothing else gets the single
                        // start-and-leave message.
                        if (activity.LeaveActionsDiscarded || activity.StartActionsDiscarded)
                        {
                            errorNumberForTipMessage++;
                        }
                        if (activity.MovedToNonSetup)
                        {
                            errorNumberForTipMessage++;
                        }

                        if(errorNumberForTipMessage==1)//if only one error,show tipmessage accoridng to the sepecific error
                        {
                            if((activity.DiscardedSequences!=null && activity.DiscardedSequences.Count>0))
                            {
                                info.TipMessage = string.Format(Tasks_Device_AddDevice_MemberWebDevicesSummaryPage.TipMessageForSequences, info.Name);
                            }
                            else if (activity.LeaveActionsDiscarded || activity.StartActionsDiscarded)
                            {
                                info.TipMessage = string.Format(Tasks_Device_AddDevice_MemberWebDevicesSummaryPage.TipMessageForStartAndLeaveActions, info.Name);
                            }
                            else if (activity.MovedToNonSetup)
                            {
                                info.TipMessage = string.Format(Tasks_Device_AddDevice_MemberWebDevicesSummaryPage.TipMessageForMovedToNonSetup, info.Name);
                            }

                        }
                        else
                        {   //multiple errors shows multiple error display
                            // Argument 1 joins one line per issue, each ending in a newline. For
                            // example, lost sequences plus a move to non-setup give the sequence
                            // line and a newline, then the non-setup line and a newline. The name
                            // is passed both as argument 0 and as argument 2.
                            info.TipMessage = string.Format(Tasks_Device_AddDevice_MemberWebDevicesSummaryPage.TipMessageForMultipleIssues, info.Name,
                                                                ((activity.DiscardedSequences != null && activity.DiscardedSequences.Count > 0) ? Tasks_Device_AddDevice_MemberWebDevicesSummaryPage.TipMessageForMultipleIssuesSequence + "\n" : "") +
                                                                ((activity.LeaveActionsDiscarded || activity.StartActionsDiscarded) ? Tasks_Device_AddDevice_MemberWebDevicesSummaryPage.TipMessageForMultipleIssuesStartAndLeaveActions + "\n" : "") +
                                                                ((activity.MovedToNonSetup) ? Tasks_Device_AddDevice_MemberWebDevicesSummaryPage.TipMessageForMultipleIssuesMovedToNonSetup + "\n" : ""),
                                                                info.Name);
                        }

                    }
                    else
                    {
                        info.Status = MigrationItem.StatusType.Good;
                    }
                    ActivityInfos.Add(info);

                }

                // Discarded activities get Bad status, and no tip message is set for them here.
                foreach (ActivityInformation activity in discardedActivities)
                {
                    MigrationItem info = new MigrationItem();

                    info.Name = activity.Name;
                    info.Status = MigrationItem.StatusType.Bad;
                    ActivityInfos.Add(info);
                }

                //sequence to present
                ActivityInfos.Sort();

                
            }
        }

        /// <summary>
        /// Uses the same scheme for devices. A migrated device is Soso when its input, power or
        /// channel customization was dropped, and Good otherwise. Each discarded device becomes a
        /// Bad row carrying the not-copied tip. The row name comes from each device's
        /// deviceInformation value.
        /// </summary>
        private void GetInputPowerChannelCustomizationDetails()
        {
            if (DeviceInfos == null)
            {
                DeviceInfos = new List<MigrationItem>();
                foreach (DeviceInformation device in migratedDevices)
                {
                    MigrationItem info = new MigrationItem();

                    info.Name = device.deviceInformation;
                    // Starts empty and stays empty for Good rows.
                    info.TipMessage = "";

                    if (device.InputCustomizationDropped || device.PowerCustomizationDropped
                        || device.ChannelCustomizationDropped)
                    {
                        thereAreProblemsForDevicesOrActivitiesCopied = true;//for summary text make 
                        info.Status = MigrationItem.StatusType.Soso;
                        int errorNumberForTipMessage = 0;//how mancy mistakes in the migrated device

                        if (device.InputCustomizationDropped)
                        {
                            errorNumberForTipMessage++;
                        }
                        if (device.PowerCustomizationDropped)
                        {
                            errorNumberForTipMessage++;
                        }
                        if (device.ChannelCustomizationDropped)
                        {
                            errorNumberForTipMessage++;
                        }

                        if(errorNumberForTipMessage == 1)//if there are only one error.show tip message for the specfic one error
                        {
                            if (device.InputCustomizationDropped)
                            {
                                info.TipMessage = string.Format(Tasks_Device_AddDevice_MemberWebDevicesSummaryPage.TipMessageForInputSettings, info.Name);
                            }
                            else if (device.PowerCustomizationDropped)
                            {
                                info.TipMessage = string.Format(Tasks_Device_AddDevice_MemberWebDevicesSummaryPage.TipMessageForPowerSettings, info.Name);
                            }
                            else if (device.ChannelCustomizationDropped)
                            {
                                info.TipMessage = string.Format(Tasks_Device_AddDevice_MemberWebDevicesSummaryPage.TipMessageForChannelSettings, info.Name);
                            }
                        }
                        else
                        {//if multiple errors show tip for multiple
                        // Example: with input and channel dropped but power kept, the count is 2
                        // and argument 1 is the inputs line and the channel line, each followed by
                        // a newline.
                        info.TipMessage = string.Format(Tasks_Device_AddDevice_MemberWebDevicesSummaryPage.TipMessageForMultipleIssues, info.Name,
                                                        (device.InputCustomizationDropped ? Tasks_Device_AddDevice_MemberWebDevicesSummaryPage.TipMessageForMultipleIssuesInputs+"\n" : "") +
                                                        (device.PowerCustomizationDropped ? Tasks_Device_AddDevice_MemberWebDevicesSummaryPage.TipMessageForMultipleIssuesPower + "\n" : "") +
                                                        (device.ChannelCustomizationDropped ? Tasks_Device_AddDevice_MemberWebDevicesSummaryPage.TipMessageForMultipleIssuesChannel + "\n" : ""),
                                                        info.Name
                                                        );
                        }
                    }
                    else
                    {
                        info.Status = MigrationItem.StatusType.Good;
                    }
                    DeviceInfos.Add(info);
                }

                // Unlike discarded activities, discarded devices carry a tip message.
                foreach (DeviceInformation device in discardedDevices)
                {
                    MigrationItem info = new MigrationItem();

                    info.Name = device.deviceInformation;
                    info.Status = MigrationItem.StatusType.Bad;
                    info.TipMessage = string.Format(Tasks_Device_AddDevice_MemberWebDevicesSummaryPage.TipMessageForDevicesNotCopied, info.Name);
                    DeviceInfos.Add(info);
                }

                // Ordered by MigrationItem's own default comparison, which List.Sort needs
                // MigrationItem to provide.
                DeviceInfos.Sort();
            }
        }
        /// <summary>
        /// Copies each discarded activity description into an ActivityInformation item, keeping its
        /// name, its discarded sequences and its three action flags. A null source leaves an empty
        /// list, and the flag is raised only when at least one item was copied.
        /// </summary>
        private void GetDiscardedActivities()
        {
            if (discardedActivities == null)
            {
                discardedActivities = new List<ActivityInformation>();
                if (Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages.MemberWebDevices.DiscardedActivities != null)
                {
                    foreach (ActivityDescription activity in MemberWebDevices.DiscardedActivities)
                    {
                        ActivityInformation item = new ActivityInformation();
                        item.Name = activity.Name;
                        item.DiscardedSequences =  activity.DiscardedSequences;
                        item.LeaveActionsDiscarded =  activity.LeaveActionsDiscarded;
                        item.MovedToNonSetup =  activity.MovedToNonSetup;
                        item.StartActionsDiscarded =  activity.StartActionsDiscarded;
                        discardedActivities.Add(item);
                    }
                    if (discardedActivities.Count != 0)
                    {
                        IsImportedDiscardedActivities = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same copy for migrated activities; a null source leaves an empty list, and the flag
        /// stays false.
        /// </summary>
        private void GetMigratedActivities()
        {
            if (migratedActivities == null)
            {
                migratedActivities = new List<ActivityInformation>();
                if (Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages.MemberWebDevices.MigratedActivities != null)
                {
                    foreach (ActivityDescription activity in MemberWebDevices.MigratedActivities)
                    {
                        ActivityInformation item = new ActivityInformation();
                        item.Name = activity.Name;
                        item.DiscardedSequences = activity.DiscardedSequences;
                        item.LeaveActionsDiscarded = activity.LeaveActionsDiscarded;
                        item.MovedToNonSetup = activity.MovedToNonSetup;
                        item.StartActionsDiscarded = activity.StartActionsDiscarded;
                        migratedActivities.Add(item);
                    }
                }
                if (migratedActivities.Count != 0)
                {
                    IsImportedMigratedActivities = true;
                }
            }
        }

        /// <summary>
        /// Copies each discarded device's model and manufacturer names and its three
        /// dropped-customization flags.
        /// </summary>
        private void GetDiscardedDevices()
        {
            if (discardedDevices == null)
            {
                discardedDevices = new List<DeviceInformation>();
                if (Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages.MemberWebDevices.DiscardedDevices != null)
                {
                    foreach (DeviceDescription device in MemberWebDevices.DiscardedDevices)
                    {
                        DeviceInformation item = new DeviceInformation();
                        item.ModelName = device.ModelName;
                        item.ManufacturerName = device.ManufacturerName;
                        item.ChannelCustomizationDropped = device.ChannelCustomizationDropped;
                        item.InputCustomizationDropped = device.InputCustomizationDropped;
                        item.PowerCustomizationDropped = device.PowerCustomizationDropped;
                        discardedDevices.Add(item);
                    }
                    if (discardedDevices.Count != 0)
                    {
                        IsImportedDiscardedDevices = true;
                    }
                } 
            }
        }

        /// <summary>
        /// Same copy for migrated devices; IsImportedMigratedDevices becomes true once any device
        /// was copied.
        /// </summary>
        private void GetMigratedDevices()
        {
            if (migratedDevices == null)
            {
                migratedDevices = new List<DeviceInformation>();
                if (Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages.MemberWebDevices.MigratedDevices != null)
                {
                    foreach (DeviceDescription device in MemberWebDevices.MigratedDevices)
                    {
                        DeviceInformation item = new DeviceInformation();
                        item.ModelName = device.ModelName;
                        item.ManufacturerName = device.ManufacturerName;
                        item.ChannelCustomizationDropped = device.ChannelCustomizationDropped;
                        item.InputCustomizationDropped = device.InputCustomizationDropped;
                        item.PowerCustomizationDropped = device.PowerCustomizationDropped;
                        migratedDevices.Add(item);
                    }
                }
                if (migratedDevices.Count != 0)
                {
                    IsImportedMigratedDevices = true;
                }
            }
        }

        #endregion methods

        #region Properties

        /// <summary>
        /// Replacing a list through its setter raises the notification but does not rebuild
        /// DeviceInfos or ActivityInfos, which are built once from the lists present at
        /// construction.
        /// </summary>
        public List<DeviceInformation> MigratedDevices
        {
            get
            {
                return migratedDevices;
            }
            set
            {
                migratedDevices = value;
                RaisePropertyChanged("MigratedDevices");
            }
        }

        public List<DeviceInformation> DiscardedDevices
        {
            get
            {
                return discardedDevices;
            }
            set
            {
                discardedDevices = value;
                RaisePropertyChanged("DiscardedDevices");
            }
        }

        public List<ActivityInformation> MigratedActivities
        {
            get
            {
                return migratedActivities;
            }
            set
            {
                migratedActivities = value;
                RaisePropertyChanged("MigratedActivities");
            }
        }

        public List<ActivityInformation> DiscardedActivities
        {
            get
            {
                return discardedActivities;
            }
            set
            {
                discardedActivities = value;
                RaisePropertyChanged("DiscardedActivities");
            }
        }

        public bool IsImportedMigratedDevices
        {
            get
            {
                return isImportedMigratedDevices;
            }
            set
            {
                isImportedMigratedDevices = value;
                RaisePropertyChanged("IsImportedMigratedDevices");
            }
        }

        public bool IsImportedDiscardedDevices
        {
            get
            {
                return isImportedDiscardedDevices;
            }
            set
            {
                isImportedDiscardedDevices = value;
                RaisePropertyChanged("IsImportedDiscardedDevices");
            }
        }

        public bool IsImportedMigratedActivities
        {
            get
            {
                return isImportedMigratedActivities;
            }
            set
            {
                isImportedMigratedActivities = value;
                RaisePropertyChanged("IsImportedMigratedActivities");
            }
        }

        public bool IsImportedDiscardedActivities
        {
            get
            {
                return isImportedDiscardedActivities;
            }
            set
            {
                isImportedDiscardedActivities = value;
                RaisePropertyChanged("IsImportedDiscardedActivities");
            }
        }

        public bool IsFailed
        {
            get
            {
                return isFailed;
            }
            set
            {
                isFailed = value;
                RaisePropertyChanged("IsFailed");
            }
        }

        public bool IsMigrateSuccessful
        {
            get
            {
                return isMigrateSuccessful;
            }
            set
            {
                isMigrateSuccessful = value;
                RaisePropertyChanged("IsMigrateSuccessful");
            }
        }

        public bool IsActivityInvolved
        {
            get
            {
                return isActivityInvolved;
            }
            set
            {
                isActivityInvolved = value;
                RaisePropertyChanged("IsActivityInvolved");
            }
        }

        /// <summary>
        /// The row builders assign a new empty list here, which raises the notification once; rows
        /// added afterwards raise none, since List&lt;T&gt; does not report its changes.
        /// </summary>
        public List<MigrationItem> DeviceInfos
        {
            get
            {
                return deviceInfos;
            }
            set
            {
                deviceInfos = value;
                RaisePropertyChanged("DeviceInfos");
            }
        }

        public List<MigrationItem> ActivityInfos
        {
            get
            {
                return activityInfos;
            }
            set
            {
                activityInfos = value;
                RaisePropertyChanged("ActivityInfos");
            }
        }

        #endregion Properties



        /// <summary>
        /// IsFailed is set when none of the four lists has an entry. IsMigrateSuccessful needs at
        /// least one migrated device or activity, nothing discarded and no lost settings. For
        /// example, two migrated devices with nothing dropped and no activities count as a success,
        /// while one dropped input gives neither success nor failure. IsActivityInvolved is true
        /// when either activity list has an entry.
        /// </summary>
        public void AdjustText()
        {
            if (!IsImportedMigratedDevices && !IsImportedDiscardedDevices && !IsImportedMigratedActivities && !IsImportedDiscardedActivities)
            {
                IsFailed = true;
            }

            IsMigrateSuccessful = (IsImportedMigratedDevices || IsImportedMigratedActivities) && !IsImportedDiscardedDevices && !IsImportedDiscardedActivities && !thereAreProblemsForDevicesOrActivitiesCopied;

            IsActivityInvolved = IsImportedMigratedActivities || IsImportedDiscardedActivities;
        }



    }
}
