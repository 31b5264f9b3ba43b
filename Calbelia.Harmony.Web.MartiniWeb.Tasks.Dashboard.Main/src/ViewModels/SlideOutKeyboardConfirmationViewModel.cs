/*
 * Confirms making the selected dashboard device the account's texting device, moving the text role
 * off any current dongle device. On activation it loads keyboard locales once into global state,
 * then builds its title and text from the selected and dongle devices stored there. The OK click
 * starts a chain of asynchronous calls, each begun from the previous callback: change the texting
 * device, reload the account's activities, fetch button maps for the changed devices and active
 * activities, then restore those maps to defaults. The busy indicator spans the whole chain, and
 * the devices field carries the changed devices between its steps.
 */
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Ninject.Core;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using DeviceManager = Calbelia.Harmony.Web.Data.Web.DeviceManager;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels
{
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Data = Calbelia.Harmony.Web.Data;

   public class SlideOutKeyboardConfirmationViewModel : Library.WFM.Silverlight.Views.ViewModel
   {
      /// <summary>
      /// Provides background data access for device manager methods
      /// </summary>
      [Inject]
      public IWebDeviceManager WebDeviceManager { get; set; }

      /// <summary>
      /// Provides background data access for UserButtonMapping methods
      /// </summary>
      [Inject]
      public IWebUserButtonMappingManager WebUserButtonMappingManager { get; set; }

      /// <summary>
      /// Provides background data access for the UserAccountDirector methods
      /// </summary>
      [Inject]
      public IWebUserAccountDirector WebUserAccountDirector { get; set; }

      /// <summary>
      /// Set by HandleCancelButtonClick before it navigates to "cancel" and cleared on each
      /// activation; Deactivated reads it so that a cancel does not also trigger the "ok"
      /// navigation.
      /// </summary>
      bool isCancelClicked;

      /// <summary>
      /// Devices whose texting role changes in the current OK click, dongle first when there is
      /// one; filled by HandleOkButtonClick and read later by GetActivities_Completed to choose
      /// which button maps to reset.
      /// </summary>
      private ObservableCollection<Device> devices;
      private string faqNavigationUrl;
      private string slideOutText;
      private string slideOutConfirmationTitle;
      private Device dongleDevice;
      private Device selectedDevice;
      private List<Device> accountDevices;
      /// <summary>
      /// Holds the button maps from the latest fetch in GetButtonMapsCompleted, replaced as a whole
      /// each time.
      /// </summary>
      private ObservableCollection<AbstractButtonMap> deviceButtonMaps = new ObservableCollection<AbstractButtonMap>();
      private ObservableCollection<DeviceManager.KeyboardLocale> keyboardLocaleList;

      /// <summary>
      /// FAQ Page for Navigation
      /// </summary>
      public string FAQNavigationUrl
      {
         get { return faqNavigationUrl; }
         set
         {
            if (faqNavigationUrl != value)
            {
               faqNavigationUrl = value;
               RaisePropertyChanged("FAQNavigationUrl");
            }
         }
      }

      public SlideOutKeyboardConfirmationViewModel()
      {
      }

      /// <summary>
      /// Override Acitvated method
      /// </summary>
      protected override void Activated()
      {
         base.Activated();

         // Cleared on every activation so that a cancel from an earlier visit cannot suppress the
         // "ok" navigation on this one.
         isCancelClicked = false;
         base.Activated();
         // The locale list is cached in global state; only when it is absent is it fetched, and
         // UpdateProperties then runs from the fetch callback instead of here, so the texts are
         // filled on both paths.
         var isLocalesPresent = GlobalState.GetValue<ObservableCollection<DeviceManager.KeyboardLocale>>("temp/Locales");
         if (isLocalesPresent == null)
         {
            // This busy indicator stays on until the locale callback succeeds or Deactivated hides
            // it.
            UIStateHelper.ShowBusy();
            GetAllLocales();
         }
         else
         {
            UpdateProperties();
         }
      }

      /// <summary>
      /// On Deactive navigate to ok
      /// </summary>
      protected override void Deactivated()
      {
         base.Deactivated();
         // Hides any busy indicator left on by an unfinished locale fetch or OK chain.
         UIStateHelper.HideBusy();
         if (!isCancelClicked)
         {
            Navigate("ok");
         }
      }

      private void UpdateProperties()
      {
         string harmonyModelname = GlobalState.Product.DisplayName;
         // The account's devices are copied into a new list; UpdateMyDataCompleted later edits
         // entries in it and writes it back as the account's device collection.
         AccountDevices = GlobalState.Account.Devices.ToList();
         SelectedDevice = GlobalState.GetValue<Device>("temp/DashboardSelectedDevice");
         string selectedDeviceName = Device.GetName(SelectedDevice);
         // The dongle device has to be set before IsDongleAssociated is read below, because that
         // property is derived from it; a null value selects the text with no current dongle.
         CurrentDongleDevice = GlobalState.GetValue<Device>("temp/DashboardDongleDevice");
         string dongleDeviceName = Device.GetName(CurrentDongleDevice);
         
         SlideOutConfirmationTitle = Dashboard.Main.Resources.Tasks_Dashboard_Main_SlideOutKeyboardConfirmationView.SlideOutConfirmationTitleFormat(selectedDeviceName);
         // With a dongle, the text names both the dongle and the selected device; without one, it
         // names only the selected device, alongside the product's display name.
         if (IsDongleAssociated)
         {
             SlideOutText = Dashboard.Main.Resources.Tasks_Dashboard_Main_SlideOutKeyboardConfirmationView.SlideOutTextFormat(harmonyModelname, dongleDeviceName, selectedDeviceName, dongleDeviceName, selectedDeviceName, dongleDeviceName, selectedDeviceName);
         }
         else
         {
             SlideOutText = Dashboard.Main.Resources.Tasks_Dashboard_Main_SlideOutKeyboardConfirmationView.SlideOutTextNoCurrentDongleFormat(harmonyModelname, selectedDeviceName, selectedDeviceName, selectedDeviceName);
         }
         
         FAQNavigationUrl = GlobalState.GetValue<string>("/martiniweb/harmony800DeviceInCompatibilityFAQUrl");
      }


      /// <summary>
      /// Slide Out text
      /// </summary>
      public string SlideOutText
      {
         get { return slideOutText; }
         set
         {
            if (slideOutText != value)
            {
               slideOutText = value;
               RaisePropertyChanged("SlideOutText");
            }
         }
      }

      /// <summary>
      /// Slide Out confirmation title
      /// </summary>
      public string SlideOutConfirmationTitle
      {
         get { return slideOutConfirmationTitle; }
         set
         {
            if (slideOutConfirmationTitle != value)
            {
               slideOutConfirmationTitle = value;
               RaisePropertyChanged("SlideOutConfirmationTitle");
            }
         }
      }

      /// <summary>
      /// Current Dongle Device
      /// </summary>
      public Device CurrentDongleDevice
      {
         get { return dongleDevice; }
         set
         {
            if (dongleDevice != value)
            {
               dongleDevice = value;
               RaisePropertyChanged("CurrentDongleDevice");
               // IsDongleAssociated has no backing field, so its change is announced here whenever
               // the dongle device changes.
               RaisePropertyChanged("IsDongleAssociated");
            }
         }
      }

      /// <summary>
      /// Gets the flag about the dongle device presence
      /// </summary>
      public bool IsDongleAssociated
      {
         get { return CurrentDongleDevice!=null ; }
      }

      /// <summary>
      /// Selected Device
      /// </summary>
      public Device SelectedDevice
      {
         get { return selectedDevice; }
         set
         {
            if (selectedDevice != value)
            {
               selectedDevice = value;
               RaisePropertyChanged("SelectedDevice");
            }
         }
      }

      /// <summary>
      /// AccountDevices
      /// </summary>
      public List<Device> AccountDevices
      {
         get { return accountDevices; }
         set
         {
            // There is no equality check here, so every assignment raises the notification, even
            // for the same list.
            accountDevices = value;
            RaisePropertyChanged("AccountDevices");
         }
      }

      /// <summary>
      /// RemoteImagePath
      /// </summary>
      public string RemoteImagePath
      {
         get
         {
            // Computed on each read from the asset path setting and the product's model name; no
            // change notification is ever raised for it.
            return Dashboard.Main.Resources.Tasks_Dashboard_Main_SlideOutKeyboardConfirmationView.RemoteImagePathFormat(GlobalState.GetValue<string>("/martiniWeb/assetPath"), GlobalState.Product.HarmonyModelName);
         }
      }

      /// <summary>
      /// KeyboardLocaleList
      /// </summary>
      public ObservableCollection<DeviceManager.KeyboardLocale> KeyboardLocaleList
      {
         get { return keyboardLocaleList; }
         set
         {
            keyboardLocaleList = value;
            RaisePropertyChanged("KeyboardLocaleList");
         }
      }

      /// <summary>
      /// Donglee Image Path
      /// </summary>
      public string DongleImagePath
      {
         get { return Dashboard.Main.Resources.Tasks_Dashboard_Main_SlideOutKeyboardConfirmationView.DongleImagePathFormat(GlobalState.GetValue<string>("/martiniWeb/assetPath")); }
      }

      /// <summary>
      /// To handle Slideout Ok button click 
      /// </summary>
      public void HandleOkButtonClick()
      {
         // This busy indicator stays on through the whole callback chain and is hidden only in
         // ResetToDefaultButtonMapsCompleted or on the failure path of UpdateMyDataCompleted.
         UIStateHelper.ShowBusy();

         devices = new ObservableCollection<Device>();
         var deviceOperations = new ObservableCollection<TransportTypeOperation>();
         // The selected device takes over the current dongle's charset; with no dongle it falls
         // back to the Id of the default dongle locale, as a string.
         SelectedDevice.RegionalCharset = CurrentDongleDevice != null ? CurrentDongleDevice.RegionalCharset : GetLocaleForSelectedCountry();

         // The first operation always gives the selected device Text control with the charset
         // chosen above.
         deviceOperations.Add(new TransportTypeOperation
         {
            AccountId = GlobalState.Account.Id,
            DeviceId = SelectedDevice.Id,
            RegionalCharset = SelectedDevice.RegionalCharset,
            AdditionalControlType = Data.Web.ControlType.Text
         });


         // A dongle with an id gets a second operation moving it to None with no charset. For
         // example, with dongle D and selected device S, the operations are [S Text, D None] and
         // devices is [D, S]; with no dongle, or a dongle whose Id is null, both hold only S.
         if (CurrentDongleDevice != null && CurrentDongleDevice.Id != null)
         {
            deviceOperations.Add(new TransportTypeOperation
                                    {
                                       AccountId = GlobalState.Account.Id,
                                       DeviceId = CurrentDongleDevice.Id,
                                       RegionalCharset = null,
                                       AdditionalControlType = Data.Web.ControlType.None
                                    });
            devices.Add(CurrentDongleDevice);
            devices.Add(SelectedDevice);
            WebUserAccountDirector.OnTextingDeviceChangedAsync(GlobalState.Account.Id, deviceOperations, UpdateMyDataCompleted, null);
         }
         else
         {
            devices.Add(SelectedDevice);
            WebUserAccountDirector.OnTextingDeviceChangedAsync(GlobalState.Account.Id, deviceOperations, UpdateMyDataCompleted, null);
         }

      }

      /// <summary>
      /// Gets all keyboard locales
      /// </summary>
      private void GetAllLocales()
      {
         // Locales are requested with the account's first device id, so the account needs at least
         // one device at this point.
         WebDeviceManager.GetKeyboardLocalesAsync(GlobalState.Account.Devices[0].Id, GetKeyboardLocalesCompleted, null);
      }

      protected void GetKeyboardLocalesCompleted(ObservableCollection<DeviceManager.KeyboardLocale> keyboardLocales, ResponseData responseData)
      {
         // On an error or cancellation nothing happens here, so the busy indicator stays shown and
         // the texts stay unfilled until deactivation.
         if (responseData.Error == null && !responseData.Cancelled)
         {
            UIStateHelper.HideBusy();
            // Caching under "temp/Locales" lets later activations skip the request and fill the
            // texts straight away.
            GlobalState.SetValue("temp/Locales", keyboardLocales);
            UpdateProperties();
         }
      }

      /// <summary>
      /// To process DeleteButton Map method complete
      /// </summary>
      /// <param name="responseData">responseData</param>
      protected void DeleteButtonMapsCompleted(ResponseData responseData)
      {
         // An error is rethrown on the callback and a cancellation becomes an exception; success
         // needs no further action.
         if (responseData.Error != null)
         {
            throw responseData.Error;
         }

         if (responseData.Cancelled)
         {
            throw new Exception("Deletion of ButtonMap was cancelled");
         }
      }

      /// <summary>
      /// to get Device Locale for Selected Device Country
      /// </summary>
      private string GetLocaleForSelectedCountry()
      {
         var tempDevice = new DeviceManager.KeyboardLocale();
         // The default dongle locale's Id is returned as a string so it can serve as the regional
         // charset.
         return DeviceOperationHelper.GetDongleDeviceDefaultLocale().Id.ToString();
      }

      /// <summary>
      /// to Update MyData
      /// </summary>
      /// <param name="results">results</param>
      /// <param name="responseData">responseData</param>
      protected void UpdateMyDataCompleted(Dictionary<Guid, AbstractId> results, ResponseData responseData)
      {
         if (responseData.Error == null && !responseData.Cancelled)
         {
            // Local state now follows the server: dongle to None, selected device to Text.
            // UpdateDeviceControlType finds the entry in AccountDevices by id, and the held object
            // is also set directly, so both carry the new type whether or not they are the same
            // instance.
            if (CurrentDongleDevice != null)
            {
               UpdateDeviceControlType(CurrentDongleDevice.Id, Data.Web.ControlType.None);
               CurrentDongleDevice.AdditionalControlType = Data.Web.ControlType.None;
            }
            UpdateDeviceControlType(SelectedDevice.Id, Data.Web.ControlType.Text);
            SelectedDevice.AdditionalControlType = Data.Web.ControlType.Text;
            // The selected device becomes the dashboard's dongle device, the account's devices are
            // replaced by a new collection built from the edited list, and the attached flag is
            // set.
            GlobalState.SetValue("temp/DashboardDongleDevice", SelectedDevice);
            GlobalState.Account.Devices = new ObservableCollection<Device>(AccountDevices);
            GlobalState.SetValue("temp/DashboardIsDongleDeviceAttached", true);
            // The chain continues by reloading activities, whose callback starts the button map
            // reset.
            ServiceLocator.GetInstance().Get<ActivityStore>().GetActivities(GetActivities_Completed);
         }
         else
         {
            // On failure the busy indicator is hidden and the error text (empty when only
            // cancelled) is logged with the cancel flag; then the error is rethrown, or a
            // cancellation becomes a generic exception.
            UIStateHelper.HideBusy();
            ClientSideLogger.Log(TargetOperation.Update, UserEventType.Action, TargetType.Account, SubType.Text,
                                  new NameValuePair { Name = "Error", Value = responseData.Error != null ? responseData.Error.ToString() : string.Empty },
                                  new NameValuePair { Name = "OccuredDuring", Value = "Occured during updating the  texting device." },
                                  new NameValuePair { Name = "IsResponseDataCancelled", Value = responseData.Cancelled.ToString() });

            if (responseData.Error != null)
            {
               throw responseData.Error;
            }

            throw new Exception("OnTextingDeviceChanged operation failed; call cancelled");
         }
      }

      private void GetActivities_Completed(ObservableCollection<Activity> activities, ResponseData responseData)
      {
         // The existing activity collection is cleared and refilled in place rather than replaced,
         // so anything holding that collection sees the new contents; it is created only when
         // missing.
         if (GlobalState.Account.Activities == null)
         {
            GlobalState.Account.Activities = new ObservableCollection<Activity>();
         }
         GlobalState.Account.Activities.Clear();

         activities.ToList().ForEach(a => GlobalState.Account.Activities.Add(a));
         // The devices used here are the ones captured by HandleOkButtonClick for this OK click.
         ResetDeviceAndActivityButtonMaps(devices);
      }

      /// <summary>
      /// Update device control type with the given deviceid with dongle
      /// </summary>
      /// <param name="deviceId">device id</param>
      /// <param name="controlType"> control type</param>
      private void UpdateDeviceControlType(DeviceId deviceId, Data.Web.ControlType controlType)
      {
         // The first entry with an equal DeviceId is updated; when there is no match the list is
         // left unchanged.
         var device = AccountDevices.Where(dev => dev.DeviceId.Equals(deviceId)).FirstOrDefault();
         if (device != null)
         {
            device.AdditionalControlType = controlType;
         }
      }

      /// <summary>
      /// To cancle button click
      /// </summary>
      public void HandleCancelButtonClick()
      {
         // The flag is set before navigating so that Deactivated skips its own "ok" navigation.
         isCancelClicked = true;
         Navigate("cancel");
      }

      /// <summary>
      /// Resets the devices and activities buttonmaps
      /// </summary>
      /// <param name="devices">devices</param>
      private void ResetDeviceAndActivityButtonMaps(ObservableCollection<Device> devices)
      {
         // Only the ids of the devices whose texting role changed are sent.
         ObservableCollection<AbstractId> deviceIds = new ObservableCollection<AbstractId>();

         foreach (Device device in devices)
         {
            deviceIds.Add(device.Id);
         }

         // The activity ids sent are those of the activities currently on.
         var activityIds = GetActivitiesWithParticipatingDevices(devices);

         // The fetch is scoped to the current remote skin, the account and the active surface, and
         // its result goes to GetButtonMapsCompleted.
         WebUserButtonMappingManager.GetButtonMapsAsync(deviceIds, activityIds,
            (long)GlobalState.CurrentRemote.GlobalRemoteSkinId, GlobalState.Account.Id, GlobalState.ActiveSurfaceId,
            GetButtonMapsCompleted, null);

      }


      /// <summary>
      /// Gets button maps asynchronous
      /// </summary>
      /// <param name="buttonMaps">button map list</param>
      /// <param name="responseData">reponse data</param>
      private void GetButtonMapsCompleted(ObservableCollection<AbstractButtonMap> buttonMaps, ResponseData responseData)
      {
         try
         {
            // An error or cancellation becomes an exception, and the catch block rethrows it
            // unchanged.
            if (responseData.Error != null)
            {
               throw responseData.Error;
            }

            if (responseData.Cancelled)
            {
               throw new Exception("Operation cancelled");
            }
            deviceButtonMaps = buttonMaps;

            ObservableCollection<AbstractId> buttonMapId = new ObservableCollection<AbstractId>();
            // Surface ids are stamped on the maps before their ids are collected for the restore.
            FillSurfaceData(deviceButtonMaps);
            foreach (AbstractButtonMap map in deviceButtonMaps)
            {
               buttonMapId.Add(map.ButtonMapId);
            }

            // Restoring the maps to defaults is the last call in the chain and completes in
            // ResetToDefaultButtonMapsCompleted.
            WebUserButtonMappingManager.RestoreToDefaultButtonMapsAsync(buttonMapId, ResetToDefaultButtonMapsCompleted);
         }
         catch (Exception)
         {
            throw;
         }
      }


      /// <summary>
      /// Fill Surfaceid data
      /// </summary>
      /// <param name="buttonMaps">button maps</param>
      public static void FillSurfaceData(ObservableCollection<AbstractButtonMap> buttonMaps)
      {
         foreach (var buttonmap in buttonMaps)
         {
            // Both surface fields are set to the active surface, editing the maps in the given
            // collection in place.
            buttonmap.ButtonMapSurfaceId = GlobalState.ActiveSurfaceId;
            buttonmap.SurfaceId = buttonmap.ButtonMapSurfaceId;
         }
      }

      /// <summary>
      /// Resets the buttonmaps  to default  
      /// </summary>
      private void ResetToDefaultButtonMapsCompleted(ResponseData responseData)
      {
         if (responseData.Error != null)
         {
            throw responseData.Error;
         }

         if (responseData.Cancelled)
         {
            throw new Exception("Operation cancelled");
         }
         // Only after the restore succeeds is the busy indicator hidden and the view sent to
         // "cancel".
         UIStateHelper.HideBusy();
         Navigate("cancel");
      }

      /// <summary>
      /// Gets the activity ids of the participating devices
      /// </summary>
      /// /// <param name="devices">devices</param>
      private ObservableCollection<AbstractId> GetActivitiesWithParticipatingDevices(ObservableCollection<Device> devices)
      {
         // get the ActivityIds
         var activityIds = new ObservableCollection<AbstractId>();

         // Every activity in the account's collection whose State is On contributes its Id; a null
         // collection gives an empty list.
         var lastFiveAcivity = GlobalState.Account.Activities;
         if (lastFiveAcivity != null)
         {
            // building a list of activityIds of the activities that are on
            foreach (var activity in lastFiveAcivity)
            {
               if (activity.State == ActivityState.On)
               {
                  activityIds.Add(activity.Id);
               }

            }
         }
         return activityIds;
      }
   }
}
