/*
 * Drives a wizard step where the user picks the account device a receiver is plugged into, or a
 * no-device entry, then saves that choice and moves on. Activated stores the first account device
 * marked HID under a shared state key. UpdateProperties then fills the texts, the image paths and
 * the drop-down built by LoadDevices, preselecting a device remembered from a Back click or from
 * that key. HandleNextClick compares the selection with the stored device and either sends
 * transport-type operations through WebUserAccountDirector or skips the save. A successful save
 * refreshes activities, then fetches keyboard locales through WebDeviceManager, then navigates;
 * each step starts from the previous callback, and GlobalState keys carry the choice between them.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.DeviceManager;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using Ninject.Core;
using AbstractId = Calbelia.Harmony.Web.Data.Web.AbstractId;
using ControlType = Calbelia.Harmony.Web.Data.Web.ControlType;
using DeviceId = Calbelia.Harmony.Web.Data.Web.DeviceId;
using TransportTypeOperation = Calbelia.Harmony.Web.Data.Web.TransportTypeOperation;
using SubType = Calbelia.Harmony.Web.Library.Common.SubType;
using TargetType = Calbelia.Harmony.Web.Library.Common.TargetType;
using UserEventType = Calbelia.Harmony.Web.Library.Common.UserEventType;

#endregion

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    /// <summary>
    /// The temp/DashboardDongleDevice key holds the device currently treated as hooked up, and
    /// temp/AddDeviceSelectedDongleDevice holds a selection kept across a Back click. Most setters
    /// raise PropertyChanged so bound controls refresh, and some also recompute the Next button
    /// state.
    /// </summary>
    public class AddDeviceSlideoutKeyboardHookUpViewModel : ViewModel
    {
        /// <summary>
        /// Recomputed by SetNextButtonEnabledState whenever IsReceiverPlugged or the selection
        /// changes.
        /// </summary>
        private bool isNextButtonEnabled;
        private string remoteImagePath;
        private bool isReceiverPlugged;
        /// <summary>
        /// True only when the selection has a DeviceId; the no-device entry and a null selection
        /// leave it false.
        /// </summary>
        private bool isHIDDeviceSelected;
        private string faqNavigationUrl;
        private ObservableCollection<Data.Web.Device> accountDevices;
        /// <summary>
        /// Replaced by LoadDevices on each activation. It holds one item per account device
        /// followed by one no-device entry.
        /// </summary>
        private ObservableCollection<SlideoutKeyBoardHookupSelectionItem> deviceList;
        /// <summary>
        /// Compared by reference in its setter, so assigning the same item again triggers no
        /// recalculation.
        /// </summary>
        private SlideoutKeyBoardHookupSelectionItem selectedDeviceChangeItem;
        private string infraredCommandsText;
        private string installRavenswoodText;

        public AddDeviceSlideoutKeyboardHookUpViewModel() { }

        [Inject]
        public IWebDeviceManager WebDeviceManager { get; set; }

        [Inject]
        public Data.Access.Interfaces.IWebUserAccountDirector WebUserAccountDirector { get; set; }

        public bool IsNextButtonEnabled
        {
            get { return isNextButtonEnabled; }
            set
            {
                isNextButtonEnabled = value;
                RaisePropertyChanged("IsNextButtonEnabled");
            }
        }

        public string RemoteImagePath
        {
            get { return remoteImagePath; }
            set
            {
                remoteImagePath = value;
                RaisePropertyChanged("RemoteImagePath");
            }
        }

        /// <summary>
        /// Computed on each read from the asset path in GlobalState. It has no backing field and
        /// raises no change notification, so bindings see a new asset path only when they read the
        /// property again.
        /// </summary>
        public string DongleImagePath
        {
            get { return Resources.Tasks_Device_AddDevice_AddDeviceSlideoutKeyboardHookUpView.DongleImagePathFormat(GlobalState.GetValue<string>("/martiniWeb/assetPath")); }    
        }
    
        /// <summary>
        /// This setter raises its notification even when the value is unchanged, then recomputes
        /// IsNextButtonEnabled, because the Next rule depends on this flag.
        /// </summary>
        public bool IsReceiverPlugged
        {
            get { return isReceiverPlugged; }
            set
            {
                isReceiverPlugged = value;
                RaisePropertyChanged("IsReceiverPlugged");
                SetNextButtonEnabledState();
            }
        }

        public bool IsHIDDeviceSelected
        {
            get { return isHIDDeviceSelected; }
            set
            {
                isHIDDeviceSelected = value;
                RaisePropertyChanged("IsHIDDeviceSelected");
            }
        }

        /// <summary>
        /// Guarded by an equality check, so assigning the same URL raises no notification.
        /// </summary>
        public string FAQNavigationUrl
        {
            get { return faqNavigationUrl; }
            set {
                if (faqNavigationUrl != value)
                {
                    faqNavigationUrl = value;
                    RaisePropertyChanged("FAQNavigationUrl");   
                }
            }
        }
        /// <summary>
        /// Example: with the no-device entry selected (DeviceId null), Next is enabled whether or
        /// not IsReceiverPlugged is true. With a real device selected, Next needs IsReceiverPlugged
        /// true. With nothing selected it is false.
        /// </summary>
        private void SetNextButtonEnabledState()
        {
            IsNextButtonEnabled = (IsReceiverPlugged && SelectedDeviceChangeItem != null && SelectedDeviceChangeItem.DeviceId != null)
                                  || (SelectedDeviceChangeItem != null && SelectedDeviceChangeItem.DeviceId == null);
        }
        public ObservableCollection<Data.Web.Device> AccountDevices
        {
            get { return accountDevices; }
            set
            {
                if (accountDevices != value)
                {
                    accountDevices = value;
                    RaisePropertyChanged("AccountDevices");
                }
            }
        }

        public ObservableCollection<SlideoutKeyBoardHookupSelectionItem> DeviceList
        {
            get { return deviceList; }
            set
            {
                if (deviceList != value)
                {
                    deviceList = value;
                    RaisePropertyChanged("DeviceList");
                }
            }
        }

        public SlideoutKeyBoardHookupSelectionItem SelectedDeviceChangeItem
        {
            get { return selectedDeviceChangeItem; }
            set
            {
                // Next enablement and IsHIDDeviceSelected are updated before this property's own
                // notification, so their bindings change first. Setting null disables Next and
                // clears IsHIDDeviceSelected.
                if (selectedDeviceChangeItem != value)
                {
                    selectedDeviceChangeItem = value;
                    SetNextButtonEnabledState();
                    IsHIDDeviceSelected = (selectedDeviceChangeItem != null) && (selectedDeviceChangeItem.DeviceId != null);
                    RaisePropertyChanged("SelectedDeviceChangeItem");
                }
            }
        }
        public string InfraredCommandsText
        {
            get { return infraredCommandsText; }
            set
            {
                infraredCommandsText = value;
                RaisePropertyChanged("InfraredCommandsText");
            }
        }
        public string InstallRavenswoodText
        {
            get { return installRavenswoodText; }
            set
            {
                installRavenswoodText = value;
                RaisePropertyChanged("InstallRavenswoodText");
            }
        }
        /// <summary>
        /// Runs each time the step is shown. The HID lookup repeats only while GetValue for the key
        /// returns null, so a device stored earlier, by this lookup or by a save, is kept across
        /// visits.
        /// </summary>
        protected override void Activated()
        {
            base.Activated();
            TaskName = Library.Common.Utils.TaskNames.AddDevice;
            if (GlobalState.GetValue<Data.Web.Device>("temp/DashboardDongleDevice") == null)
            {
                // FirstOrDefault leaves null when no device is marked HID. The later steps treat
                // that null as "no receiver attached yet".
                var dongleDevice = (from device in GlobalState.Account.Devices
                                    where (device.AdditionalControlType.Equals(ControlType.HID))
                                    select device).FirstOrDefault();
                GlobalState.SetValue("temp/DashboardDongleDevice", dongleDevice);
            }
            UpdateProperties();
        }

        protected void UpdateProperties()
        {
            // AccountDevices must be set before LoadDevices, which reads its Count and items.
            AccountDevices = GlobalState.Account.Devices;
            LoadDevices();
            string productName = GlobalState.Product.DisplayName;
            InfraredCommandsText = Resources.Tasks_Device_AddDevice_AddDeviceSlideoutKeyboardHookUpView.InfraredCommandsTextFormat(productName);
            if (GlobalState.Product.ProductIdentifier == "80" || GlobalState.Product.ProductIdentifier == "81")
            {
                productName = GlobalState.Product.HarmonyModelNameWithRegion;
            }
            RemoteImagePath = Resources.Tasks_Device_AddDevice_AddDeviceSlideoutKeyboardHookUpView.RemoteImagePathFormat(GlobalState.GetValue<string>("/martiniWeb/assetPath"), GlobalState.Product.HarmonyModelName);
            FAQNavigationUrl = GlobalState.GetValue<string>("/martiniweb/harmony800DeviceInCompatibilityFAQUrl");
        }


        /// <summary>
        /// Builds a new collection on every call, so the DeviceList setter sees a new reference and
        /// raises its notification. Example: account devices A and B give the list A, B, no-device.
        /// An empty account gives only no-device, and no preselection is made even if a device was
        /// remembered.
        /// </summary>
        protected void LoadDevices()
        {
            DeviceList = new ObservableCollection<SlideoutKeyBoardHookupSelectionItem>();
            Data.Web.Device dashboardDongle = GlobalState.GetValue<Data.Web.Device>("temp/DashboardDongleDevice");
            Data.Web.Device selectedDongleDevice = GlobalState.GetValue<Data.Web.Device>("temp/AddDeviceSelectedDongleDevice");
            if (AccountDevices.Count == 0)
            {
                AddNonHIDCompliantDevice();
            }
            else
            {
                AccountDevices.ToList().ForEach(dev =>
                {
                    var item = new SlideoutKeyBoardHookupSelectionItem
                    {
                        Caption = dev.Name,
                        IsEnabled = true,
                        DeviceId = dev.Id,
                        ItemObject = dev
                    };
                    DeviceList.Add(item);
                });
                AddNonHIDCompliantDevice();
                // A selection remembered by HandleBackClick takes priority over the stored
                // dashboard dongle.
                if (selectedDongleDevice != null)
                {
                    SelectDongleDevice(selectedDongleDevice);
                } 
                else if (dashboardDongle != null)
                {
                    SelectDongleDevice(dashboardDongle);
                }
            }
        }

        /// <summary>
        /// The no-device entry has no DeviceId, so it is matched by caption, while real devices are
        /// matched by DeviceId. The placeholder device that HandleBackClick stores carries that
        /// caption as its Name, which is how it is recognised here. If nothing matches, the
        /// selection becomes null, which disables Next.
        /// </summary>
        private void SelectDongleDevice(Data.Web.Device selectedDongleDevice)
        {
            if (selectedDongleDevice.Name.Equals(Resources.Tasks_Device_AddDevice_AddDeviceSlideoutKeyboardHookUpView.DeviceDropDownNoDeviceText))
            {
                SelectedDeviceChangeItem = DeviceList.Where(selectedDeviceChangeItem =>
                    selectedDeviceChangeItem.Caption.Equals(Resources.Tasks_Device_AddDevice_AddDeviceSlideoutKeyboardHookUpView.DeviceDropDownNoDeviceText)).FirstOrDefault();
            }
            else
            {
                SelectedDeviceChangeItem = DeviceList.Where(selectedDeviceChangeItem =>
                    selectedDeviceChangeItem.DeviceId != null && selectedDeviceChangeItem.DeviceId.Equals(selectedDongleDevice.Id)).FirstOrDefault();
            }                                
        }

        /// <summary>
        /// The placeholder ItemObject has only Name set, to the same text as the caption.
        /// HandleNextClick and ResolveNextNavigation tell this entry apart through its null
        /// DeviceId and its device's Id.
        /// </summary>
        protected void AddNonHIDCompliantDevice()
        {
            var device = new SlideoutKeyBoardHookupSelectionItem
            {
                Caption = Resources.Tasks_Device_AddDevice_AddDeviceSlideoutKeyboardHookUpView.DeviceDropDownNoDeviceText,
                IsEnabled = true,
                DeviceId = null,
                ItemObject = new Data.Web.Device { Name=Resources.Tasks_Device_AddDevice_AddDeviceSlideoutKeyboardHookUpView.DeviceDropDownNoDeviceText }
            };
            DeviceList.Add(device);
        }
        /// <summary>
        /// Queues one operation and, before the server answers, writes the same control type to the
        /// matching local AccountDevices entry. AccountDevices is assigned back to
        /// GlobalState.Account.Devices only in the success path of UpdateMyDataCompleted.
        /// </summary>
        protected void AddHookedAndUnhookedDeviceInOperationBag(ObservableCollection<TransportTypeOperation> transportTypeOperations,
                                                                 DeviceId deviceId, ControlType controlType)
        {
            transportTypeOperations.Add(new TransportTypeOperation
            {
                AccountId = GlobalState.Account.Id,
                DeviceId = deviceId,
                AdditionalControlType = controlType
            });
            UpdateDeviceControlType(deviceId, controlType);
        }

        /// <summary>
        /// Sends a request with a single operation. The busy indicator shown here is hidden later
        /// by GetKeyboardLocalesCompleted, by the skip path of InitializeKeyboardLocales, or by the
        /// failure branch of UpdateMyDataCompleted.
        /// </summary>
        public void SaveAttachedDongleDevice(DeviceId deviceId, ControlType controlType)
        {
            UIStateHelper.ShowBusy();
            ObservableCollection<TransportTypeOperation> transportTypeOperations = new ObservableCollection<TransportTypeOperation>();
            transportTypeOperations.Add(new TransportTypeOperation
            {
                AccountId = GlobalState.Account.Id,
                DeviceId = deviceId,
                AdditionalControlType = controlType
            });
            UpdateDeviceControlType(deviceId, controlType);
            WebUserAccountDirector.OnTextingDeviceChangedAsync(GlobalState.Account.Id, transportTypeOperations,
              UpdateMyDataCompleted, null);
        }
        /// <summary>
        /// Compares device.DeviceId with deviceId.Value, so deviceId must not be null. With no
        /// match nothing changes.
        /// </summary>
        private void UpdateDeviceControlType(DeviceId deviceId, ControlType controlType)
        {
            var dev = (from device in AccountDevices
                       where device.DeviceId.Equals(deviceId.Value)
                       select device).FirstOrDefault();
            if (dev != null)
            {
                dev.AdditionalControlType = controlType;
            }
        }
        /// <summary>
        /// Cancelling calls logout on a new SharedEvents; no GlobalState key is reset here.
        /// </summary>
        public void HandleCancelConfirmed()
        {
            var helpui = new SharedEvents();
            helpui.logout();
        }

        /// <summary>
        /// The first branches read SelectedDeviceChangeItem without a null check, and
        /// IsNextButtonEnabled is false whenever it is null. Example: if the stored dongle is
        /// device A and the user picks B, the second branch sends B as HID and A as None in one
        /// request. If the user picks A again, the fourth branch skips the server and goes straight
        /// to locales.
        /// </summary>
        public void HandleNextClick()
        {
            Data.Web.Device dashboardDongle = GlobalState.GetValue<Data.Web.Device>("temp/DashboardDongleDevice");
            // If a dongle is stored and the no-device entry is picked, the stored dongle is
            // unhooked by setting it to ControlType.None.
            if (dashboardDongle != null && dashboardDongle.Id != null && SelectedDeviceChangeItem.Caption.Equals(Resources.Tasks_Device_AddDevice_AddDeviceSlideoutKeyboardHookUpView.DeviceDropDownNoDeviceText))
            {
                // Clears the chosen keyboard locale before the receiver is unhooked.
                GlobalState.SetValue<KeyboardLocale>("temp/Locale", null);
                SaveAttachedDongleDevice(GlobalState.GetValue<Data.Web.Device>("temp/DashboardDongleDevice").Id,
                                ControlType.None);
            }
            else if (dashboardDongle != null && dashboardDongle.Id!=null &&  !dashboardDongle.Id.Equals(SelectedDeviceChangeItem.DeviceId))
            {
                var transportTypeOperations = new ObservableCollection<TransportTypeOperation>();
                AddHookedAndUnhookedDeviceInOperationBag(transportTypeOperations, SelectedDeviceChangeItem.DeviceId, ControlType.HID);
                if (dashboardDongle != null && dashboardDongle.Id != null)
                {
                    // The old dongle is unhooked in the same request that hooks the new one, so
                    // both changes travel together.
                    AddHookedAndUnhookedDeviceInOperationBag(transportTypeOperations, 
                        GlobalState.GetValue<Data.Web.Device>("temp/DashboardDongleDevice").Id, ControlType.None);
                }
                UIStateHelper.ShowBusy();
                GlobalState.SetValue<KeyboardLocale>("temp/Locale", null);
                WebUserAccountDirector.OnTextingDeviceChangedAsync(GlobalState.Account.Id, transportTypeOperations, UpdateMyDataCompleted, null);                
            }
            else if ((dashboardDongle != null && dashboardDongle.Id == null && SelectedDeviceChangeItem.DeviceId != null) || (dashboardDongle == null && SelectedDeviceChangeItem.DeviceId != null))
            {                
                SaveAttachedDongleDevice(SelectedDeviceChangeItem.DeviceId, ControlType.HID);
            } 
            else if((dashboardDongle != null) && ((dashboardDongle.Id == null && SelectedDeviceChangeItem.DeviceId == null ) ||
                (dashboardDongle.Id != null && SelectedDeviceChangeItem.DeviceId != null && dashboardDongle.Id.Equals(SelectedDeviceChangeItem.DeviceId))))
            {
                GlobalState.SetValue<Data.Web.Device>("temp/DashboardDongleDevice", SelectedDeviceChangeItem.ItemObject as Data.Web.Device);
                GlobalState.SetValue<Data.Web.Device>("temp/AddDeviceSelectedDongleDevice", null);
                InitializeKeyboardLocales();
            }
            else
            {
                // Remaining cases, such as no stored dongle with the no-device entry selected:
                // nothing is saved, and the selection becomes the stored dongle.
                if (SelectedDeviceChangeItem != null)
                {
                    GlobalState.SetValue<Data.Web.Device>("temp/DashboardDongleDevice", SelectedDeviceChangeItem.ItemObject as Data.Web.Device);
                   GlobalState.SetValue<KeyboardLocale>("temp/Locale", null);
                }
                InitializeKeyboardLocales();
            }
        }

        /// <summary>
        /// On success, the selected item's device becomes the stored dongle, the Back-click memory
        /// is dropped, AccountDevices (already patched by UpdateDeviceControlType) is assigned to
        /// the account, and activities are reloaded, which continues in GetActivities_Completed. On
        /// error or cancel it hides busy, logs, and throws, so no navigation happens. Control types
        /// already written to AccountDevices are left as they are.
        /// </summary>
        protected void UpdateMyDataCompleted(Dictionary<Guid, AbstractId> results, ResponseData responseData)
        {
            if (responseData.Error == null && !responseData.Cancelled)
            {
                GlobalState.SetValue<Data.Web.Device>("temp/DashboardDongleDevice", SelectedDeviceChangeItem.ItemObject as Data.Web.Device);
                GlobalState.SetValue<Data.Web.Device>("temp/AddDeviceSelectedDongleDevice", null);
                GlobalState.Account.Devices = AccountDevices;
                ServiceLocator.GetInstance().Get<ActivityStore>().GetActivities(GetActivities_Completed, null);
            }
            else
            {
                UIStateHelper.HideBusy();
                ClientSideLogger.Log(TargetOperation.UpdateUserEnvironment,
                                        UserEventType.Error,
                                        TargetType.User,
                                        SubType.Reason,
                                        new NameValuePair { Name = "Error", Value = responseData.Error != null ? responseData.Error.ToString() : string.Empty },
                                        new NameValuePair { Name = "OccuredDuring", Value = "Occured during updating the  texting device." },
                                        new NameValuePair { Name = "IsResponseDataCancelled", Value = responseData.Cancelled.ToString() });
                // A server error is rethrown as is; a cancelled call with no error gets a new
                // exception instead.
                if (responseData.Error != null)
                    throw responseData.Error;
                throw new Exception("OnTextingDeviceChanged operation failed; call cancelled");
            }
        }

        /// <summary>
        /// Fills the existing account activity collection in place, after creating it when absent,
        /// rather than assigning a new one, so anything holding that collection sees the new
        /// contents. The locale step runs only after this refresh.
        /// </summary>
        private void GetActivities_Completed(ObservableCollection<Data.Web.Activity> activities, ResponseData responseData)
        {
            object userState = responseData.UserState;
            if (GlobalState.Account.Activities == null)
            {
                GlobalState.Account.Activities = new ObservableCollection<Data.Web.Activity>();
            }
            GlobalState.Account.Activities.Clear();
            activities.ToList().ForEach(a => GlobalState.Account.Activities.Add(a));
            InitializeKeyboardLocales(); 
        }
        /// <summary>
        /// Locales are fetched when none are cached, or when the cache is non-empty. A cached
        /// empty list, or an account with no devices, skips the fetch and goes straight to
        /// navigation. The fetch uses the first account device.
        /// </summary>
        private void InitializeKeyboardLocales()
        {
            ObservableCollection<KeyboardLocale> locales = GlobalState.GetValue<ObservableCollection<KeyboardLocale>>("temp/Locales");
            if (AccountDevices.Count > 0 && ((locales == null) || (locales != null && locales.Count > 0)))
            {
                WebDeviceManager.GetKeyboardLocalesAsync(AccountDevices[0].Id, GetKeyboardLocalesCompleted, null);
            }
            else
            {
                UIStateHelper.HideBusy();
                ResolveNextNavigation();
            }
        }

        /// <summary>
        /// Caches the fetched list under temp/Locales and clears any chosen locale before
        /// navigating. An empty list is cached too, so later calls to InitializeKeyboardLocales
        /// skip the fetch. Failure mirrors UpdateMyDataCompleted: hide busy, log, then throw.
        /// </summary>
        protected void GetKeyboardLocalesCompleted(ObservableCollection<KeyboardLocale> keyboardLocales, ResponseData responseData)
        {
            if (responseData.Error == null && !responseData.Cancelled)
            {
                UIStateHelper.HideBusy();
                GlobalState.SetValue<ObservableCollection<KeyboardLocale>>("temp/Locales", keyboardLocales);
                GlobalState.SetValue<KeyboardLocale>("temp/Locale", null);
                ResolveNextNavigation();
            }
            else
            {
                UIStateHelper.HideBusy();
                ClientSideLogger.Log(TargetOperation.GetDeviceKeyboardLocale,
                                        UserEventType.Error,
                                        TargetType.HarmonyDevice,
                                        SubType.Reason,
                                        new NameValuePair { Name = "Error", Value = responseData.Error != null ? responseData.Error.ToString() : string.Empty },
                                        new NameValuePair { Name = "OccuredDuring", Value = "Occured during the Keyboard Locale." },
                                        new NameValuePair { Name = "IsResponseDataCancelled", Value = responseData.Cancelled.ToString() });
                if (responseData.Error != null)
                    throw responseData.Error;
                throw new Exception("OnTextingDeviceChanged operation failed; call cancelled");
            }
        }

        /// <summary>
        /// Casts ItemObject to a device, so a selection must exist. A selected device with an Id
        /// leads to "nextlang". Otherwise the route depends on MemberWebDevices: a null or empty
        /// MigratedActivities list gives "next", and a non-empty one gives
        /// "NextWithoutLearningActivities".
        /// </summary>
        private void ResolveNextNavigation()
        {
            if ((SelectedDeviceChangeItem.ItemObject as Data.Web.Device).Id != null)
            {
                Navigate("nextlang");
            }
            else
            {
                if (MemberWebDevices.MigratedActivities == null || MemberWebDevices.MigratedActivities.Count == 0)
                {
                    Navigate("next");
                } 
                else if (MemberWebDevices.MigratedActivities.Count > 0 || MemberWebDevices.DiscardedActivities.Count > 0)
                {
                    Navigate("NextWithoutLearningActivities");
                }   
            }
        }

        /// <summary>
        /// Stores the current selection so LoadDevices reselects it when this step is shown again.
        /// The no-device entry is stored as its placeholder device and found again by caption in
        /// SelectDongleDevice.
        /// </summary>
        public void HandleBackClick()
        {
            if (SelectedDeviceChangeItem != null)
            {
                GlobalState.SetValue<Data.Web.Device>("temp/AddDeviceSelectedDongleDevice", SelectedDeviceChangeItem.ItemObject as Data.Web.Device);
            }
            Navigate("previousRavenswood");
        }

        /// <summary>
        /// View event handler; it forwards to HandleSelectionChanged so the text can also be
        /// refreshed without an event.
        /// </summary>
        public void DeviceSelectionForHookUp_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            HandleSelectionChanged();
        }
        /// <summary>
        /// A device selection updates InstallRavenswoodText only when its DeviceId matches a device
        /// in GlobalState.Account.Devices; an id not found there keeps the previous text. The
        /// no-device entry clears the text, and a null selection changes nothing.
        /// </summary>
        public void HandleSelectionChanged()
        {
            if (SelectedDeviceChangeItem != null && SelectedDeviceChangeItem.DeviceId != null)
            {
                GlobalState.Account.Devices.ToList().ForEach( device => {
                    if (device.Id.Equals(SelectedDeviceChangeItem.DeviceId))
                    {
                        InstallRavenswoodText = Resources.Tasks_Device_AddDevice_AddDeviceSlideoutKeyboardHookUpView.InstallRavenswoodTextFormat(SelectedDeviceChangeItem.Caption);
                    }    
                });
            }
            else if (SelectedDeviceChangeItem != null && selectedDeviceChangeItem.Caption.Equals(Resources.Tasks_Device_AddDevice_AddDeviceSlideoutKeyboardHookUpView.DeviceDropDownNoDeviceText))                
            {
                InstallRavenswoodText = System.String.Empty;
            }
        }
    }
}
