/*
 * Code-behind for a control where the user confirms a device model or picks one of the suggested
 * matches. Once loaded, it relays view-model outcomes (invalid input, original, suggested or
 * multi-code device added, duplicate devices, IP-control devices, UI blocking) outward as its own
 * events. OK sends the selected device down one of four paths. Home-automation devices first
 * download FAQ text and then verify. IP-control or HEOS devices request global device details. Hue
 * lighting only releases the UI, and any other device is verified directly. After any device is
 * added in the incorrect-model fix flow, a replace-device request is published.
 */
using System;
using System.Collections.ObjectModel;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.Models.Messages;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels;
using Ninject.Core;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls
{
    /// <summary>
    /// Model typo user control
    /// </summary>
    public partial class ModelTypoUserControl
    {
        #region Fields

        /// <summary>
        /// Created anew on each OK press for a home-automation device; the completion handler reads
        /// the current view model, not state captured at download time.
        /// </summary>
        WebClient faqClient;

        #endregion Fields

        #region Events

        /// <summary>
        /// None of the above option selected event
        /// </summary>
        public event EventHandler NoneOfTheAboveSelected;

        /// <summary>
        /// Original device event
        /// </summary>
        public event EventHandler OriginalDeviceSelected;

        /// <summary>
        /// Suggested device selected
        /// </summary>
        public event EventHandler SuggestedDeviceSelected;

        /// <summary>
        /// Suggested multicode device selected
        /// </summary>
        public event EventHandler SuggestedMultiCodeDeviceSelected;

        /// <summary>
        /// OK Clicked
        /// </summary>
        public event EventHandler OKClicked;

        /// <summary>
        /// Second hue added event
        /// </summary>
        public event EventHandler AlertSecondHueAdded;

        /// <summary>
        /// Second nest added event
        /// </summary>
        public event EventHandler AlertSecondNestAdded;

        /// <summary>
        /// Device with IP control added event
        /// </summary>
        public event EventHandler DeviceWithIPControlAdded;

        #endregion Events

        #region Constructor/Destructor

        /// <summary>
        /// Initializes a new instance of the ModelTypoUserControl class
        /// </summary>
        public ModelTypoUserControl()
        {
            InitializeComponent();
            // View-model events are wired on Loaded rather than here, so that handler runs first
            // and then unsubscribes itself.
            Loaded += new RoutedEventHandler(ModelTypoUserControl_Loaded);
        }

        #endregion Constructor/Destructor

        #region Control Events

        /// <summary>
        /// Handles Page_Loaded event
        /// </summary>
        void ModelTypoUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Resets the OK button and Yes radio before any forwarded event can arrive.
            SetInitParameters();

            ((ModelTypoUserControlModel)ViewModel).InvalidInput += new EventHandler(ModelTypoView_InvalidInput);
            ((ModelTypoUserControlModel)ViewModel).OriginalDeviceAdded += new EventHandler(ModelTypoView_OriginalDeviceAdded);
            ((ModelTypoUserControlModel)ViewModel).SuggestedDeviceAdded += new EventHandler(ModelTypoView_SuggestedDeviceAdded);
            ((ModelTypoUserControlModel)ViewModel).SuggestedMultiCodeDeviceAdded += new EventHandler(ModelTypoView_SuggestedMultiCodeDeviceAdded);
            ((ModelTypoUserControlModel)ViewModel).ContentReloaded += new EventHandler(ModelTypoUserControl_ContentReloaded);
            ((ModelTypoUserControlModel)ViewModel).SecondHueAdded += new EventHandler(ModelTypoUserControl_SecondHueAdded);
            ((ModelTypoUserControlModel)ViewModel).DuplicateHADeviceAdded += new EventHandler(ModelTypoUserControl_SecondNestAdded);
            ((ModelTypoUserControlModel)ViewModel).IpControlDeviceAdded += new EventHandler(ModelTypoUserControl_IpControlDeviceAdded);
            ((ModelTypoUserControlModel)ViewModel).BlockUI += new EventHandler(ModelTypoUserControl_BlockUI);
            ((ModelTypoUserControlModel)ViewModel).ReleaseUI += new EventHandler(ModelTypoUserControl_ReleaseUI);

            //unsubscribe do not repeat events
            Loaded -= new RoutedEventHandler(ModelTypoUserControl_Loaded);
        }

        /// <summary>
        /// Handles Block UI
        /// </summary>
        void ModelTypoUserControl_BlockUI(object sender, System.EventArgs e)
        {
            UIStateHelper.SuspendUI();
        }

        /// <summary>
        /// Handles unblock UI
        /// </summary>
        void ModelTypoUserControl_ReleaseUI(object sender, System.EventArgs e)
        {
            UIStateHelper.ResumeUI();
            // Pairs with the Disabled state set in OkButton_Click, marking the OK action finished
            // once the view model releases the UI.
            OkButton.ActionCompleted();
        }

        /// <summary>
        /// Handles ModelTypoUserControl_ContentReloaded event
        /// </summary>
        void ModelTypoUserControl_ContentReloaded(object sender, EventArgs e)
        {
            // Clears the selection before resetting the controls, so after a reload OK stays
            // disabled until a match or Yes is chosen again.
            SetDefaultSelection();
            SetInitParameters();
        }

        /// <summary>
        /// Model typo control invalid input event handler
        /// </summary>
        void ModelTypoView_InvalidInput(object sender, EventArgs e)
        {
            if (NoneOfTheAboveSelected != null)
            {
                // Invalid input from the view model surfaces as NoneOfTheAboveSelected, passing
                // the original args through.
                NoneOfTheAboveSelected(this, e);
            }
        }

        /// <summary>
        /// Model typo user control second hue add event
        /// </summary>
        void ModelTypoUserControl_SecondHueAdded(object sender, EventArgs e)
        {
            if (AlertSecondHueAdded != null)
            {
                // Unlike the invalid-input and duplicate handlers, this forwards EventArgs.Empty
                // rather than the incoming args.
                AlertSecondHueAdded(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Model typo user control second nest add event
        /// </summary>
        void ModelTypoUserControl_SecondNestAdded(object sender, EventArgs e)
        {
            // Raised for the view model's DuplicateHADeviceAdded event, as wired in the Loaded
            // handler.
            if (AlertSecondNestAdded != null)
            {
                AlertSecondNestAdded(this, e);
            }
        }

        /// <summary>
        /// Model typo user control IP control add event
        /// </summary>
        void ModelTypoUserControl_IpControlDeviceAdded(object sender, EventArgs e)
        {
            if (DeviceWithIPControlAdded != null)
            {
                DeviceWithIPControlAdded(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Model typo control original device added
        /// </summary>
        void ModelTypoView_OriginalDeviceAdded(object sender, EventArgs e)
        {
            if (OriginalDeviceSelected != null)
            {
                OriginalDeviceSelected(this, EventArgs.Empty);
            }

            // Runs after subscribers are notified, whether or not anyone listened.
            OnDeviceReplaced();
        }

        /// <summary>
        /// Model typo control suggested device added
        /// </summary>
        void ModelTypoView_SuggestedDeviceAdded(object sender, EventArgs e)
        {
            if (SuggestedDeviceSelected != null)
            {
                SuggestedDeviceSelected(this, EventArgs.Empty);
            }

            OnDeviceReplaced();
        }

        /// <summary>
        /// Model typo control suggested multicode device added
        /// </summary>
        void ModelTypoView_SuggestedMultiCodeDeviceAdded(object sender, EventArgs e)
        {
            if (SuggestedMultiCodeDeviceSelected != null)
            {
                SuggestedMultiCodeDeviceSelected(this, EventArgs.Empty);
            }

            // Each of the three add paths ends here, so the replace request follows every kind of
            // device addition.
            OnDeviceReplaced();
        }

        private static void OnDeviceReplaced()
        {
            // Does nothing unless global state flags the incorrect-model fix flow; GetValue<bool>
            // gives the flag used to take this branch.
            bool isDeviceFix = GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber");

            if (isDeviceFix)
            {
                var replaceDeviceInfo = GlobalState.GetValue<ReplaceDevicesInfo>("/martiniWeb/replaceDeviceInfo");
                // With the flag set but no stored replace info, nothing is published.
                if (replaceDeviceInfo != null)
                {
                    ReplaceDeviceRequest replaceDeviceRequest = new ReplaceDeviceRequest()
                    {
                        ExistingDeviceId = replaceDeviceInfo.ExistingDeviceId,
                        ReplacementDeviceId = replaceDeviceInfo.ReplacementDeviceId
                    };

                    // Sends the existing and replacement ids to whichever component subscribes to
                    // ReplaceDeviceRequest through the messenger.
                    Messenger.Publish(replaceDeviceRequest);
                }
            }
        }

        /// <summary>
		/// Ok button click event handler
		/// </summary>
		private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            var model = (ModelTypoUserControlModel)ViewModel;

            // Disabled up front so another click cannot start a second pass; selecting a match or
            // Yes enables it again.
            OkButton.IsEnabled = false;
            var deviceCache = ServiceLocator.GetInstance().Get<WebManufacturerCache>();
            // The FAQ path needs a selection, a manufacturer cache to build the FAQ URL, and a
            // device that global state classes as home automation.
            if (model.SelectedDevice != null && deviceCache != null && GlobalState.IsHomeAutomationDevice(model.SelectedDevice))
            {
                // The OpenAuth check and the download are queued through SmartDispatcher rather
                // than run inline in the click handler.
                SmartDispatcher.BeginInvoke(() =>
                {
                    // Captured before the check so the URL below can fall back to the account's
                    // identifier when there is no active remote.
                    var origPid = GlobalState.Account.OriginalProductIdentifier;
                    try
                    {
                        // Applies only when the product has HomeAutomation, HCOpenAuth is
                        // unsupported, an active remote exists in a non-Hub mode, and the
                        // manufacturer is not "philips" in any letter case. Any exception here is
                        // swallowed so the FAQ download below still starts.
                        if (GlobalState.Product.HasCapability(SupportedCapability.HomeAutomation) && !GlobalState.IsHCCapabilitySupported(SupportedCapability.HCOpenAuth) && GlobalState.ActiveRemote != null && GlobalState.ActiveRemote.Mode != MyHarmonyRemoteModes.Hub && !model.SelectedDevice.Manufacturer.Equals("philips", StringComparison.InvariantCultureIgnoreCase))
                        {
                            //this selected device is hc + openauth and non openauth device hub
                            GlobalState.IsHCOpenAuthDevice(new Calbelia.Harmony.Web.Data.Web.Device() { Manufacturer = model.SelectedDevice.Manufacturer, ModelNumber = model.SelectedDevice.ModelNumber, DeviceType = model.SelectedDevice.DeviceType });
                        }
                    }
                    catch
                    {

                    }

                    faqClient = new WebClient();
                    faqClient.DownloadStringCompleted += new DownloadStringCompletedEventHandler(faqClient_DownloadStringCompleted);
                    // FAQ URL is built from manufacturer, model number and the active remote's
                    // original product identifier, or the identifier captured above when no active
                    // remote is set.
                    faqClient.DownloadStringAsync(new Uri(deviceCache.GetFAQUrl(model.SelectedDevice.Manufacturer, model.SelectedDevice.ModelNumber, GlobalState.Account.ActiveRemote != null ? GlobalState.Account.ActiveRemote.OriginalProductIdentifier : origPid)));
                });
            }
            else
            {
                // Hue lighting devices skip both verification and the details request and only
                // raise ReleaseUI.
                if (!model.IsHueLightingDevice())
                {
                    // Example: with the Heos capability, model "HEOS 7" lowercases to "heos 7",
                    // which starts with "heos", so it takes this path even if the manufacturer
                    // does not support IP control.
                    if (model.SelectedDevice != null && (((ModelTypoUserControlModel)ViewModel).IsSupportsIPControl(model.SelectedDevice.Manufacturer) || (GlobalState.Product.HasCapability(SupportedCapability.Heos) && model.SelectedDevice.ModelNumber.ToLower().StartsWith("heos"))))
                    {
                        var dev = model.SelectedDevice;
                        PublicDeviceSearchMatch pDev = new PublicDeviceSearchMatch()
                        {
                            Manufacturer = dev.Manufacturer,
                            DeviceModel = dev.ModelNumber,
                            Id = new PublicGlobalDeviceId() { Value = dev.DefaultPublicId },
                            DeviceType = dev.DeviceType
                        };

                        // The match is stored globally under this key before the details request,
                        // so code handling the result can read which device was chosen.
                        GlobalState.SetValue("/martiniWeb/SelectedDeviceMatch", pDev);

                        // A one-element list holding the device's default public id, in the
                        // collection type GetGlobalDevicesAsync takes.
                        var ids = new ObservableCollection<long>();
                        ids.Add(dev.DefaultPublicId);

                        //get device details
                        ((ModelTypoUserControlModel)ViewModel).GetGlobalDevicesAsync(ids, false);
                    }
                    else
                    {
                        ((ModelTypoUserControlModel)ViewModel).VerifyDevice();
                    }
                }
                else
                {
                    // Goes back through the view model's ReleaseUI event to
                    // ModelTypoUserControl_ReleaseUI, which resumes the UI and completes the OK
                    // button.
                    model.RaiseReleaseUI();
                }
            }
        }

        /// <summary>
        /// Handles DownloadStringCompleted event
        /// </summary>
        void faqClient_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            string faqContent = string.Empty;
            // Success needs both no error and a non-empty body; an empty 200 response falls into
            // the fallback branch.
            if (e.Error == null && !string.IsNullOrEmpty(e.Result))
            {
                faqContent = e.Result.ToString();
            }
            else
            {
                ModelTypoUserControlModel model = ((ModelTypoUserControlModel)ViewModel);
                // Fallback text is chosen by device class: unsupported home-automation devices get
                // the formatted go-to-mobile message with manufacturer and model, blocked
                // home-control devices get a fixed string, and any other device keeps empty
                // content.
                if (model.SelectedDevice != null && GlobalState.IsNonSupportedHomeAutomationDevice(model.SelectedDevice))
                {
                    faqContent = string.Format(Tasks_Device_AddDevice_ModelTypoView.GoToMobileText, model.SelectedDevice.Manufacturer + " " + model.SelectedDevice.ModelNumber);
                }
                else if (GlobalState.IsBlockedHomeControlDevice(model.SelectedDevice))
                {
                    faqContent = @"Not Supported.";
                }

                // Error log
                string resultString = e.Error == null ? " 200 response code with no content" : e.Error.Message;
                // Logs the failure with the device description, or an empty string when nothing is
                // selected, followed by the account's original product identifier.
                ClientSideLogger.Log(
                    TargetOperation.AddDevice,
                    UserEventType.Error,
                    TargetType.Device,
                    SubType.Report,
                    new NameValuePair() { Name = "Device", Value = (model.SelectedDevice != null ? "Manufacturer : " + model.SelectedDevice.Manufacturer + " Model : " + model.SelectedDevice.ModeName : string.Empty) + " Product Identifier : " + GlobalState.Account.OriginalProductIdentifier },
                    new NameValuePair() { Name = "comment", Value = "ModelSearchUserControlModel : faqClient_DownloadStringCompleted" + resultString });
            }

            // FaqContent is written even when empty, and VerifyDevice is called below whatever the
            // download outcome.
            if (((ModelTypoUserControlModel)ViewModel).SelectedDevice != null)
            {
                ((ModelTypoUserControlModel)ViewModel).SelectedDevice.FaqContent = faqContent;
            }

            ((ModelTypoUserControlModel)ViewModel).VerifyDevice();
        }

        /// <summary>
        /// Handles device matches selection change event
        /// </summary>
        private void DeviceMatches_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Picking a match and answering Yes exclude each other, so a new match unchecks Yes
            // and makes OK available.
            RadionButtonYes.IsChecked = false;
            OkButton.IsEnabled = true;
        }

        /// <summary>
        /// Yes radio button click event handler
        /// </summary>
        private void YesRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // Yes clears the selected match before checking itself, the reverse of the selection
            // handler.
            SetDefaultSelection();
            RadionButtonYes.IsChecked = true;
            OkButton.IsEnabled = true;
        }

        /// <summary>
        /// No radio button clicl event handler
        /// </summary>
        private void NoRadioButton_Checked(object sender, RoutedEventArgs e)
        {
        }

        #endregion Control Events

        #region Private Methods

        /// <summary>
        /// Method set default selection
        /// </summary>
        private void SetDefaultSelection()
        {
            ((ModelTypoUserControlModel)ViewModel).SelectedDevice = null;
        }

        /// <summary>
        /// Set control inital states
        /// </summary>
        private void SetInitParameters()
        {
            // Initial state: OK disabled and Yes unchecked until the user picks a match or Yes.
            OkButton.IsEnabled = false;
            RadionButtonYes.IsChecked = false;
        }

        private void No_Click(object sender, RoutedEventArgs e)
        {
            if (OKClicked != null)
            {
                // The No button raises OKClicked, not a separate no event.
                OKClicked(this, EventArgs.Empty);
            }
        }

        #endregion Private Methods
    }
}
