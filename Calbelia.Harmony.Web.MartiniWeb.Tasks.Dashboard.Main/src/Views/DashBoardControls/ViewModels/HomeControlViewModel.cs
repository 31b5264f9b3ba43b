/*
 * Backs the dashboard home panel: it reads the account, product and active remote from GlobalState
 * and turns them into bindable titles, margins, captions, counts, flags and video links, and each
 * property setter raises a change notification. StateListChanged does the full refresh, starting
 * with ReloadDevicesList so that AccountDevices and AccountActivities are filled before the
 * counting, caption and video-link steps that read them. Messenger subscriptions made in the
 * constructor rerun parts of that refresh when the device or activity collections change. Click
 * handlers publish navigation or tab-switch messages, and a retirement alert's close handler
 * submits a setup event through the injected RestPlatformCommunicator.
 */
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;
using Newtonsoft.Json.Linq;
using Ninject.Core;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels
{
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
    using Device = Calbelia.Harmony.Web.Data.Web.Device;

    public class HomeControlViewModel : ViewModel
    {
        /// <summary>
        /// Upper bound on the number of entries in GlobalState.Accounts. When the count reaches it,
        /// ConnectNewRemoteButton_Click raises OnRemoteLimitReached instead of starting setup; for
        /// example, six accounts already stops the flow.
        /// </summary>
        private const int MaximumAllowedRemotesCount = 6;

        public string m_LeftMargin;
        public string m_ManageActivitiesLinkText;
        public string m_RemoteImageMargin;
        public string m_NoActivitiesTextDescription;
        public bool m_IsUserManualRequired;
        
        private bool m_ShowSHA1RetiredAlertPopUp;
        private string m_OliveEOLLinkWontWork;
        private string m_OliveEOLFooter;
        private string m_HomeTitle;
        private string m_DeviceDescriptionText;
        private string m_ManageDeviceTitleText;
        private string m_ManageActivitiesDescriptionText;
        private string m_ActivitiesCaption;
        private bool m_ShowNoActivitiesText;
        private bool m_ShowActivitiesText;
       
        public string LeftMargin
        {
            get { return m_LeftMargin; }
            set
            {
                m_LeftMargin = value;
                RaisePropertyChanged("LeftMargin");
            }
        }

        public string ManageActivitiesLinkText
        {
            get { return m_ManageActivitiesLinkText; }
            set
            {
                m_ManageActivitiesLinkText = value;
                RaisePropertyChanged("ManageActivitiesLinkText");
            }
        }

        public string RemoteImageMargin
        {
            get { return m_RemoteImageMargin; }
            set
            {
                m_RemoteImageMargin = value;
                RaisePropertyChanged("RemoteImageMargin");
            }
        }

        public string NoActivitiesTextDescription
        {
            get { return m_NoActivitiesTextDescription; }
            set
            {
                m_NoActivitiesTextDescription = value;
                RaisePropertyChanged("NoActivitiesTextDescription");
            }
        }

        public bool IsUserManualRequired
        {
            get { return m_IsUserManualRequired; }
            set
            {
                m_IsUserManualRequired = value;
                RaisePropertyChanged("IsUserManualRequired");
            }
        }

        public bool ShowSHA1RetiredAlertPopUp
        {
            get { return m_ShowSHA1RetiredAlertPopUp; }
            set
            {
                m_ShowSHA1RetiredAlertPopUp = value;
                RaisePropertyChanged("ShowSHA1RetiredAlertPopUp");
            }
        }

        public string OliveEOLLinkWontWork
        {
            get { return m_OliveEOLLinkWontWork; }
            set
            {
                m_OliveEOLLinkWontWork = value;
                RaisePropertyChanged("OliveEOLLinkWontWork");
            }
        }

        public string OliveEOLFooter
        {
            get { return m_OliveEOLFooter; }
            set
            {
                m_OliveEOLFooter = value;
                RaisePropertyChanged("OliveEOLFooter");
            }
        }

        /// <summary>
        /// Filled by ShowOliveRetiredPopUp. HandleSHA1Retired_AlertCloseClick reads it again when
        /// logging, so both see the same warranty answer.
        /// </summary>
        public bool IsProductUnderWarranty { get; set; }

        /// <summary>
        /// Filled by Ninject property injection; HandleSHA1Retired_AlertCloseClick uses it to
        /// submit the alert-closed event.
        /// </summary>
        [Inject]
        public IRestPlatformCommunicator RestPlatformCommunicator { get; set; }

        /// <summary>
        /// Gets a value indicating if the features related to buttons will be accessible, this depends on the type of account (HC, H550) 
        /// So this will be true only if the remote has IR button capability.
        /// Based on this flag the following will be displayed:
        /// Welcome screen if Im a Provider card.
        /// Dasboard page Buttons tab link
        /// Dasboard page Buttons coachmark
        /// </summary>
        public bool hasButtonCapability
        {
            get
            {
                // True when the product supports either automatic button sequencing or a
                // replacement remote, and the account is not keyboard-only; a keyboard-only
                // account is false whatever the capabilities.
                return ((GlobalState.Product.HasCapability(SupportedCapability.CapableOfAutomaticButtonSequencing) || GlobalState.Product.HasCapability(SupportedCapability.CanUseReplacementRemoteControl))
                        && (!GlobalState.IsKeyBoardOnlyAccount));
            }
        }

        public bool ShowTroubleshootingLink
        {
            // Both conditions must hold: GlobalState must report only touch-type remotes and the
            // active remote's Mode must equal 3; any other mode hides the link.
            get { return GlobalState.OnlyTouchTypeRemoteAvailable && GlobalState.ActiveRemote.Mode == 3; }
        }

        /// <summary>
        /// The two subscriptions are made here, before any state is loaded, so collection-change
        /// messages published later reach GlobalDevicesChanged and GlobalActivitiesChanged.
        /// </summary>
        public HomeControlViewModel()
        {
            Messenger.Subscribe<DeviceCollectionChangedMessage>(GlobalDevicesChanged);
            Messenger.Subscribe<ActivityCollectionChangedMessage>(GlobalActivitiesChanged);

            // The link caption is chosen once at construction, so a later change of active remote
            // does not update it here.
            if (GlobalState.IsActiveRemoteHarmony350())
            {
                ManageActivitiesLinkText = Tasks_Dashboard_Main_HomeControl.TempletonActivityLink;
            }
            else
            {
                ManageActivitiesLinkText = Tasks_Dashboard_Main_HomeControl.ManageActivities;
            }

            // DateTime.MinValue is treated as "no date configured" and skips the alert entirely.
            var oliveEOLDate = GlobalState.GetValue<DateTime>("/martiniWeb/OliveEOLDate");
            if (GlobalState.IsOliveRemoteAccount(GlobalState.Account) && oliveEOLDate != DateTime.MinValue)
            {
                //Stale date check.
                if (DateTime.Now.Date < oliveEOLDate)
                {
                    // The alert is prepared only for an account GlobalState classes as Olive and
                    // only while today's date is still before the configured date; on or after
                    // that date nothing is shown.
                    ShowOliveRetiredPopUp(oliveEOLDate);
                }
            }
        }

        /// <summary>
        /// This event is raised when the account remote limit is reached.
        /// This is used to switch tabs.
        /// </summary>
        public event EventHandler OnRemoteLimitReached;

        /// <summary>
        /// Full refresh of every bound value; ReloadDevicesList runs first because the later steps
        /// read the AccountDevices and AccountActivities it assigns.
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();

            // Stays empty when there is no product or no identifier, which makes the identifier
            // comparisons below fail and leads ProductIdentifierToProductFamily to see an empty
            // string.
            string ProductId = string.Empty;

            if ((GlobalState.Product != null) && !string.IsNullOrEmpty(GlobalState.Product.ProductIdentifier))
            {
                ProductId = GlobalState.Product.ProductIdentifier;
            }

            if (ProductId == "97.98")
            {
                //Its just a remote image helper. If you need to beautify the remote margin change this is just temporary code.
                RemoteImageMargin = "-5, -10, 95, 0";
            }
            if (ProductId == "97")
            {
                RemoteImageMargin = "-10, -40, 95, 0";
            }
            
            // This if/else assigns RemoteImageMargin on every call, so its result is the value
            // left on the property after this method.
            if (GlobalState.IsActiveRemoteHarmony350())
            {
                RemoteImageMargin = "0, -30, 0, 0";
            }
            else
            {
                RemoteImageMargin = "0";
            }

            // Products with light control, products with device setup capability and products in
            // the RF34 family all get the 40-pixel left inset; every other product gets a zero
            // left inset. The top and bottom values are the same in every branch.
            if (GlobalState.Product.HasCapability(SupportedCapability.CapableOfLightControl) && !GlobalState.Product.HasCapability(SupportedCapability.CapableOfDeviceSBSetup))
            {
                LeftMargin = "40,-10,0,30";
            }
            else if (GlobalState.Product.HasCapability(SupportedCapability.CapableOfDeviceSBSetup))
            {
                LeftMargin = "40,-10,0,30";
            }
            else if (GlobalState.ProductIdentifierToProductFamily(ProductId).Equals(RemoteInfoConstants.ProductFamily.RF34))
            {
                LeftMargin = "40, -10, 0, 30";
            }
            else
            {
                LeftMargin = "0,-10,0,30";
            }

            // Reset on each refresh; nothing else in this class sets it to true.
            IsUserManualRequired = false;
            // Must precede the calls below: the channel-changing, button-mapping, device-count and
            // activity checks all read the collections this assigns.
            ReloadDevicesList();
            UpdateChannelChangingDevicesNumber();
            UpdateButtonMappingSettings();
            // GetValidDevicesCount excludes home automation devices and merges grouped speakers,
            // so an account holding only home automation devices reports no devices.
            HasDevices = GetValidDevicesCount() > 0;
            HasActivities = HasActivitiesInSetupState();
            DefineIfMoreDevicesAreAllowed();
            // The resource string is a format with one placeholder that receives the product's
            // display name.
            HomeTitle = string.Format(Tasks_Dashboard_Main_HomeControl.Home, GlobalState.Product.DisplayName);
            // Runs last because it reads HasDevices and HasChannelChangingDevices, which the
            // earlier steps have just updated.
            UpdateVideoLinks();
        }

        #region Messenger Event Handlers
        /// <summary>
        /// Refreshes device-derived values. The handler is detached while it runs and reattached at
        /// the end, so a device message published during the refresh is not handled by this method
        /// again.
        /// </summary>
        public void GlobalDevicesChanged(DeviceCollectionChangedMessage message)
        {
            //Having to do this is dumb, but this event fires multiple times.
            Messenger.Unsubscribe<DeviceCollectionChangedMessage>(GlobalDevicesChanged);
            ReloadDevicesList();
            // Unlike StateListChanged, this path does not recompute margins or HomeTitle; only
            // device and activity values are refreshed.
            DefineIfMoreDevicesAreAllowed();
            UpdateChannelChangingDevicesNumber();
            UpdateButtonMappingSettings();
            HasDevices = GetValidDevicesCount() > 0;
            HasActivities = HasActivitiesInSetupState();
            UpdateVideoLinks();
            Messenger.Subscribe<DeviceCollectionChangedMessage>(GlobalDevicesChanged);
        }

        /// <summary>
        /// Reads the AccountActivities reference stored by the last ReloadDevicesList. It therefore
        /// sees changes made inside that same collection, but not a collection that GlobalState has
        /// replaced. It also leaves the device texts unchanged.
        /// </summary>
        public void GlobalActivitiesChanged(ActivityCollectionChangedMessage obj)
        {
            // A null collection counts as no activities, so ShowNoActivitiesText becomes true and
            // the empty-state description is chosen.
            ShowActivitiesText = AccountActivities != null ? AccountActivities.Count > 0 : false;
            HasActivities = HasActivitiesInSetupState();
            ShowNoActivitiesText = !ShowActivitiesText;
            if (ShowNoActivitiesText)
            {
                if (GlobalState.IsActiveRemoteHarmony350())
                {
                    NoActivitiesTextDescription = Tasks_Dashboard_Main_HomeControl.TempletonNoActivityText;
                }
                else
                {
                    NoActivitiesTextDescription = Tasks_Dashboard_Main_HomeControl.NoActivitiesText;
                }
            }

            ActivitiesCaption = GetActivitiesCaption();
        }
        #endregion

        /// <summary>
        /// Check if exist more than one activity on the account.
        /// </summary>
        /// <returns>True if exist more than one activity on the account.</returns>
        private bool HasActivitiesInSetupState()
        {
            // Returns true when at least one activity is in the Normal state. A
            // home-automation-capable product with home automation devices and no entertainment
            // devices also counts as true, even with no activities.
            bool hasActivitiesInSetupState = false;

            // This first branch ignores AccountActivities entirely: an account with only home
            // automation devices is treated as having activities.
            if (GlobalState.IsHCCapabilitySupported(SupportedCapability.CapableOfHomeAutomation)
                && GlobalState.HomeAutomationDevices != null && GlobalState.EntertainmentDevices.Count == 0)
            {
                hasActivitiesInSetupState = true;
            }
            else
            {
                hasActivitiesInSetupState = AccountActivities != null &&
                    AccountActivities.Where(a => a.State == ActivityState.Normal).Count() > 0;
            }

            return hasActivitiesInSetupState;
        }

        /// <summary>A method that updates ActivitiesCaption using AccountActivities list.</summary>
        public string GetActivitiesCaption()
        {
            // A null list gives an empty caption, so none of the branches below run before
            // ReloadDevicesList has assigned the collection.
            if (AccountActivities == null)
            {
                return string.Empty;
            }

            // For this remote type, any non-empty list returns a fixed description without counts.
            // An empty list falls through to the shared checks below and gets the empty-state
            // text.
            if (GlobalState.IsActiveRemoteHarmony350() && AccountActivities.Count > 0)
            {
                return Tasks_Dashboard_Main_HomeControl.TempletonActivityDescription;
            }
            // Revue-type remotes show how many activities may still be added. Example:
            // MaxActivities 5 with 2 activities gives 3 left and, with devices present, the plural
            // format gets (2, 3). A null MaxActivities counts as 0, and a count at or above the
            // maximum also gives 0 left, so the result is never negative.
            if (GlobalState.IsActiveRemoteRevue())
            {
                int maxActivities = GlobalState.Product.MaxActivities.HasValue ? GlobalState.Product.MaxActivities.Value : 0;
                int maxActivitiesLeft = AccountActivities.Count < maxActivities ? maxActivities - AccountActivities.Count : 0;

                //Important Note for future coders: If the device count is "0" then the app is going to be in a
                //"NO DEVICE STATE" and we shouldn't show the addActivities self help link.
                if (AccountActivities.Count < 1 || GetValidDevicesCount() == 0)
                {
                    return Tasks_Dashboard_Main_HomeControl.NoActivitiesTextForHarmonyAppFormat(maxActivitiesLeft);
                }

                if (AccountActivities.Count == 1)
                {
                    return Tasks_Dashboard_Main_HomeControl.ManageActivitySingularForHarmonyAppFormat(maxActivitiesLeft);
                }

                // Reached only with two or more activities and at least one valid device.
                return Tasks_Dashboard_Main_HomeControl.ManageActivitiesDescriptionForHarmonyAppFormat(AccountActivities.Count, maxActivitiesLeft);

            }
            
            //Important Note for future coders: If the device count is "0" then the app is going to be in a
            //"NO DEVICE STATE" and we shouldn't show the addActivities self help link.
            if (AccountActivities.Count < 1 || GetValidDevicesCount() == 0)
            {
                if (GlobalState.IsActiveRemoteHarmony350())
                {
                    return Tasks_Dashboard_Main_HomeControl.TempletonNoActivityText;
                }

                return Tasks_Dashboard_Main_HomeControl.NoActivitiesText;
            }
            if (AccountActivities.Count == 1)
            {
                return Tasks_Dashboard_Main_HomeControl.ManageActivitiesDescriptionSingle;
            }

            // Two or more activities with at least one valid device; the format receives the
            // activity count, so three activities pass 3.
            return Tasks_Dashboard_Main_HomeControl.ManageActivitiesMaxFormat(AccountActivities.Count);
        }

        /// <summary>
        /// Determines if more devices are allowed.
        /// </summary>
        private void DefineIfMoreDevicesAreAllowed()
        {
            // Simply the inverse of GlobalState.HasMaxDevices; this class does not compare against
            // a device limit here.
            MoreDevicesAllowed = GlobalState.HasMaxDevices ? false : true;
        }

        public void AddARemoteButton_Click()
        {
            // The next view reads the AddSurface choice from this state object under the key
            // "EnumNewReplaceAddUser", so the key text must match what that view looks up.
            var nextState = new StateBase();
            nextState.SetState<NewReplaceAddUser>("EnumNewReplaceAddUser", NewReplaceAddUser.AddSurface);
            Messenger.Publish(new WFMNavigationRequest("PairControllerView", nextState));
        }
        public void ConnectNewRemoteButton_Click()
        {
            // A null account collection is treated as below the limit and setup proceeds.
            ICollection<Account> accountList = GlobalState.Accounts;

            if (accountList != null && accountList.Count >= MaximumAllowedRemotesCount)
            {
                //Trigger the event to switch tabs.
                if (OnRemoteLimitReached != null)
                {
                    // Raised with a null sender and null arguments, and only when a handler is
                    // attached; either way the method returns without navigating.
                    OnRemoteLimitReached(null, null);
                }

                return;
            }

            // The flag is written before the navigation message is published, so it is already in
            // GlobalState when the setup flow reads it.
            GlobalState.SetValue("/martiniWeb/account/IsReturningUserAddingRemote", true);
            Messenger.Publish(new WFMNavigationRequest("newUserSetup"));
        }

        /// <summary>
        /// Private setter: only UpdateChannelChangingDevicesNumber assigns it, and it can end up
        /// false even when ChannelChangingDevicesCount is positive.
        /// </summary>
        public bool HasChannelChangingDevices
        {
            get { return m_HasChannelChangingDevices; }
            private set
            {
                m_HasChannelChangingDevices = value;
                RaisePropertyChanged("HasChannelChangingDevices");
            }
        }

        /// <summary>
        /// Only read here; no method in this class assigns it, so it keeps its default of false.
        /// </summary>
        public bool HasSettingsCapabilities
        {
            get { return m_HasSettingsCapabilities; }
            private set
            {
                m_HasSettingsCapabilities = value;
                RaisePropertyChanged("HasSettingsCapabilities");
            }
        }

        /// <summary>
        /// Raises a notification only when the number actually changes, unlike most setters here,
        /// which raise on every assignment.
        /// </summary>
        public int ChannelChangingDevicesCount
        {
            get { return m_ChannelChangingDevicesCount; }
            set
            {
                if (m_ChannelChangingDevicesCount != value)
                {
                    m_ChannelChangingDevicesCount = value;
                    RaisePropertyChanged("ChannelChangingDevicesCount");
                }
            }
        }

        /// <summary>
        /// Compared by reference, so each refresh, which builds a new list, raises a notification
        /// even when the same devices are in it.
        /// </summary>
        public List<Device> ChannelChangingDevices
        {
            get { return m_ChannelChangingDevices; }
            set
            {
                if (m_ChannelChangingDevices != value)
                {
                    m_ChannelChangingDevices = value;
                    RaisePropertyChanged("ChannelChangingDevices");
                }
            }
        }

        /// <summary>
        /// Update the number of Channel Changing Devices and the devices list.
        /// </summary>
        private void UpdateChannelChangingDevicesNumber()
        {
            // Walks all of GlobalState.Account.Devices, not the filtered AccountDevices, so
            // devices excluded by GetValidDevices can still be counted here.
            List<Device> channelChangingDeviceList = new List<Device>();
            foreach (Device channelChangingDevice in GlobalState.Account.Devices)
            {
                if (channelChangingDevice.IsChannelChanging)
                {
                    channelChangingDeviceList.Add(channelChangingDevice);
                }
            }

            ChannelChangingDevices = channelChangingDeviceList;
            ChannelChangingDevicesCount = channelChangingDeviceList.Count;

            // With exactly one channel-changing device it is selected automatically. With zero or
            // several, SelectedDevice keeps whatever it held before.
            if (ChannelChangingDevicesCount == 1)
            {
                SelectedDevice = ChannelChangingDevices[0];
            }

            HasChannelChangingDevices = ChannelChangingDevicesCount > 0;

            // For products with device setup capability, an account with no activities hides
            // channel-changing features even if such devices exist. Count and list still report
            // those devices, and UpdateVideoLinks then drops the favourite-channels video.
            if (GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.CapableOfDeviceSBSetup))
            {
                if (GlobalState.Account.Activities == null || GlobalState.Account.Activities.Count() <= 0)
                {
                    HasChannelChangingDevices = false;
                }
            }
        }

        public bool HasDevices
        {
            get { return m_HasDevices; }
            set
            {
                m_HasDevices = value;
                RaisePropertyChanged("HasDevices");
            }
        }

        public bool HasActivities
        {
            get { return m_HasActivities; }
            set
            {
                m_HasActivities = value;
                RaisePropertyChanged("HasActivities");
            }
        }

        public string HomeTitle
        {
            get { return m_HomeTitle; }
            set
            {
                m_HomeTitle = value;
                RaisePropertyChanged("HomeTitle");
            }
        }
        public string DeviceDescriptionText
        {
            get { return m_DeviceDescriptionText; }
            set
            {
                m_DeviceDescriptionText = value;
                RaisePropertyChanged("DeviceDescriptionText");
            }
        }
        public string ManageDeviceTitleText
        {
            get { return m_ManageDeviceTitleText; }
            set
            {
                m_ManageDeviceTitleText = value;
                RaisePropertyChanged("ManageDeviceTitleText");
            }
        }
        public string ManageActivitiesDescriptionText
        {
            get { return m_ManageActivitiesDescriptionText; }
            set
            {
                m_ManageActivitiesDescriptionText = value;
                RaisePropertyChanged("ManageActivitiesDescriptionText");
            }
        }

        public string ActivitiesCaption
        {
            get { return m_ActivitiesCaption; }
            set
            {
                m_ActivitiesCaption = value;
                RaisePropertyChanged("ActivitiesCaption");
            }
        }

        public bool ShowNoActivitiesText
        {
            get { return m_ShowNoActivitiesText; }
            set
            {
                m_ShowNoActivitiesText = value;
                RaisePropertyChanged("ShowNoActivitiesText");
            }
        }

        public bool ShowActivitiesText
        {
            get { return m_ShowActivitiesText; }
            set
            {
                m_ShowActivitiesText = value;
                RaisePropertyChanged("ShowActivitiesText");
            }
        }


        /// <summary>
        /// Returns a count of devices that we know of. 
        /// </summary>
        /// <remarks>This deducts Home Automation devices from the count, and reduces grouped speaker
        /// devices to a single combined unit.</remarks>
        /// <returns></returns>
        private int GetValidDevicesCount()
        {
            // Null, as before the first ReloadDevicesList, counts as zero devices.
            if (AccountDevices == null)
            {
                return 0;
            }

            // Home automation devices are never counted. A device with a positive ParentDeviceId
            // is also skipped, but only when the product supports multiple zones; otherwise child
            // devices count as separate devices.
            int countWithConsiderations = AccountDevices.Count(dv => !GlobalState.IsHomeAutomationDevice(dv) && !(dv.ParentDeviceId > 0 && GlobalState.IsProductSupportsMultiZone));

            //If more than one Sonos device exist, we are going to remove 1 from the AccountDevices.
            //Since there will always be a parent sonos device. this will make out 4 device lock work.
            if (GlobalState.ProductSupportsSonosGrouping)
            {
                int sonosGroupingCount = AccountDevices.Count(dv => dv != null && dv.DeviceCapabilitiesWithPriority != null &&
                                                                    dv.DeviceCapabilitiesWithPriority.Any(cap => cap.DeviceCapability == DeviceCapabilityType.IDeviceGroupActionsInput));
                if (sonosGroupingCount > 1)
                {
                    countWithConsiderations -= (sonosGroupingCount - 1);
                }
            }

            //If more than one HEOSspeaker device exist, we are going to remove 1 from the AccountDevices.
            //Since there will always be a parent HEOS speaker device. this will make out 4 device lock work.
            if (GlobalState.ProductSupportsHEOS)
            {
                int heosSpeakerCount = AccountDevices.Count(dv => dv != null && dv.DeviceCapabilitiesWithPriority != null &&
                                                                    dv.DeviceCapabilitiesWithPriority.Any(cap => cap.DeviceCapability == DeviceCapabilityType.HEOSSpeakerGrouping));
                if (heosSpeakerCount > 1)
                {
                    countWithConsiderations -= (heosSpeakerCount - 1);
                }
            }

            return countWithConsiderations;
        }

        /// <summary>
        /// Called from ReloadDevicesList. It picks the device title and description from the
        /// valid-device count and the product's MaxDevicesPerAccount, recounting through
        /// GetValidDevicesCount at each check.
        /// </summary>
        protected void UpdateDeviceText()
        {
            //If zero, we are starting empty. Asking us to add one.
            if (AccountDevices == null || GetValidDevicesCount() < 1)
            {
                ManageDeviceTitleText = Tasks_Dashboard_Main_HomeControl.AddDevice_NoDevicess;
                DeviceDescriptionText = Tasks_Dashboard_Main_HomeControl.AddDevice_NoDevices_CurrentText;
                return;
            }

            ManageDeviceTitleText = Tasks_Dashboard_Main_HomeControl.AddDevice_HasDevices;

            // This remote type always gets the current count and the product maximum, whichever of
            // them is larger.
            if (GlobalState.IsActiveRemoteHarmony350())
            {
                //Hubs. We show the current number, then the count, we have no hard capacity numbers to show. 
                DeviceDescriptionText = Tasks_Dashboard_Main_HomeControl.TempletonDeviceCountDescriptionFormat(GetValidDevicesCount(), GlobalState.Product.MaxDevicesPerAccount);
                return;
            }

            //Returning users
            if (GetValidDevicesCount() == 1)
            {
                DeviceDescriptionText = Tasks_Dashboard_Main_HomeControl.AddDeviceDescriptionSingleFormat(GlobalState.Product.MaxDevicesPerAccount - 1);
                return;
            }

            // Example: 3 devices and a maximum of 8 pass (3, 5) to the format, the current count
            // and the remaining room.
            if (GetValidDevicesCount() < GlobalState.Product.MaxDevicesPerAccount)
            {
                DeviceDescriptionText = Tasks_Dashboard_Main_HomeControl.AddDeviceDescriptionLotsButNotTooManyFormat(GetValidDevicesCount(), GlobalState.Product.MaxDevicesPerAccount - GetValidDevicesCount());
                return;
            }

            // A count above the maximum gets a fixed message without numbers.
            if(GetValidDevicesCount() > GlobalState.Product.MaxDevicesPerAccount)
            {
                DeviceDescriptionText = Tasks_Dashboard_Main_HomeControl.AddDeviceDescriptionMaxForSmartControl;
                return;
            }

            // Reached only when the count equals MaxDevicesPerAccount exactly; the format receives
            // the maximum.
            DeviceDescriptionText = Tasks_Dashboard_Main_HomeControl.AddDeviceDescriptionMaxFormat(GlobalState.Product.MaxDevicesPerAccount);
        }


        /// <summary>
        /// Update the property values on the ViewModel related to button mappings
        /// </summary>
        private void UpdateButtonMappingSettings()
        {
            // True only for exactly one valid device, so grouped speakers merged by
            // GetValidDevicesCount count as one here too.
            OneDeviceAccount = GetValidDevicesCount() == 1;
        }


        /// <summary>
        /// Holds the same collection instance as GlobalState.Account.Activities, because
        /// ReloadDevicesList assigns it without copying.
        /// </summary>
        public ObservableCollection<Activity> AccountActivities
        {
            get { return m_AccountActivities; }
            set
            {
                m_AccountActivities = value;
                RaisePropertyChanged("AccountActivities");
            }
        }

        private void ReloadDevicesList()
        {
            // Wraps the filtered entertainment devices in a new collection, so AccountDevices
            // always changes reference and raises its notification.
            AccountDevices = new ObservableCollection<Device>(GetValidDevices(GlobalState.Account));
            AccountActivities = GlobalState.Account.Activities;

            // Same empty-state logic as GlobalActivitiesChanged. It is repeated here so that a
            // full refresh also updates the activity texts.
            ShowActivitiesText = AccountActivities != null ? AccountActivities.Count > 0 : false;
            ShowNoActivitiesText = !ShowActivitiesText;
            if (ShowNoActivitiesText)
            {
                if (GlobalState.IsActiveRemoteHarmony350())
                {
                    NoActivitiesTextDescription = Tasks_Dashboard_Main_HomeControl.TempletonNoActivityText;
                }
                else
                {
                    NoActivitiesTextDescription = Tasks_Dashboard_Main_HomeControl.NoActivitiesText;
                }
            }
            ActivitiesCaption = GetActivitiesCaption();

            // Runs after AccountDevices is set, since the texts depend on its count.
            UpdateDeviceText();
        }

        /// <summary>
        /// Returns a new list of the account's entertainment devices, leaving out those whose State
        /// is 3 or 0. A null EntertainmentDevices gives an empty list rather than null.
        /// </summary>
        private static IEnumerable<Device> GetValidDevices(Account account)
        {
            var deviceList = new List<Device>();

            if (account.EntertainmentDevices != null)
            {
                foreach (var device in account.EntertainmentDevices
                    .Where(d => (d.State != 3) && (d.State != 0)))
                {
                    deviceList.Add(device);
                }
            }

            return deviceList;
        }

        /// <summary>
        /// Get cable or similiar channel changing Mode.
        /// </summary>
        public void SetCableModeAsSelectedDevice()
        {
            // Expects ChannelChangingDevices to have been filled by
            // UpdateChannelChangingDevicesNumber. Only the first device whose ModeName is Cable is
            // selected and flagged; if none matches, the selection is left as it was.
            foreach (var device in ChannelChangingDevices)
            {
                if (device.ModeName == ButtonMapType.Cable)
                {
                    SelectedDevice = device;
                    device.IsSelected = true;
                    break;
                }
            }
        }

        private int m_ChannelChangingDevicesCount;

        private List<Device> m_ChannelChangingDevices;

        private bool m_HasDevices;

        private bool m_HasActivities;
        private ObservableCollection<Activity> m_AccountActivities;
        private ObservableCollection<VideoLink> m_VideoLinks;

        /// <summary>
        /// A method that updates the image path based on the latest universal remote data.
        /// Because we use some "silly" resource strings we need to use a method to 
        /// evaluate string values at runtime. It seems kind of silly to have to do this.
        /// Maybe for game engine style string lookups at runtime. :)
        /// </summary>
        public string RemoteImagePath
        {
            get
            {
                // Falls back to an empty model name when there is no product, so the path is still
                // formatted from the asset path and the suffix from ProImageString.
                string remoteModel = GlobalState.Product != null ? GlobalState.Product.HarmonyModelName : string.Empty;

                if (GlobalState.Product != null)
                {
                    string productId = GlobalState.Product.ProductIdentifier;
                    // Product identifiers "81" and "80" use the region-qualified model name
                    // instead of the plain one.
                    if (productId == "81" || productId == "80")
                    {
                        remoteModel = GlobalState.Product.HarmonyModelNameWithRegion;
                    }
                }

                // Computed on every read from the configured asset path and the model name, with
                // the active remote's suffix appended, so nothing is cached between reads.
                return string.Format(Tasks_Dashboard_Main_HomeControl.RemoteImagePath, GlobalState.GetValue<string>("/martiniWeb/assetPath"), remoteModel + GlobalState.ProImageString(GlobalState.Account.ActiveRemote));
            }
        }


        public ObservableCollection<VideoLink> VideoLinks
        {
            get { return m_VideoLinks; }
            set
            {
                m_VideoLinks = value;
                RaisePropertyChanged("VideoLinks");
            }
        }

        /// <summary>
        /// Method to resolve what videos we want to show in the LHS area.
        /// </summary>
        private void UpdateVideoLinks()
        {
            // Builds a new collection and assigns it in one step, so bindings see a single
            // replacement rather than several additions.
            ObservableCollection<VideoLink> videos = new ObservableCollection<VideoLink>();

            VideoLink syncVideoLink = new VideoLink
            {
                LocalizedName = Tasks_Dashboard_Main_HomeControl.SyncRemoteVideoTitle,
                VideoURI = Tasks_Dashboard_Main_HomeControl.SyncRemoteVideoPath
            };
            videos.Add(syncVideoLink);

            // Example: a product that has not reached its device maximum, HasDevices true and no
            // channel-changing devices gives three links: sync, add device, customize. The sync
            // link is always present and always first.
            if (GlobalState.Product == null || !GlobalState.HasMaxDevices)
            {
                VideoLink addDeviceVideoLink = new VideoLink
                {
                    LocalizedName = Tasks_Dashboard_Main_HomeControl.AddDeviceVideoTitle,
                    VideoURI = Tasks_Dashboard_Main_HomeControl.AddDeviceVideoPath
                };
                videos.Add(addDeviceVideoLink);
            }

            if (HasDevices)
            {
                VideoLink customizeRemoteVideoLink = new VideoLink
                {
                    LocalizedName = Tasks_Dashboard_Main_HomeControl.CustomizeRemoteVideoTitle,
                    VideoURI = Tasks_Dashboard_Main_HomeControl.CustomizeRemoteVideoPath
                };
                videos.Add(customizeRemoteVideoLink);
            }

            // Depends on HasChannelChangingDevices as last set by
            // UpdateChannelChangingDevicesNumber, including its forced false when the account has
            // no activities.
            if (HasChannelChangingDevices)
            {
                VideoLink FavoriteChannelsVideoLink = new VideoLink
                {
                    LocalizedName = Tasks_Dashboard_Main_HomeControl.FavouriteChannelsVideoTitle,
                    VideoURI = Tasks_Dashboard_Main_HomeControl.FavouriteChannelsVideoPath
                };
                videos.Add(FavoriteChannelsVideoLink);
            }

            VideoLinks = videos;
        }

        public bool MoreDevicesAllowed
        {
            get { return m_MoreDevicesAllowed; }
            set
            {
                m_MoreDevicesAllowed = value;
                RaisePropertyChanged("MoreDevicesAllowed");
            }
        }

        private bool m_HasChannelChangingDevices;
        private bool m_HasSettingsCapabilities;

        public ObservableCollection<Device> AccountDevices
        {
            get { return m_AccountDevices; }
            set
            {
                // Raises a notification only when a different collection instance is assigned.
                if (m_AccountDevices != value)
                {
                    m_AccountDevices = value;
                    RaisePropertyChanged("AccountDevices");
                }
            }
        }

        public bool OneDeviceAccount
        {
            get { return m_OneDeviceAccount; }
            set
            {
                m_OneDeviceAccount = value;
                RaisePropertyChanged("OneDeviceAccount");
            }
        }

        private bool m_MoreDevicesAllowed;
        private ObservableCollection<Device> m_AccountDevices;
        private bool m_OneDeviceAccount;

        private Device m_SelectedDevice;

        /// <summary>
        /// Gets the selected device.
        /// </summary>
        public Device SelectedDevice
        {
            get
            {
                return m_SelectedDevice;
            }
            // Also raises IsDeviceSelected, because that property is derived from this field and
            // has no setter of its own.
            set
            {
                m_SelectedDevice = value;
                RaisePropertyChanged("SelectedDevice");
                RaisePropertyChanged("IsDeviceSelected");
            }
        }

        public bool IsDeviceSelected
        {
            get
            {
                // True for any non-null device, whether or not that device's own IsSelected flag
                // is set.
                return m_SelectedDevice == null ? false : true;
            }
        }

        /// <summary>
        /// Clear user control state.
        /// </summary>
        public void ResetSelection()
        {
            // Clears the device's IsSelected flag before dropping the reference, so the device
            // does not stay marked after the view model forgets it. With nothing selected, the
            // method does nothing.
            if (SelectedDevice != null)
            {
                SelectedDevice.IsSelected = false;
                SelectedDevice = null;
            }
        }

        #region Events
        /// <summary>
        /// Send Dashboard Navigation Message To Dasboard Page to swich Tab To Device From Setup Activity LinkClick
        /// </summary>
        public void HandleDevicesClicked()
        {
            // Each handler here only publishes a tab request; switching the tab is done by
            // whichever subscriber handles DashBoardTabNavigationRequest.
            Messenger.Publish(new DashBoardTabNavigationRequest(DashboardTabName.Device));
        }

        /// <summary>
        /// Send Dashboard Navigation Message To Dasboard Page to swich Tab To Activities From Setup Activity LinkClick
        /// </summary>
        public void HandleActivitiesClicked()
        {
            Messenger.Publish(new DashBoardTabNavigationRequest(DashboardTabName.Activity));
        }

        public void HandleFavoritesClicked()
        {
            Messenger.Publish(new DashBoardTabNavigationRequest(DashboardTabName.Favorites));
        }

        public void HandleButtonsClicked()
        {
           Messenger.Publish(new DashBoardTabNavigationRequest(DashboardTabName.Buttons));
        }
        #endregion

        #region Panel Links
        /// <summary>
        /// Fills every alert text before setting ShowSHA1RetiredAlertPopUp, so a view bound to that
        /// flag shows a popup whose texts are already set.
        /// </summary>
        private void ShowOliveRetiredPopUp(DateTime oliveEOLDate)
        {
            // The date is written as abbreviated month name, day and four-digit year, using the
            // current culture's month names, then placed into the link-warning format.
            var date = oliveEOLDate.ToString("MMM d, yyyy");
            OliveEOLLinkWontWork = string.Format(Tasks_Dashboard_Main_RemoteGalleryView.OliveEOLLinkWontWork, date);
            // The warranty answer picks which footer is shown and is kept for the close handler's
            // log.
            IsProductUnderWarranty = GlobalState.IsProductUnderWarranty(GlobalState.Account);
            if (IsProductUnderWarranty)
            {
                OliveEOLFooter = Tasks_Dashboard_Main_RemoteGalleryView.OliveEOLFooter;
            }
            else
            {
                OliveEOLFooter = Tasks_Dashboard_Main_RemoteGalleryView.OliveEOLFooter_OutOfWarranty;
            }
            ShowSHA1RetiredAlertPopUp = true;

        }

        /// <summary>
        /// Closes the retired popup alert and logs the closed event.
        /// </summary>
        public void HandleSHA1Retired_AlertCloseClick()
        {
            // The email is added only when an account exists and GlobalState.DataConsent is true.
            // The warranty flag is always logged.
            JObject jsonObj = new JObject();
            if (GlobalState.Account != null && GlobalState.DataConsent)
            {
                jsonObj.Add(new JProperty("Email :", GlobalState.Account.Email));
            }
            jsonObj.Add(new JProperty("Is the Product Under Warranty :", IsProductUnderWarranty));
            // The event is submitted before the popup flag is cleared, so the alert is hidden only
            // if submission returns without throwing.
            RestPlatformCommunicator.SubmitSetupEvent("Alert shown for Existing Harmony Link in Dashboard", "setup", jsonObj);
            ShowSHA1RetiredAlertPopUp = false;
        }
        #endregion
    }
}
