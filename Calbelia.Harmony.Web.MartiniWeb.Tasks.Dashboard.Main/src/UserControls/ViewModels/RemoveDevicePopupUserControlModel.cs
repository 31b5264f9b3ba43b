/*
 * Drives a popup that confirms and then carries out removal of a device from the account.
 * RefreshDeleteConfirmationProperties fills the bound texts and warnings from SelectedDevice and
 * GlobalState. HandleDeleteDeviceAndActivitiesClick then takes one of two routes. The hub route
 * uses the shared HBusCommunicator: it checks the hub, removes the gateway or the device, reloads
 * the automation config and prunes the local caches. The web route uses WebDeletionManager to
 * delete activities and devices in an order that depends on product capabilities. The web
 * callbacks pass an object array of account id, device and id list from step to step inside a
 * HarmonyWebUserState. SelectedDevice must be set before the refresh, and the refresh must run
 * before the click handler, because the click reads state the refresh leaves behind.
 */
using System;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using System.Collections.Generic;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Library.Common;
using System.Linq;
using System.Windows.Documents;
using System.ComponentModel;
using Ninject.Core;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.Data.Web.ActivityManager;
using System.Text;
using DevicesControl = Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources.Tasks_Dashboard_Main_DevicesControl;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels
{
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;

    /// <summary>
    /// Derives from ViewModel, which provides RaisePropertyChanged, Navigate and IsViewOpen as used
    /// below. The services marked with InjectAttribute are filled in by Ninject property injection,
    /// so they are null until the container has built the instance.
    /// </summary>
    public class RemoveDevicePopupUserControlModel : ViewModel
    {
        #region Constructors

        #endregion

        #region Private Members

        /// <summary>
        /// Raised by UpdateView with null event args, and only when it was given a non-null device.
        /// </summary>
        public event System.EventHandler OnDeviceRemoved;
        private Device m_SelectedDevice;
        private string m_DeviceName;
        private bool m_SelectedDeviceHasActivities;
        private string m_ActivitiesListString;
        /// <summary>
        /// Starts empty rather than null, so HasGroups reads false before the first refresh.
        /// </summary>
        private string m_GroupListString = String.Empty;
        private string m_ActivityNumberString;
        private string m_DeleteConfirmationTitle;
        private string m_DeleteDeviceTitleText;
        private string m_ActivityWarningString;
        private bool m_IsMultiZoneDevice;
        /// <summary>
        /// Set only by the SelectedDevice setter for multi-zone devices; for any other device it
        /// keeps whatever the previous selection left in it.
        /// </summary>
        private bool m_isCurrentDeviceMainZone;
        /// <summary>
        /// Assigned only on the touch-remote branch of the refresh.
        /// HandleDeleteDeviceAndActivitiesClick uses it only when the warning equals the favorites
        /// text, and only the profile callback sets that text, so it is non-null whenever it is
        /// used.
        /// </summary>
        private FavoriteProfileController profileController;
        /// <summary>
        /// Backing field for the lazily created communicator. Every hub call and every handler
        /// subscribe or unsubscribe goes through this one instance, which keeps the -= calls
        /// matching the earlier += calls.
        /// </summary>
        private HBusCommunicator m_HBusCommunicator;
        #endregion

        #region Properties

        /// <summary>
        /// Public settable so that Ninject can inject it; the same holds for the other injected
        /// services below.
        /// </summary>
        [InjectAttribute]
        public IWebUserAccountDirector WebUserAccountDirector { get; set; }

        [InjectAttribute]
        public IWebDeletionManager WebDeletionManager { get; set; }

        [InjectAttribute]
        public IWebContentManager WebContentManager { get; set; }

        [InjectAttribute]
        public IWebUserFeatureManager WebUserFeatureManager { get; set; }

        [InjectAttribute]
        public IRestPlatformCommunicator RestPlatformCommunicator { get; set; }

        [InjectAttribute]
        public IRemoteCommunicator RemoteCommunicator { get; set; }

        /// <summary>
        /// Read from GlobalState on every access rather than cached, so it always follows the
        /// account currently loaded.
        /// </summary>
        public AccountId CurrentAccountId
        {
            get
            {
                return GlobalState.Account.Id;
            }
        }

        public Device SelectedDevice
        {
            get { return m_SelectedDevice; }
            // The setter needs a non-null value because it dereferences it at once. It raises no
            // change for SelectedDevice itself; instead it derives the two zone flags. Example: a
            // device with the MultiZone capability and ParentDeviceId 0 becomes a main zone, while
            // ParentDeviceId 12 makes it a sub zone.
            set
            {
                m_SelectedDevice = value;
                //Sonos Zones
                if (m_SelectedDevice.DeviceCapabilitiesWithPriority != null)
                {
                    if (m_SelectedDevice.DeviceCapabilitiesWithPriority.Any(cap => cap.DeviceCapability == DeviceCapabilityType.MultiZone))
                    {
                        IsMultiZoneDevice = true;
                        // A null parent id and a parent id of 0 both count as having no parent, so
                        // either makes the device the main zone.
                        if (m_SelectedDevice.ParentDeviceId != null && m_SelectedDevice.ParentDeviceId != 0)
                            IsCurrentDeviceMainZone = false;
                        else
                            IsCurrentDeviceMainZone = true;
                    }
                    else
                    {
                        // Only IsMultiZoneDevice is reset here; IsCurrentDeviceMainZone stays as
                        // it was, and the later checks guard it with IsMultiZoneDevice first.
                        IsMultiZoneDevice = false;
                    }
                }
                else
                {
                    IsMultiZoneDevice = false;
                }            
            }
        }

        public string DeviceName
        {
            get { return m_DeviceName; }

            set
            {
                m_DeviceName = value;
                RaisePropertyChanged("DeviceName");
            }
        }

        public bool SelectedDeviceHasActivities
        {
            get { return m_SelectedDeviceHasActivities; }

            set
            {
                m_SelectedDeviceHasActivities = value;
                RaisePropertyChanged("SelectedDeviceHasActivities");
            }
        }

        public string ActivitiesListString
        {
            get { return m_ActivitiesListString; }

            set
            {
                m_ActivitiesListString = value;
                RaisePropertyChanged("ActivitiesListString");
            }
        }

        public string GroupListString
        {
            get { return m_GroupListString; }

            set
            {
                m_GroupListString = value;
                RaisePropertyChanged("GroupListString");
            }
        }

        public string ActivityNumberString
        {
            get { return m_ActivityNumberString; }

            set
            {
                m_ActivityNumberString = value;
                RaisePropertyChanged("ActivityNumberString");
            }
        }

        public string DeleteConfirmationTitle
        {
            get { return m_DeleteConfirmationTitle; }
            set
            {
                m_DeleteConfirmationTitle = value;
                RaisePropertyChanged("DeleteConfirmationTitle");
            }
        }

        public string DeleteDeviceTitleText
        {
            get { return m_DeleteDeviceTitleText; }
            set
            {
                m_DeleteDeviceTitleText = value;
                RaisePropertyChanged("DeleteDeviceTitleText");
            }
        }

        public string ActivityWarningString
        {
            get { return m_ActivityWarningString; }
            set
            {
                m_ActivityWarningString = value;
                RaisePropertyChanged("ActivityWarningString");
            }
        }

        public bool IsMultiZoneDevice
        {
            get { return m_IsMultiZoneDevice; }
            set
            {
                m_IsMultiZoneDevice = value;
                RaisePropertyChanged("IsMultiZoneDevice");
            }
        }

        /// <summary>
        /// Computed on each read and never announced through RaisePropertyChanged, so bindings see
        /// it only when they read it for other reasons.
        /// </summary>
        public bool IsParentDevice
        {
            get
            {
                return GlobalState.IsParentDevice(this.SelectedDevice);
            }
        }

        /// <summary>
        /// Starts from the first speaker kind and keeps it when neither check matches. Every caller
        /// therefore gets one of the two kinds, even for devices that belong to neither.
        /// </summary>
        public ControllableSpeaker ControllableSpeaker
        {
            get
            {
                ControllableSpeaker cs = ControllableSpeaker.Sonos;                
                if (GlobalState.IsSonosDevice(this.SelectedDevice))
                {
                    cs = ControllableSpeaker.Sonos;
                }
                else if (GlobalState.IsHEOSDevice(this.SelectedDevice))
                {
                    cs = ControllableSpeaker.HEOS;
                }
                return cs;
            }
        }

        /// <summary>
        /// Counts devices across the whole account for the speaker kind of the selected device; the
        /// first kind uses the controllable check, not the plain kind check. Example: three
        /// matching speakers give 3.
        /// </summary>
        public int DevicesCount
        {
            get
            {
                int devicesCount = 0;
                switch (ControllableSpeaker)
                { 
                    case ControllableSpeaker.Sonos:
                        devicesCount = GlobalState.Account.Devices.Count(d => GlobalState.IsControllableSonos(d));
                        break;
                    case ControllableSpeaker.HEOS:
                        devicesCount = GlobalState.Account.Devices.Count(d => GlobalState.IsHEOSDevice(d));
                        break;
                }
                return devicesCount;
            }
        }

        public bool IsCurrentDeviceMainZone
        {
            get
            {
                return m_isCurrentDeviceMainZone;
            }
            set
            {
                m_isCurrentDeviceMainZone = value;
                this.RaisePropertyChanged("IsCurrentDeviceMainZone");
            }
        }

        /// <summary>
        /// Hides the warning for automation devices, or when exactly one speaker of the kind
        /// exists. A count of 0 or of 2 or more still shows it.
        /// </summary>
        public bool HideActivityWarningMessage
        {
            get
            {
                return this.IsHomeAutomationDevice || DevicesCount == 1; 
            }
        }

        public bool IsHomeAutomationDevice
        {
            get
            {
                return GlobalState.IsHomeAutomationDevice(SelectedDevice);
            }
        }

        /// <summary>
        /// Needs both an automation device and a non-empty group list. It depends on
        /// GroupListString, so the refresh raises it explicitly after that string is set.
        /// </summary>
        public bool HasGroups
        {
            get
            {
                return IsHomeAutomationDevice && !String.IsNullOrEmpty(GroupListString);
            }
        }

        public HBusCommunicator HBusCommunicator
        {
            // Created on first use from the injected RemoteCommunicator and then reused, so
            // RemoteCommunicator must already be injected at that point.
            get { return m_HBusCommunicator ?? (m_HBusCommunicator = new HBusCommunicator(RemoteCommunicator)); }
        }

        #endregion

        #region Private Methods
        // G1 DEVICE DELETION
        private List<string> GetSelectedDeviceActivitiesList(Device device)
        {
            // The non-automation branch fills this list with Activity objects. The automation
            // branch goes straight to names instead, leaving this list empty.
            List<Activity> activitiesListForThisDevice = new List<Activity>();
            List<string> finalActivityNameList  = null;
            if (device != null)
            {
                if (GlobalState.IsHomeAutomationDevice(device))
                {
                    // Automation devices take activity names straight from GlobalState. An empty
                    // result becomes null here, and the block at 359 then swaps it for an empty
                    // list.
                    finalActivityNameList = GlobalState.GetActivitesOfHcDevice(device).Count > 0 ? new List<string>(GlobalState.GetActivitesOfHcDevice(device)) : null;
                }
                else if (GlobalState.Account != null && GlobalState.Account.Activities != null)
                {
                    // The base set is every enabled activity whose ParticipatingDeviceIds contains
                    // the device id; activities with no id list are skipped.
                    IEnumerable<Activity> theActivitiesForThisDevice = GlobalState.Account.Activities.Where(a => a.State == ActivityState.Enabled
                    && (a.ParticipatingDeviceIds != null && a.ParticipatingDeviceIds.Contains(device.DeviceId)));

                    List<long> subZoneDevices = new List<long>();
                    List<long> parentZoneDevices = new List<long>();

                    // For a main zone, sub zones are devices whose ParentDeviceId equals this id.
                    // Their enabled activities are merged in, and the ids are kept for the role
                    // filter below.
                    if (IsCurrentDeviceMainZone)
                    {
                        subZoneDevices = GlobalState.Devices.Where(dev => dev.ParentDeviceId == device.DeviceId).Select(d => d.DeviceId).ToList();
                        foreach (long id in subZoneDevices)
                        {
                            IEnumerable<Activity> TodB = GlobalState.Account.Activities.Where(a => a.State == ActivityState.Enabled && (a.ParticipatingDeviceIds != null && a.ParticipatingDeviceIds.Contains(id)));
                            theActivitiesForThisDevice = theActivitiesForThisDevice.Union(TodB);
                        }
                    }
                    else if (IsParentDevice) 
                    {
                        // For a parent device, every account speaker of the same kind counts. Each
                        // of their enabled activities is merged in, and their ids are kept for the
                        // role filter.
                        switch (ControllableSpeaker)
                        {
                            case ControllableSpeaker.Sonos:
                                parentZoneDevices = GlobalState.Account.Devices.Where(d => GlobalState.IsSonosDevice(d)).Select(d => d.DeviceId).ToList();
                                break;
                            case ControllableSpeaker.HEOS:
                                parentZoneDevices = GlobalState.Account.Devices.Where(d => GlobalState.IsHEOSDevice(d)).Select(d => d.DeviceId).ToList();
                                break;
                        }

                        foreach (long speakerDeviceId in parentZoneDevices)
                        {
                            IEnumerable<Activity> TodB = GlobalState.Account.Activities.Where(a => a.State == ActivityState.Enabled
                            && (a.ParticipatingDeviceIds != null && a.ParticipatingDeviceIds.Contains(speakerDeviceId)));
                            theActivitiesForThisDevice = theActivitiesForThisDevice.Union(TodB);
                        }
                    }

                    // now convert into a set of acceptable activities
                    foreach (Activity activity in theActivitiesForThisDevice.GroupBy(activity => activity.ActivityId).Select(g => g.First()))
                    {
                        // check that the activity has a TV ROLE for this device OR device was added because main zone speakers were added
                        foreach (AbstractActivityRole role in activity.Roles.Where(role => role.GetRoleType() != ActivityRole.UserMacro))
                        {
                            // Roles of type UserMacro are ignored. An activity survives when any
                            // other role points at this device, at one of its sub zones or at a
                            // speaker of the group. The break adds each activity at most once; the
                            // GroupBy above already removed duplicate activity ids left over from
                            // the unions.
                            if (((long)role.DeviceId.Value) == device.DeviceId || subZoneDevices.Contains((long)role.DeviceId.Value) || parentZoneDevices.Contains((long)role.DeviceId.Value))
                            {
                                activitiesListForThisDevice.Add(activity);
                                break;
                            }
                        }
                    }
                }

                // This list was created at 299, so this branch always runs. The names are sorted
                // by Type and then by Name, and a repeated name is kept once. Example: two
                // distinct activities both named Movie give one entry.
                if (activitiesListForThisDevice != null)
                {
                    if (finalActivityNameList == null)
                        finalActivityNameList = new List<string>();
                    // sort the list:  order activities by type then alpha
                    foreach (string activityName in activitiesListForThisDevice.OrderBy(activity => activity.Type).ThenBy(activity => activity.Name).ThenBy(activity => activity.Name).Select(activity => activity.Name).ToList<string>())
                        if (!finalActivityNameList.Contains(activityName))
                            finalActivityNameList.Add(activityName);
                }
            }
            // Returns null only when the device is null; otherwise it returns a list that may be
            // empty.
            return finalActivityNameList;
        }

        /// <summary>
        /// Joins the names in order, putting the localized comma resource and a space between
        /// neighbours; null or empty names are skipped. Example: names A and B give A, the comma
        /// resource, a space, then B.
        /// </summary>
        private string GetSelectedDeviceActivitiesListString(Device device)
        {
            StringBuilder activitiesListString = new StringBuilder();
            // Runs the full activity query again, so the refresh runs that query twice.
            List<string> activityList = GetSelectedDeviceActivitiesList(device);
            if (activityList != null)
                foreach (string activityName in activityList)
                {
                    if (!String.IsNullOrEmpty(activityName))
                    {
                        if (activitiesListString.Length > 0)
                            activitiesListString.AppendFormat("{0} ", DevicesControl.Comma);

                        activitiesListString.Append(activityName);
                    }
                }

            return activitiesListString.ToString();
        }

        /// <summary>
        /// Picks one of four resource texts. Counts of 0 or 1 use the singular text, and larger
        /// counts use the plural text formatted with the count. The zone wording applies only to a
        /// multi-zone device that is not the main zone. Example: a sub zone with 3 activities gets
        /// the zone plural text with 3.
        /// </summary>
        private string GetActivityNumberString(int activitiesCount)
        {
            if (activitiesCount <= 1)
            {
                //Sonos zones
                if (!IsMultiZoneDevice || IsCurrentDeviceMainZone)
                {
                    return DevicesControl.DeleteRelatedActivitiesNumberSingular;
                }
                else
                {
                    return DevicesControl.DeleteZoneRelatedActivitiesNumberSingular;
                }
            }
            else
            {
                if (!IsMultiZoneDevice || IsCurrentDeviceMainZone)
                {
                    return String.Format(DevicesControl.DeleteRelatedActivitiesNumberPlural, activitiesCount);
                }
                else
                {
                    return String.Format(DevicesControl.DeleteZoneRelatedActivitiesNumberPlural, activitiesCount);                    
                }
            }
        }

        /// <summary>
        /// Joins group names with a literal comma and space, not with the localized comma used for
        /// activities.
        /// </summary>
        private string GetHcGroupListString()
        {
            return String.Join(", ", GlobalState.GetGroupsOfHcDevice(SelectedDevice));
        }
        /// <summary>
        /// Must run after SelectedDevice is set, because it dereferences the device right away. It
        /// also sets the state that HandleDeleteDeviceAndActivitiesClick later reads, namely
        /// ActivityWarningString and profileController.
        /// </summary>
        public void RefreshDeleteConfirmationProperties()
        {
            // G1 CRITICAL PATH
            this.DeviceName = SelectedDevice.ProductName;
            // For a parent device the display name changes. With more than one speaker it becomes
            // the group name plus a count text; otherwise it becomes the name of the first speaker
            // of that kind. If no such speaker exists, ProductName stays.
            if (IsParentDevice)
            {
                if (DevicesCount > 1)
                {
                    // Example: a group named Living Room with 4 speakers gives Living Room, a
                    // space, then the count resource formatted with 4.
                    this.DeviceName = SelectedDevice.Name + " " + string.Format(DevicesControl.AllSonosSpeakersText, DevicesCount);
                }
                else
                {
                    Device d = null;
                    switch (ControllableSpeaker)
                    { 
                        case ControllableSpeaker.Sonos:
                            d = GlobalState.Account.Devices.FirstOrDefault(dev => GlobalState.IsSonosDevice(dev));
                            break;
                        case ControllableSpeaker.HEOS:
                            d = GlobalState.Account.Devices.FirstOrDefault(dev => GlobalState.IsHEOSDevice(dev));
                            break;
                    }
                    if (d != null)
                        this.DeviceName = d.Name;
                }
            }

            // IsHomeAutomationDevice has no setter, so its change has to be raised by hand for the
            // new selection.
            this.RaisePropertyChanged("IsHomeAutomationDevice");
            // The title is chosen in a fixed order: automation device first, then a sub zone of a
            // multi-zone device, then the general title. Only the general title uses DeviceName,
            // so a group name built above shows up only there.
            if(GlobalState.IsHomeAutomationDevice(SelectedDevice))
                this.DeleteConfirmationTitle = string.Format(DevicesControl.DeleteHADeviceConfirmationTitle, (SelectedDevice != null && SelectedDevice.ProductName != null ? SelectedDevice.ProductName : string.Empty));
            else if (IsMultiZoneDevice && !IsCurrentDeviceMainZone)  
                this.DeleteConfirmationTitle = string.Format(DevicesControl.DeleteConfirmationZoneTitle, GlobalState.Product.DisplayName, (SelectedDevice != null && SelectedDevice.ProductName != null ? SelectedDevice.ProductName : string.Empty));
            else
                this.DeleteConfirmationTitle = string.Format(DevicesControl.DeleteConfirmationTitle, GlobalState.Product.DisplayName, this.DeviceName);

            // The count includes every entry in the list, while the list string below skips empty
            // names, so the two can differ.
            int activitiesCount = 0;
            List<string> finalActivityNameList = GetSelectedDeviceActivitiesList(SelectedDevice);
            if (finalActivityNameList != null)
                activitiesCount = finalActivityNameList.Count;
            
            this.ActivitiesListString = GetSelectedDeviceActivitiesListString(SelectedDevice);

            // Whether the device has activities comes from the joined string, not from the count;
            // a list made only of blank names counts as none.
            this.SelectedDeviceHasActivities = ActivitiesListString.Trim().Length > 0;

            // Automation devices get a fixed header and their group list. Every other device gets
            // the numbered text and an emptied group list, so a group list from an earlier
            // selection is not left behind.
            if (GlobalState.IsHomeAutomationDevice(SelectedDevice))
            {
                this.ActivityNumberString = DevicesControl.ActivitesHeader;
                this.GroupListString = GetHcGroupListString();
            }
            else
            {
                this.ActivityNumberString = GetActivityNumberString(activitiesCount);
                this.GroupListString = string.Empty;
            }

            // Uses the same three-way order as the confirmation title, and only the automation
            // text carries the product name.
            if (GlobalState.IsHomeAutomationDevice(SelectedDevice))
            {
                this.DeleteDeviceTitleText = string.Format(DevicesControl.DeleteHADeviceTitleText, (SelectedDevice != null && SelectedDevice.ProductName != null ? SelectedDevice.ProductName : string.Empty));
            }
            else if (IsMultiZoneDevice && !IsCurrentDeviceMainZone)
            {
                this.DeleteDeviceTitleText = DevicesControl.DeleteZoneTitleText;
            }
            else
            {
                this.DeleteDeviceTitleText = DevicesControl.DeleteDeviceTitleText;
            }

            // The busy indicator is closed either synchronously at 520 or later in the profile
            // callback, depending on the branch below.
            UIStateHelper.ShowBusy();

            // On the touch remote the warning waits for the user profile. The controller is
            // resolved and subscribed on every refresh, and the callback unsubscribes itself so
            // that each request is handled once.
            if (GlobalState.IsActiveRemoteHarmonyTouch())
            {
                this.profileController = (FavoriteProfileController)ServiceLocator.GetInstance().Get(typeof(FavoriteProfileController));
                profileController.OnUserProfileGetCompleted += profileController_OnUserProfileGetCompleted;
                this.profileController.GetUserProfile();
            }
            else
            {
                // The last assignment wins: first the base warning for the active remote model,
                // then the zone warnings, then the parent-group warning. Example: a main zone that
                // is also a parent device ends with the group warning.
                this.ActivityWarningString = GlobalState.IsActiveRemoteHarmony350() ? DevicesControl.Harmony350ActivitiesWarning : DevicesControl.ActivitiesWarning;

                if (IsMultiZoneDevice)
                {
                    if (IsCurrentDeviceMainZone)
                    {
                        this.ActivityWarningString = DevicesControl.DeleteMainZoneWarningMessage;
                    }
                    else
                    {
                        this.ActivityWarningString = DevicesControl.DeleteSubZoneWarningMessage;
                    }
                }

                if (IsParentDevice)
                {
                    string speakerName = GetSpeakerNameForDelete();
                    this.ActivityWarningString = String.Format(DevicesControl.SonosDeleteWarning, speakerName);
                }

                UIStateHelper.HideBusy();
            }
            // Raised last, because HasGroups reads the GroupListString set above.
            this.RaisePropertyChanged("HasGroups");
        }

        /// <summary>
        /// Runs when the asynchronous profile request finishes. If the profile controller's
        /// selected device has the same DeviceId as this one, the favorites warning is used.
        /// Otherwise the same warning order as the synchronous branch applies.
        /// </summary>
        void profileController_OnUserProfileGetCompleted(object sender, ProfileEventArgs e)
        {
            // Unsubscribes first, so a later refresh that subscribes again does not get two
            // handler calls.
            this.profileController.OnUserProfileGetCompleted -= profileController_OnUserProfileGetCompleted;
            if (this.profileController.m_SelectedDevice != null && SelectedDevice != null && SelectedDevice.DeviceId == this.profileController.m_SelectedDevice.DeviceId)
            {
                this.ActivityWarningString = DevicesControl.ActivitiesWarningWithFavoritesWarning;
            }
            else
            {
                this.ActivityWarningString = GlobalState.IsActiveRemoteHarmony350() ? DevicesControl.Harmony350ActivitiesWarning : DevicesControl.ActivitiesWarning;
                if (IsMultiZoneDevice)
                {
                    if (IsCurrentDeviceMainZone)
                    {
                        this.ActivityWarningString = DevicesControl.DeleteMainZoneWarningMessage;
                    }
                    else
                    {
                        this.ActivityWarningString = DevicesControl.DeleteSubZoneWarningMessage;
                    }
                }

                if (IsParentDevice)
                {
                    string speakerName = GetSpeakerNameForDelete();
                    this.ActivityWarningString = String.Format(DevicesControl.SonosDeleteWarning, speakerName);
                }
            }
            // Closes the busy indicator opened by the refresh on this branch.
            UIStateHelper.HideBusy();
        }

        /// <summary>
        /// Gives the speaker word for the group warning: the lowercased resource for the first
        /// kind, and the resource unchanged for the second. ControllableSpeaker only returns these
        /// two kinds, so one branch always applies.
        /// </summary>
        private string GetSpeakerNameForDelete()
        {
            string speakerName = String.Empty;
            if (ControllableSpeaker == ControllableSpeaker.Sonos)
            {
                speakerName = DevicesControl.Sonos.ToLower();
            }
            else if (ControllableSpeaker == ControllableSpeaker.HEOS)
            {
                speakerName = DevicesControl.HEOSProduct;
            }
            return speakerName;
        }

        /// <summary>
        /// This method handles delete both automation and remote devices
        /// </summary>
        public void HandleDeleteDeviceAndActivitiesClick()
        {
            // Marks the account as needing a sync before either deletion route starts.
            Account.SetAccountSyncRequired(true, true);

            bool deleteDevice = true;

            if (GlobalState.IsActiveRemoteHarmonyTouch())
            {
                // Compares the warning text by value. The favorites warning is set only by the
                // profile callback, and that callback runs only when profileController was
                // assigned, so the profile update runs only on that path.
                if (this.ActivityWarningString == DevicesControl.ActivitiesWarningWithFavoritesWarning)
                {
                    profileController.UpdateUserProfile();
                }
            }

            // Sends the device to the hub route when hub capability is supported and the device is
            // an open-auth or pairing device, or when the mesh-radio check IsZigBeeZWaveDevice
            // matches. Everything else takes the web route.
            if ((GlobalState.IsHCCapabilitySupported(SupportedCapability.IsHcDevice) && GlobalState.IsHCOpenAuthDevice(SelectedDevice))
                || (GlobalState.IsHCCapabilitySupported(SupportedCapability.IsHcDevice) && GlobalState.IsHCPairingDevice(SelectedDevice))
                || GlobalState.IsZigBeeZWaveDevice(SelectedDevice))
            {
                UIStateHelper.ShowBusy();
                deleteDevice = false;
                // Clearing the flag stops the web deletion; the hub route finishes in its own
                // callbacks.
                DeleteAutomationDeviceClick();
            }

            if (deleteDevice)
            {
                DeleteDeviceAndItsActivities(CurrentAccountId, this.SelectedDevice);
            }
           
        }

        /// <summary>
        /// This method handles delete automation config only 
        /// </summary>
        public void HandleAutomationConfigDelete()
        {
            // Reached directly from DeleteAutomationDeviceClick or after a successful hub info
            // call, and in both cases the hub is known to be reachable.
            UIStateHelper.ShowBusy();
            ClientSideLogger.Log(TargetOperation.DeleteAutomationGateway, UserEventType.Click, TargetType.HomeAutomation, SubType.ActivityOperations,
            new NameValuePair
            {
                Name = "comment",
                Value = "RemoveDevicePopupUserControlModel: InvokeAutomationConfigDelete()."
            });

            // Open-auth and pairing devices with a Udn remove the whole gateway and return.
            // Without a Udn they fall through to the mesh-radio check below.
            if (GlobalState.IsHCOpenAuthDevice(SelectedDevice) || GlobalState.IsHCPairingDevice(SelectedDevice))
            {
                if (SelectedDevice.Udn != null)
                {
                    //backup the activities in case for pairing to add back
                    GlobalState.SetValue<ObservableCollection<Activity>>("/martiniWeb/HAActivities", GlobalState.GetHCOnlyActivitesWithOnlyCurrentHCDevice(SelectedDevice));
                    // Subscribes before making the request so that the completion cannot be
                    // missed. The same handler serves both the gateway removal and the in-gateway
                    // removal.
                    this.HBusCommunicator.OnRemoveGatewayCompleted += new System.EventHandler<JsonPostResponseEventArgs<string>>(HBusCommunicator_OnRemoveGatewayCompleted);
                    //not in hub; in andromeda, but not EZ touch
                    this.HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.DoNotRestartAutomationRadios);
                    this.HBusCommunicator.RemoveAutomationGateway(SelectedDevice.Udn);
                    return;
                }
            }
            if (GlobalState.IsZigBeeZWaveDevice(SelectedDevice))
            {
                this.HBusCommunicator.OnRemoveGatewayCompleted += new System.EventHandler<JsonPostResponseEventArgs<string>>(HBusCommunicator_OnRemoveGatewayCompleted);
                //not in hub; in andromeda, but not EZ touch                                
                this.HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.DoNotRestartAutomationRadios);
                // Mesh-radio devices are removed from inside the gateway by Udn rather than
                // removing the gateway itself.
                this.HBusCommunicator.RemoveDeviceInGateway(SelectedDevice.Udn);
            }
        }

        private void HBusCommunicator_OnRemoveGatewayCompleted(object sender, JsonPostResponseEventArgs<string> e)
        {
            // Removing a new delegate instance still detaches the handler, because delegate
            // equality compares target and method.
            this.HBusCommunicator.OnRemoveGatewayCompleted -= new System.EventHandler<JsonPostResponseEventArgs<string>>(HBusCommunicator_OnRemoveGatewayCompleted);

            // Marshals the rest onto the UI dispatcher, since the handler touches bound state and
            // GlobalState collections.
            SmartDispatcher.BeginInvoke(() =>
            {
                // Only error code 200 counts as success. On success the busy indicator stays up,
                // because the config reload that follows closes it; on failure it is closed here.
                if (e != null && e.ErrorCode == 200)
                {
                    ClientSideLogger.Log(TargetOperation.DeleteAutomationGateway, UserEventType.Click, TargetType.HomeAutomation, SubType.ActivityOperations,
                    new NameValuePair
                    {
                        Name = "comment",
                        Value = "RemoveDevicePopupUserControlModel: Automation config device deleted successfully."
                    });

                    // Reports the deletion as a setup event, building the device info from an
                    // empty name, the device Udn and the operation text.
                    RestPlatformCommunicator.SubmitSetupEvent("automation gateway config", "config",
                    GlobalState.GetHomeControlDeviceInfo(String.Empty, SelectedDevice.Udn, "delete"));

                    this.HBusCommunicator.OnProxyResourceGetCompleted += new EventHandler<JsonPostResponseEventArgs<AutomationConfig>>(HBusCommunicator_OnProxyResourceGetCompleted);
                    //not in hub; in andromeda, but not EZ touch                    
                    this.HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.DoNotRestartAutomationRadios);
                    // Reloads the automation config so that the local cache matches the hub after
                    // the removal.
                    this.HBusCommunicator.GetAutomationConfig();
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.DeleteAutomationGateway, UserEventType.Click, TargetType.HomeAutomation, SubType.ActivityOperations,
                    new NameValuePair
                    {
                        Name = "comment",
                        Value = "RemoveDevicePopupUserControlModel: Issues in automation config deletion."
                    });

                    UIStateHelper.HideBusy();
                }
            });
        }

        void HBusCommunicator_OnProxyResourceGetCompleted(object sender, JsonPostResponseEventArgs<AutomationConfig> e)
        {
            this.HBusCommunicator.OnProxyResourceGetCompleted -= new EventHandler<JsonPostResponseEventArgs<AutomationConfig>>(HBusCommunicator_OnProxyResourceGetCompleted);

            SmartDispatcher.BeginInvoke(() =>
            {
                if (e != null && e.ErrorCode == 200)
                {
                    ClientSideLogger.Log(TargetOperation.DeleteAutomationGateway, UserEventType.Click, TargetType.HomeAutomation, SubType.ActivityOperations,
                    new NameValuePair
                    {
                        Name = "comment",
                        Value = "RemoveDevicePopupUserControlModel: Automation config updated successfully into cache."
                    });

                    // Clears the dashboard selection before the device leaves the collections, so
                    // nothing keeps pointing at the removed device.
                    GlobalState.SetValue<Device>("temp/DashboardSelectedDevice", null);
                    GlobalState.UpdateCurrentAutomationConfig(e.Data);
                    // Matches by Udn without regard to case, and only for devices that have a Udn.
                    // The device is removed from both GlobalState.Devices and
                    // HomeAutomationDevices when found there.
                    Device device = GlobalState.Devices.FirstOrDefault(dev => SelectedDevice != null && dev.Udn != null && dev.Udn.Equals(SelectedDevice.Udn, StringComparison.OrdinalIgnoreCase));
                    if (device != null)
                        GlobalState.Devices.Remove(device);

                    Device hcdevice = GlobalState.HomeAutomationDevices.FirstOrDefault(dev => SelectedDevice != null && dev.Udn != null && dev.Udn.Equals(SelectedDevice.Udn, StringComparison.OrdinalIgnoreCase));
                    if (hcdevice != null)
                        GlobalState.HomeAutomationDevices.Remove(hcdevice);

                    // Resets the flag that the no-active-unit path at 738 sets to true.
                    GlobalState.SetValue<bool>("/temp/IsNavigatedFromNestMessage", false);
                    // Passes true and false here, whereas the click handler at 575 passed true and
                    // true.
                    Account.SetAccountSyncRequired(true, false);

                    // Publish a event to reset the eZ setup tasks.
                    if (SelectedDevice != null && SelectedDevice.DeviceCapabilitiesWithPriority != null
                        && SelectedDevice.DeviceCapabilitiesWithPriority.Any(cap => cap.DeviceCapability == DeviceCapabilityType.ZWave))
                    {
                        // A device with the ZWave capability gets a popup request carrying the
                        // device. Every other device publishes a plain completion message.
                        Messenger.Publish<ZwaveDeletePopupRequest>(new ZwaveDeletePopupRequest { Device = SelectedDevice });
                    }
                    else
                    {
                        Messenger.Publish<DeleteDeviceCompleted>(new DeleteDeviceCompleted());
                    }

                    UIStateHelper.HideBusy();
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.DeleteAutomationGateway, UserEventType.Click, TargetType.HomeAutomation, SubType.ActivityOperations,
                    new NameValuePair
                    {
                        Name = "comment",
                        Value = "RemoveDevicePopupUserControlModel: Issues in automation config update into cache."
                    });

                    UIStateHelper.HideBusy();
                }
            });
        }

        /// <summary>
        /// Decides how to reach the hub. With no active unit, it shows the hub reset view or the
        /// connect view depending on the restart-radios capability. With an active unit, that
        /// capability deletes straight away, and otherwise hub info is checked first.
        /// </summary>
        private void DeleteAutomationDeviceClick()
        {
            ClientSideLogger.Log(TargetOperation.GetHubDefaultSsid, UserEventType.Click, TargetType.TimerFunctionality, SubType.Failure,
                    new NameValuePair { Name = "comment", Value = "RemoveDevicePopupUserControlModel: DeleteAutomationDeviceClick()" });
            if (RemoteCommunicator == null || RemoteCommunicator.ActiveUnit == null)
            {
                if (GlobalState.Product.HasCapability(SupportedCapability.DoNotRestartAutomationRadios))
                {
                    // Sets the flag that the config reload at 700 later resets.
                    GlobalState.SetValue<bool>("/temp/IsNavigatedFromNestMessage", true);
                    base.Navigate("hubResetView");
                }
                else
                {
                    UIStateHelper.ShowBusy();
                    NavigateToConnectRemoteAndHubInfoView();
                }
            }
            else
            {
                if (GlobalState.Product.HasCapability(SupportedCapability.DoNotRestartAutomationRadios))
                {
                    HandleAutomationConfigDelete();
                }
                else
                {
                    UIStateHelper.ShowBusy();
                    GetHubSysInfo();
                }
            }
        }

        // helper method for navigation
        private void NavigateToConnectRemoteAndHubInfoView()
        {
            // Dispatches to the UI thread, because it is also called from hub and deferred
            // callbacks.
            SmartDispatcher.BeginInvoke(() =>
            {
                ClientSideLogger.Log(TargetOperation.GetHubDefaultSsid, UserEventType.Click, TargetType.TimerFunctionality, SubType.Failure,
                new NameValuePair { Name = "comment", Value = "RemoveDevicePopupUserControlModel: NavigateToConnectRemoteAndHubInfoView()" });

                // Cancels whatever the remote is doing, sets the delete flow flag, calls
                // SetAccountSyncRequired with false and false, closes the busy indicator, then
                // navigates.
                RemoteCommunicator.CancelCurrentOperation();
                GlobalState.SetValue<bool>("martiniWeb/DeleteNestFlow", true);
                Account.SetAccountSyncRequired(false, false);
                UIStateHelper.HideBusy();
                base.Navigate("connectRemoteAndHubInfoView");
            });
        }

        // helper method for remote communication
        private void GetHubSysInfo()
        {
            // With no active unit there is nothing to query, so the user is sent to connect the
            // remote and hub.
            if (RemoteCommunicator.ActiveUnit == null)
            {
                NavigateToConnectRemoteAndHubInfoView();
            }
            else
            {
                // Calls right away only when the remote is idle and the view is still open.
                // Otherwise the same call is queued with DeferredExecutionManager, gated by
                // CanExecuteDeferredAction.
                if (RemoteCommunicator.ActiveUnit != null && !RemoteCommunicator.Operating && IsViewOpen)
                {
                    try
                    {
                        ClientSideLogger.Log(TargetOperation.DeleteAutomationGateway, UserEventType.Click, TargetType.HomeAutomation, SubType.ActivityOperations,
                        new NameValuePair { Name = "comment", Value = "RemoveDevicePopupUserControlModel: GetHubSysInfo" });
                        // The completion handler unsubscribes itself, so each request leaves no
                        // subscription behind.
                        HBusCommunicator.OnGetHubSysInfoCompleted += new EventHandler<JsonPostResponseEventArgs<JsonRemoteUnit>>(hBusCommunicator_OnGetHubSysInfoCompleted);
                        HBusCommunicator.GetHubSysInfo();
                    }
                    catch (Exception ex) // G1.1 stability fix
                    {
                        // Logs the exception message, the inner exception message when there is
                        // one, and the stack trace. This immediate branch does not hide the busy
                        // indicator, unlike the deferred branch at 825.
                        ClientSideLogger.Log(TargetOperation.DeleteAutomationGateway, UserEventType.Click, TargetType.HomeAutomation, SubType.Failure,
                        new NameValuePair { Name = "Comment", Value = "RemoveDevicePopupUserControlModel:GetHubSysInfo threw an exception" },
                        new NameValuePair { Name = "Exception", Value = ex.Message },
                        new NameValuePair { Name = "InnerException", Value = ex.InnerException != null ? ex.InnerException.Message : String.Empty },
                        new NameValuePair { Name = "StackTrace", Value = ex.StackTrace });
                    }
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.DeleteAutomationGateway, UserEventType.Click, TargetType.HomeAutomation, SubType.ActivityOperations,
                    new NameValuePair { Name = "comment", Value = "RemoveDevicePopupUserControlModel: GetHubSysInfo deferred execution" });

                    // The lambda repeats the immediate call. The predicate at 830 has to pass
                    // before it runs, and the trailing 2 is passed through to the manager as it
                    // stands.
                    DeferredExecutionManager.Execute(() =>
                    {
                        try
                        {
                            ClientSideLogger.Log(TargetOperation.DeleteAutomationGateway, UserEventType.Click, TargetType.HomeAutomation, SubType.ActivityOperations,
                            new NameValuePair { Name = "comment", Value = "RemoveDevicePopupUserControlModel: GetHubSysInfo" });
                            HBusCommunicator.OnGetHubSysInfoCompleted += new EventHandler<JsonPostResponseEventArgs<JsonRemoteUnit>>(hBusCommunicator_OnGetHubSysInfoCompleted);
                            HBusCommunicator.GetHubSysInfo();
                        }
                        catch (Exception ex) // G1.1 stability fix
                        {
                            ClientSideLogger.Log(TargetOperation.DeleteAutomationGateway, UserEventType.Click, TargetType.HomeAutomation, SubType.Failure,
                            new NameValuePair { Name = "Comment", Value = "RemoveDevicePopupUserControlModel:GetHubSysInfo threw an exception" },
                            new NameValuePair { Name = "Exception", Value = ex.Message },
                            new NameValuePair { Name = "InnerException", Value = ex.InnerException != null ? ex.InnerException.Message : String.Empty },
                            new NameValuePair { Name = "StackTrace", Value = ex.StackTrace });
                            UIStateHelper.HideBusy();
                        }
                    }, 
                    () =>
                    {
                        return CanExecuteDeferredAction();
                    }, 2);
                }
            }
        }

        /// <summary>
        /// A success status clears busy and moves on to the config deletion, which shows busy
        /// again. Any other status sends the user to the connect view. No null check is made on
        /// args here, unlike the gateway handlers.
        /// </summary>
        private void hBusCommunicator_OnGetHubSysInfoCompleted(object sender, JsonPostResponseEventArgs<JsonRemoteUnit> args)
        {
            HBusCommunicator.OnGetHubSysInfoCompleted -= new EventHandler<JsonPostResponseEventArgs<JsonRemoteUnit>>(hBusCommunicator_OnGetHubSysInfoCompleted);
            if (args.ErrorCode == 200)
            {
                ClientSideLogger.Log(TargetOperation.DeleteAutomationGateway, UserEventType.Click, TargetType.HomeAutomation, SubType.ActivityOperations,
                    new NameValuePair { Name = "comment", Value = "RemoveDevicePopupUserControlModel: OnGetHubSysInfoCompleted" });

                UIStateHelper.HideBusy();
                HandleAutomationConfigDelete();
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.DeleteAutomationGateway, UserEventType.Click, TargetType.HomeAutomation, SubType.ActivityOperations,
                    new NameValuePair { Name = "comment", Value = "RemoveDevicePopupUserControlModel: Couldn't retrieve HubSysInfo" });
                NavigateToConnectRemoteAndHubInfoView();
            }
        }

        /// <summary>
        /// Allows the deferred call only when the remote is neither operating nor has live
        /// subscribers.
        /// </summary>
        private bool CanExecuteDeferredAction()
        {
            return !(RemoteCommunicator.Operating || RemoteCommunicator.HasLiveSubscribers());
        }
        // END OF helper method for remote communication

        private void DeleteDeviceAndItsActivities(AccountId accountId, Device device)
        {
            // The busy indicator stays up until UpdateView or an error path closes it.
            UIStateHelper.ShowBusy();

            // Travels inside every HarmonyWebUserState next to the argument array. The callbacks
            // shown here call UpdateView directly.
            Action<Device, ObservableCollection<DeviceId>> UpdateAction = UpdateView;

            ObservableCollection<DeviceId> devicestoBeDeleted = new ObservableCollection<DeviceId>();//device id deleting

            // A parent device takes the ids of every account speaker of its kind. Any other device
            // takes its own id plus those of devices whose ParentDeviceId equals it, one level
            // deep. Example: main zone 10 with zones 11 and 12 gives 10, 11 and 12.
            if (this.IsParentDevice)
            {
                var allDevices = GlobalState.Account.Devices;                
                List<Device> devices = new List<Device>();
                switch (this.ControllableSpeaker)
                {
                    case ControllableSpeaker.Sonos:
                        devices = allDevices.Where(d => GlobalState.IsSonosDevice(d)).ToList();
                        break;
                    case ControllableSpeaker.HEOS:
                        devices = allDevices.Where(d => GlobalState.IsHEOSDevice(d)).ToList();
                        break;
                }
                foreach(Device d in devices)
                {
                    devicestoBeDeleted.Add(d.Id);
                }
            }
            else
            {
                devicestoBeDeleted.Add(new DeviceId { Value = device.DeviceId });
                foreach (Device dev in GlobalState.Devices.Where(dev => (dev.ParentDeviceId != null && dev.ParentDeviceId == device.DeviceId)))
                {
                    devicestoBeDeleted.Add(dev.Id);
                }
            }

            // Chooses the flow. When the product has web activities without OneWorld activities,
            // activities are deleted first if any exist, and then the devices. Otherwise devices
            // are deleted first and activities are cleaned up afterwards, except for the
            // text-control path below.
            if (GlobalState.Product.HasCapability(SupportedCapability.WebActivities) && !GlobalState.Product.HasCapability(SupportedCapability.OneWorldActivities))
            {
                // Collects activity ids only for the device passed in, not for the extra zone or
                // group ids.
                ObservableCollection<ActivityId> activityIdList = GetAllActivitiesWithParticipatingDeviceId(device);

                if ((activityIdList != null) && (activityIdList.Count > 0))
                {
                    // The state array order is account id, device, then id list. Every callback
                    // reads it by position, so this order must stay the same across all the calls.
                    WebDeletionManager.DeleteActivitiesAsync(accountId, activityIdList, ActivityDeletedProceedToDeleteDevice,
                    new HarmonyWebUserState(new object[] { accountId, device, devicestoBeDeleted }, UpdateAction));
                }
                else
                {
                    WebDeletionManager.DeleteDevicesAsync(accountId, devicestoBeDeleted, DeviceDeleteCompleted, 
                    new HarmonyWebUserState(new object[] { accountId, device, devicestoBeDeleted }, UpdateAction));
                }
            }
            else
            {
                if (GlobalState.IsActiveRemoteHarmony800())
                {
                    // When the 800-remote check holds and the device is the default control type,
                    // the text control is removed first. Device deletion then continues through
                    // UpdateMyDataCompleted and GetUpdateActivities_Completed.
                    if (device.AdditionalControlType.Equals(ControlType.Default))
                    {
                        //remove all text control in account if the deleted device is default device(usually parent-most)
                        this.WebUserAccountDirector.OnTextingDeviceChangedAsync(accountId, new ObservableCollection<TransportTypeOperation>()
                            {
                                new TransportTypeOperation() { AccountId = accountId, DeviceId = device.Id, AdditionalControlType = ControlType.TextControl }
                            }, UpdateMyDataCompleted, null);
                        return;
                    }
                }

                this.WebDeletionManager.DeleteDevicesAsync(accountId, devicestoBeDeleted, DeviceDeletedProceedToDeleteActivity, 
                new HarmonyWebUserState(new object[] { accountId, device, devicestoBeDeleted }, UpdateAction));
            }
        }

        /// <summary>
        /// Success sends a group-delete analytics event with the manufacturer for parent devices
        /// and then updates the local account. Failure goes to ThrowAndLogError, which always
        /// throws.
        /// </summary>
        protected void DeviceDeleteCompleted(ResponseData responseData)
        {
            if (!responseData.Cancelled && responseData.Error == null)
            {
                if (this.IsParentDevice)
                {
                    Newtonsoft.Json.Linq.JObject analyticsData = new Newtonsoft.Json.Linq.JObject();
                    analyticsData.Add("Manufacturer", this.SelectedDevice.Manufacturer);
                    RestPlatformCommunicator.SubmitSetupEvent("groupDelete", "device", analyticsData);
                }

                UpdateMyAccount(responseData);
            }
            else
            {
                ThrowAndLogError(TargetOperation.DeleteDevices, TargetType.Device, responseData, "An error occured while deleting the device");
            }
        }


        /// <summary>
        /// Unpacks the state array and removes every deleted id from the account through
        /// UpdateView. It then reloads activities, because the server deleted some of them first.
        /// </summary>
        protected void UpdateMyAccount(ResponseData responseData)
        {
            // Update the GlobalState.Devices property
            HarmonyWebUserState userState = responseData.UserState as HarmonyWebUserState;
            // The cast assumes the user state is a HarmonyWebUserState wrapping the three-item
            // array built in DeleteDeviceAndItsActivities.
            object[] arguments = userState.UserState as object[];

            AccountId accountId = arguments[0] as AccountId;
            Device device = arguments[1] as Device;

            ObservableCollection<DeviceId> deletedDevicesList = arguments[2] as ObservableCollection<DeviceId>;

            UpdateView(device, deletedDevicesList);

            ReloadActivities();
        }

        protected void ReloadActivities()
        {
            // Resolved from the service locator on each call, not injected.
            var activityStore = ServiceLocator.GetInstance().Get<ActivityStore>();

            // asynchronous charm: this returns the new List<Activity> + updates 'Activities' in cache
            activityStore.GetActivities(this.GetMyActivities_Completed, null);
        }

        /// <summary>
        /// On success, the shared collection is created if needed and then emptied and refilled in
        /// place rather than replaced, so existing bindings keep watching the same instance.
        /// </summary>
        private void GetMyActivities_Completed(ObservableCollection<Activity> activities, ResponseData responseData)
        {

            if (!responseData.Cancelled && responseData.Error == null)
            {
                if (GlobalState.Account.Activities == null)
                    GlobalState.Account.Activities = new ObservableCollection<Activity>();

                GlobalState.Account.Activities.Clear();
                activities.ToList().ForEach(a =>
                {
                    GlobalState.Account.Activities.Add(a);
                });
                // Closes the busy indicator for the reload step; UpdateView already closed it once
                // before the reload started.
                UIStateHelper.HideBusy();
            }
            else
            {
                ThrowAndLogError(TargetOperation.GetActivities, TargetType.Activity, responseData, "An error occurred while fetching the activities list");
            }
        }

        /// <summary>
        /// Runs after the server removed the related activities, and forwards the same user state
        /// object to the device deletion.
        /// </summary>
        protected void ActivityDeletedProceedToDeleteDevice(ResponseData responseData)
        {
            if (!responseData.Cancelled && responseData.Error == null)
            {
                HarmonyWebUserState userState = responseData.UserState as HarmonyWebUserState;
                object[] arguments = userState.UserState as object[];

                AccountId accountId = arguments[0] as AccountId;
                Device device = arguments[1] as Device;

                // The full devicestoBeDeleted list at index 2 of the passed userState goes into
                // this request, the same devices UpdateMyAccount then removes from the local
                // account.
                ObservableCollection<DeviceId> deletedDevicesList = arguments[2] as ObservableCollection<DeviceId>;

                WebDeletionManager.DeleteDevicesAsync(accountId, deletedDevicesList, DeviceDeleteCompleted, userState);                
            }
            else
            {
                // Cancellation and errors both end in ThrowAndLogError, which throws.
                ThrowAndLogError(TargetOperation.DeleteActivity, TargetType.Device, responseData, "An error occured while deleting the activity associated with the deleted device");
            }
        }

        /// <summary>
        /// Closes busy, logs the error text, the step description and the cancelled flag, then
        /// always throws: the original error if there is one, otherwise a generic exception.
        /// Callers rely on it never returning.
        /// </summary>
        private void ThrowAndLogError(TargetOperation targetOperation, TargetType targetType, ResponseData responseData, string message)
        {
            UIStateHelper.HideBusy();
            ClientSideLogger.Log(targetOperation, UserEventType.Click, targetType, SubType.Failure,
                new NameValuePair
                {
                    Name = "Error",
                    Value = responseData.Error != null ? responseData.Error.ToString() : String.Empty
                },
                new NameValuePair
                {
                    Name = "OccuredDuring",
                    Value = message
                },
                new NameValuePair
                {
                    Name = "IsResponseDataCancelled",
                    Value = responseData.Cancelled.ToString()
                });

            if (responseData.Error != null)
            {
                throw responseData.Error;
            }
            else
            {
                throw new Exception("Operation cancelled");
            }
        }

        /// <summary>
        /// Walks every account activity and its participating ids. An id listed twice in one
        /// activity adds that activity twice. Both sides are long, so Object.Equals compares
        /// values.
        /// </summary>
        private ObservableCollection<ActivityId> GetAllActivitiesWithParticipatingDeviceId(Device deletedDevice)
        {
            ObservableCollection<ActivityId> activityListId = new ObservableCollection<ActivityId>();
            foreach (var activity in GlobalState.Account.Activities)
            {
                foreach (long devId in activity.ParticipatingDeviceIds)
                {
                    if (Object.Equals(devId, deletedDevice.DeviceId))
                    {
                        activityListId.Add(activity.Id);
                    }
                }
            }

            return activityListId;
        }

        /// <summary>
        /// After the text-control change succeeds, activities are reloaded before the device
        /// deletion continues. Failure is logged, busy is closed and an exception is thrown.
        /// </summary>
        protected void UpdateMyDataCompleted(Dictionary<Guid, AbstractId> results, ResponseData responseData)
        {
            if (responseData.Error == null && !responseData.Cancelled)
            {
                var activityStore = ServiceLocator.GetInstance().Get<ActivityStore>();
                activityStore.GetActivities(this.GetUpdateActivities_Completed, null);
                return;
            }

            UIStateHelper.HideBusy();
            ClientSideLogger.Log(TargetOperation.DeleteTextControl, UserEventType.Click, TargetType.Device, SubType.Failure,
                new NameValuePair
                {
                    Name = "Error",
                    Value = responseData.Error != null ? responseData.Error.ToString() : String.Empty
                },
                new NameValuePair
                {
                    Name = "OccuredDuring",
                    Value = "Occured during deleting the device, its activities are not delted."
                },
                new NameValuePair
                {
                    Name = "IsResponseDataCancelled",
                    Value = responseData.Cancelled.ToString()
                });
            if (responseData.Error != null)
            {
                throw responseData.Error;
            }
            else
            {
                throw new Exception("Device deletion failed; call cancelled");
            }
        }

        /// <summary>
        /// On success this sends the same group analytics as DeviceDeleteCompleted, removes the
        /// deleted ids locally, and shows busy again for the activity step. Products that need
        /// fresh activities reload them first; the rest go straight to
        /// DeleteActivitesForThisDevice.
        /// </summary>
        protected void DeviceDeletedProceedToDeleteActivity(ResponseData responseData)
        {
            // Update the GlobalState.Devices property
            if (!responseData.Cancelled && responseData.Error == null)
            {
                if (this.IsParentDevice)
                {
                    Newtonsoft.Json.Linq.JObject analyticsData = new Newtonsoft.Json.Linq.JObject();
                    analyticsData.Add("Manufacturer", this.SelectedDevice.Manufacturer);
                    RestPlatformCommunicator.SubmitSetupEvent("groupDelete", "device", analyticsData);
                }

                var userState = responseData.UserState as HarmonyWebUserState;
                var arguments = userState.UserState as object[];
                var accountId = arguments[0] as AccountId;
                var device = arguments[1] as Device;
                var deviceIds = arguments[2] as ObservableCollection<DeviceId>;

                // Removes every id in the list from the account and raises OnDeviceRemoved before
                // any activity cleanup.
                UpdateView(device, deviceIds);

                UIStateHelper.ShowBusy();
                // Updated the activities in cache only in case of Express create device
                if (GlobalState.IsActiveRemoteRevue() || GlobalState.Product.HasCapability(SupportedCapability.OneWorldActivities))
                {
                    var activityStore = ServiceLocator.GetInstance().Get<ActivityStore>();

                    // asynchronous charm: this returns the new List<Activity> + updates 'Activities' in cache
                    activityStore.GetActivities(this.GetActivities_Completed, userState);
                }
                else
                {
                    DeleteActivitesForThisDevice(userState);
                }
            }
            else
            {
                // Logs the failure with its error, step and cancelled flag, closes busy, then
                // throws.
                ClientSideLogger.Log(TargetOperation.DeleteActivity, UserEventType.Click, TargetType.Activity, SubType.Failure,
                    new NameValuePair
                    {
                        Name = "Error",
                        Value = responseData.Error != null ? responseData.Error.ToString() : String.Empty
                    },
                    new NameValuePair
                    {
                        Name = "OccuredDuring",
                        Value = "Occured during deleting the device, its activities are not delted."
                    },
                    new NameValuePair
                    {
                        Name = "IsResponseDataCancelled",
                        Value = responseData.Cancelled.ToString()
                    });
                UIStateHelper.HideBusy();
                if (responseData.Error != null)
                {
                    throw responseData.Error;
                }
                else
                {
                    throw new Exception("Device deletion failed; call cancelled");
                }
            }
        }

        /// <summary>
        /// On an error or cancellation, ThrowAndLogError hides the busy indicator and throws.
        /// Otherwise the returned activities are applied directly.
        /// </summary>
        private void GetActivities_Completed(ObservableCollection<Activity> activities, ResponseData responseData)
        {
            // ThrowAndLogError throws, so the lines below run only when the fetch succeeded.
            if (responseData.Cancelled || responseData.Error != null)
            {
                ThrowAndLogError(TargetOperation.GetActivities, TargetType.Activity, responseData, "An error occurred while fetching the activities list");
            }
            if (GlobalState.Account.Activities == null)
                GlobalState.Account.Activities = new ObservableCollection<Activity>();

            // Replaces the cached activities in place, so the cleanup that follows works on the
            // list just fetched.
            GlobalState.Account.Activities.Clear();

            activities.ToList().ForEach(a => { GlobalState.Account.Activities.Add(a); });

            // Delete the activities that have the GlobalState.Device3tobeDeleted
            var userState = responseData.UserState as HarmonyWebUserState;
            // Finishes in DeleteActivitesForThisDevice, which ends in UpdateView or in
            // UpdateViewAndAccount.
            DeleteActivitesForThisDevice(userState);
        }

        /// <summary>
        /// Continues the text-control path once activities are fresh.
        /// </summary>
        private void GetUpdateActivities_Completed(ObservableCollection<Activity> activities, ResponseData responseData)
        {
            if (responseData.Cancelled || responseData.Error != null)
            {
                ThrowAndLogError(TargetOperation.GetActivities, TargetType.Activity, responseData, "An error occurred while fetching the activities list");
            }
            if (GlobalState.Account.Activities == null)
                GlobalState.Account.Activities = new ObservableCollection<Activity>();

            GlobalState.Account.Activities.Clear();
            activities.ToList().ForEach(a => { GlobalState.Account.Activities.Add(a); });

            Action<Device, ObservableCollection<DeviceId>> UpdateAction = UpdateView;

            ObservableCollection<DeviceId> deletedDevicesList = new ObservableCollection<DeviceId>();

            // Only the selected device id goes in here, with no child zones. The call then goes
            // through the same DeviceDeletedProceedToDeleteActivity tail as the main web path.
            deletedDevicesList.Add(new DeviceId { Value = SelectedDevice.DeviceId });

            WebDeletionManager.DeleteDevicesAsync(CurrentAccountId, deletedDevicesList, DeviceDeletedProceedToDeleteActivity, 
                new HarmonyWebUserState(new object[] { CurrentAccountId, SelectedDevice, deletedDevicesList }, UpdateAction));
        }

        /// <summary>
        /// Deletes the device's InputFeature as a user feature and continues in
        /// DeleteActivitiesOfDeletedDevice with the same state object.
        /// </summary>
        protected void RemoveDeletedDevicesUserInputs(HarmonyWebUserState harmonyWebUserState)
        {
            var arguments = harmonyWebUserState.UserState as object[];
            var accountId = arguments[0] as AccountId;
            var device = arguments[1] as Device;

            var inputList = new ObservableCollection<DeviceFeature>();

            inputList.Add(device.InputFeature);
            
            WebUserFeatureManager.DeleteUserFeaturesAsync(inputList, DeleteActivitiesOfDeletedDevice, harmonyWebUserState);
        }

        /// <summary>
        /// Success goes to the activity cleanup. Failure logs, still removes the device locally
        /// through UpdateView, and then throws.
        /// </summary>
        protected void DeleteActivitiesOfDeletedDevice(ResponseData responseData)
        {
            var userState = responseData.UserState as HarmonyWebUserState;
            var arguments = userState.UserState as object[];

            var accountId = arguments[0] as AccountId;
            var device = arguments[1] as Device;

            if (!responseData.Cancelled && responseData.Error == null)
            {
                DeleteActivitesForThisDevice(userState);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.DeleteActivity, UserEventType.Click, TargetType.Activity, SubType.Failure,
                    new NameValuePair
                    {
                        Name = "Error",
                        Value = responseData.Error != null ? responseData.Error.ToString() : String.Empty
                    },
                    new NameValuePair
                    {
                        Name = "OccuredDuring",
                        Value = "Occured during deleting the device, its activities are not delted."
                    },
                    new NameValuePair
                    {
                        Name = "IsResponseDataCancelled",
                        Value = responseData.Cancelled.ToString()
                    });
                UpdateView(device, null);
                if (responseData.Error != null)
                {
                    throw responseData.Error;
                }
                else
                {
                    throw new Exception("Device deletion failed; call cancelled");
                }
            }
        }

        private void DeleteActivitesForThisDevice(HarmonyWebUserState harmonyWebUserState)
        {
            var arguments = harmonyWebUserState.UserState as object[];

            var accountId = arguments[0] as AccountId;
            var device = arguments[1] as Device;
            // With no account id or device, there is nothing to clean up, so only UpdateView runs.
            if ((accountId == null) || (device == null))
            {
                UpdateView(device, null);
                return;
            }

            // G1 RELEVANT FOR BOTH HOTFIX + G1
            if ((GlobalState.Product == null) || !GlobalState.Product.HasCapability(SupportedCapability.OneWorldActivities))
            {
                UpdateView(device, null);
                return;
            }

            var activityList = new ObservableCollection<ActivityId>();

            foreach (var activity in GlobalState.Account.Activities)
            {
                foreach (long devId in activity.ParticipatingDeviceIds)
                {
                    // Collects activities where the device takes part in at least one role other
                    // than pass-through. The same activity can be added more than once when its id
                    // list repeats the device.
                    if (Object.Equals(devId, device.DeviceId) && !IsDeviceParticipatingOnlyInPassThroughRole(activity, devId))
                    {
                        activityList.Add(activity.Id);
                    }
                }
            }

            if (activityList.Count == 0)
            {
                // With no affected activity, only UpdateView runs. If the device was already
                // removed, FirstOrDefault yields null and Remove(null) simply returns false.
                UpdateView(device, null);
            }
            else
            {
                // Writes the activity list into slot 0 of the shared state array, replacing the
                // account id in that same array object.
                arguments[0] = activityList;
                UpdateViewAndAccount(device, activityList);
            }
        }

        // If the activity has only passThrough role is missing for the particular device
        // then its not chosen to delete 
        private bool IsDeviceParticipatingOnlyInPassThroughRole(Activity activeActivity, long deviceID)
        {
            bool attached = false;

            if (activeActivity.Roles.Where(role => ((long)role.DeviceId.Value).Equals(deviceID) && (role.GetRoleType() != ActivityRole.PassThrough)).Count() > 0)
            {
                return false;
            }

            if (activeActivity.Roles.Where(rol => rol.GetRoleType().Equals(ActivityRole.PassThrough) && ((long)rol.DeviceId.Value) == deviceID).FirstOrDefault() != null)
            {
                attached = true;
            }

            return attached;
        }

        /// <summary>
        /// Works on every account activity whose id is in the list. It strips actions that target
        /// the device, disables the activity when a role is bound to the device, and zeroes those
        /// roles. An activity is removed once all of its roles are zeroed.
        /// </summary>
        private void UpdateViewAndAccount(Device deletedDevice, ObservableCollection<ActivityId> activityList)
        {
            // Calls UpdateView with no id list, so only the single device is removed by its
            // DeviceId.
            UpdateView(deletedDevice);
            // Iterates over an array copy, because activities may be removed from the collection
            // during the loop, and removing from a collection while iterating over it directly
            // would fail.
            var activitiestoCheck = new Activity[GlobalState.Account.Activities.Count];
            GlobalState.Account.Activities.CopyTo(activitiestoCheck, 0);

            bool isTheActivityStateToggled = false; 

            foreach (var activityInAccount in activitiestoCheck)
            {
                foreach (var activityInList in activityList)
                {
                    if (object.Equals(activityInAccount.Id.Value, activityInList.Value))
                    {
                        // Update Activity action for deleted device
                        UpdateActivityActions(activityInAccount, deletedDevice.Id);

                        // Identify the pass Through roles for Devices that are
                        // about to be deleted
                        // Despite its name, this selects every role bound to the deleted device,
                        // whatever its role type.
                        var passThruRoles = activityInAccount.Roles.Where(role => ((DeviceId)role.DeviceId).Equals(deletedDevice.Id)).ToList();
                        passThruRoles.TrimExcess();

                        // In case of  pass through role activity state is set as disabled
                        // instead of deleting the activity 
                        if (passThruRoles.Count > 0)
                        {
                            // The activity is kept but disabled whenever any role was bound to the
                            // deleted device, and the flag makes sure a state change is published
                            // once after the loop.
                            activityInAccount.State = ActivityState.Disabled;
                            isTheActivityStateToggled = true;
                        }


                        // Updated activity roles list 
                        var newRoleList = activityInAccount.Roles.Where(rl => rl != null).ToList();
                        // Drops null roles into a new collection. The role objects are shared with
                        // passThruRoles, so zeroing them below still changes this activity.
                        activityInAccount.Roles = new ObservableCollection<AbstractActivityRole>(newRoleList);
                        
                        // When pass-through activities for the device are deleted, TurnTVOn and onOffFlag for application activity is set false.
                        if (activityInAccount.Roles.Where(rol => rol.GetRoleType().Equals(ActivityRole.ChangeChannel) && (long)((DeviceId)rol.DeviceId).Value == deletedDevice.DeviceId).FirstOrDefault() != null)
                        {
                            // Turns off the tuning default when the device held the ChangeChannel
                            // role.
                            activityInAccount.IsTuningDefault = false;
                        }


                        foreach (var item in passThruRoles)
                        {
                            item.DeviceId = new DeviceId() { Value = 0L };
                        }
                        
                        // Removes the activity once every role has device id 0, and also when it
                        // has no roles, since All over an empty list is true. Example: roles
                        // Display and Volume both on device 7 are zeroed, so the activity is
                        // removed; a further role on device 3 would keep it, disabled.
                        if (activityInAccount.Roles.All(r => r.DeviceId != null && ((long)r.DeviceId.Value) == 0))
                        {
                            GlobalState.Account.Activities.Remove(activityInAccount);
                        }
                        // Stops after the first match, so a repeated activity id in the list is
                        // handled only once.
                        break;
                    }
                }
            }

            // If one of the activities in the account was disabled (as above) publish it to MC 
            if (isTheActivityStateToggled)
            {
                // One message covers all activities disabled in this pass.
                Messenger.Publish<ActivityStateChangedRequest>(new ActivityStateChangedRequest { });
            }

        }

        // MC DEVICE DELETION
        // Device deletion in updating the activity in Account
        private void UpdateActivityActions(Activity activity, DeviceId deletedDeviceId)
        {
            // Rebuilds EnterActions and then LeaveActions, dropping command and channel actions
            // whose DeviceId equals the deleted one. Every other action type is kept, and a null
            // list is left unchanged.
            if (activity.EnterActions != null)
            {
                var newEnterActions = new ObservableCollection<AbstractActivityAction>();
                
                foreach(var receivedAction in activity.EnterActions)
                {
                    if (receivedAction is CommandActivityAction)
                    {
                        // Compares the two DeviceId objects with Equals.
                        if (!(((CommandActivityAction)receivedAction).DeviceId).Equals(deletedDeviceId))
                        {
                            newEnterActions.Add(receivedAction);
                        }
                    }
                    else if (receivedAction is ChannelActivityAction)
                    {
                        if (!(((ChannelActivityAction)receivedAction).DeviceId).Equals(deletedDeviceId))
                        {
                            newEnterActions.Add(receivedAction);
                        }
                    }
                    else
                    {
                        newEnterActions.Add(receivedAction);
                    }
                }

                activity.EnterActions = newEnterActions;
            }

            if (activity.LeaveActions != null)
            {
                var newLeaveActions = new ObservableCollection<AbstractActivityAction>();

                foreach (var receivedAction in activity.LeaveActions)
                {
                    if (receivedAction is CommandActivityAction)
                    {
                        if (!(((CommandActivityAction)receivedAction).DeviceId).Equals(deletedDeviceId))
                        {
                            newLeaveActions.Add(receivedAction);
                        }
                    }
                    else if (receivedAction is ChannelActivityAction)
                    {
                        if (!(((ChannelActivityAction)receivedAction).DeviceId).Equals(deletedDeviceId))
                        {
                            newLeaveActions.Add(receivedAction);
                        }
                    }
                    else
                    {
                        newLeaveActions.Add(receivedAction);
                    }
                }

                activity.LeaveActions = newLeaveActions;
            }
        }

        /// <summary>
        /// Closes busy first. With no id list it removes the single device; otherwise it removes
        /// each listed id from the account, and ids not found give Remove(null), which returns
        /// false. It raises OnDeviceRemoved only for a non-null device, and it always re-enables
        /// the sync button.
        /// </summary>
        private void UpdateView(Device deletedDevice, ObservableCollection<DeviceId> deletedDevices = null)
        {
            UIStateHelper.HideBusy();

            if (deletedDevice != null)
            {
                if(deletedDevices == null)
                    GlobalState.Account.Devices.Remove(GlobalState.Account.Devices.FirstOrDefault(d => d.DeviceId == deletedDevice.DeviceId));
                else
                {
                    foreach (DeviceId devId in deletedDevices)
                    {
                        GlobalState.Account.Devices.Remove(GlobalState.Account.Devices.FirstOrDefault(d => d.DeviceId == (long)devId.Value));
                    }
                }
                             
                if (OnDeviceRemoved != null)
                    OnDeviceRemoved(this, null);
            }

            Messenger.Publish<ChangeSyncButtonStateRequest>(new ChangeSyncButtonStateRequest { IsEnabled = true });
        }

        #endregion
    }
}
