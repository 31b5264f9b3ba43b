/*
 * Shows the close matches that the model search stored under SearchResultKey and turns the user's
 * choice into one of its events. LoadContent rebuilds the device list and clears the choice when
 * the state list changes or that key is written. VerifyDevice checks in turn for no choice
 * (private flow), the device limit, a second Hue or duplicate home-automation device, and a match
 * for the chosen id, then hands the match to SearchGlobalDevice, whose outcome SearchCompleted
 * maps to an event. GetGlobalDevicesAsync fetches the catalogue entry first and then runs
 * VerifyDevice; its flag picks the suggested or IP-control event.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using Ninject.Core;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;

    /// <summary>
    /// "Did you mean": the close matches of a model search that found no exact match. The user
    /// picks one of them (it is added to the account) or keeps the model as typed (a private
    /// device).
    /// </summary>
    public class ModelTypoUserControlModel : ViewModel
    {
        #region Fields

        /// <summary>
        /// Resource key prefix: a DefaultPublicId of 123 is looked up as "GlobalDeviceId_123".
        /// </summary>
        private const string CONSTGLOBALDEVICEID = "GlobalDeviceId_";

        /// <summary>
        /// One display device per search match, in the same order.
        /// </summary>
        private ObservableCollection<Data.Web.Device> m_Matches = new ObservableCollection<Data.Web.Device>();
        /// <summary>
        /// The raw matches, kept so VerifyDevice can find the match of the chosen device by id.
        /// </summary>
        private ObservableCollection<PublicDeviceSearchMatch> m_SearchMatches = new ObservableCollection<PublicDeviceSearchMatch>();
        private Data.Web.Device m_SelectedDevice;
        private Data.Web.Device m_TypedDevice;
        /// <summary>
        /// True by default and after each LoadContent; only GetGlobalDevicesAsync with false clears
        /// it, and SearchCompleted reads it.
        /// </summary>
        private bool m_AddAsSuggested = true;

        #endregion Fields

        #region Events

        /// <summary>
        /// Raised with ModelTypoArgs: with ShowDeviceLimitExceededPopUp set at the device limit,
        /// plain when no match has the chosen id.
        /// </summary>
        public event EventHandler InvalidInput;
        public event EventHandler OriginalDeviceAdded;
        public event EventHandler SuggestedDeviceAdded;
        public event EventHandler SuggestedMultiCodeDeviceAdded;
        public event EventHandler ContentReloaded;
        public event EventHandler SecondHueAdded;
        public event EventHandler DuplicateHADeviceAdded;
        public event EventHandler IpControlDeviceAdded;

        #endregion Events

        #region Properties

        /// <summary>
        /// Both managers are passed on to SearchGlobalDevice, which does the adding.
        /// </summary>
        [Inject]
        public IWebDeviceManager DeviceManager { get; set; }

        [Inject]
        public IWebGlobalDeviceManager GlobalDeviceManager { get; set; }

        /// <summary>
        /// The device as the user typed it.
        /// </summary>
        public Data.Web.Device TypedDevice
        {
            get { return m_TypedDevice; }
            set
            {
                m_TypedDevice = value;
                RaisePropertyChanged("TypedDevice");
            }
        }

        /// <summary>
        /// The devices the search suggests.
        /// </summary>
        public ObservableCollection<Data.Web.Device> Matches
        {
            get { return m_Matches; }
            set
            {
                m_Matches = value;
                RaisePropertyChanged("Matches");
            }
        }

        /// <summary>
        /// The suggestion chosen; null keeps the device as typed.
        /// </summary>
        public Data.Web.Device SelectedDevice
        {
            get { return m_SelectedDevice; }
            set
            {
                m_SelectedDevice = value;
                RaisePropertyChanged("SelectedDevice");
            }
        }

        #endregion Properties

        #region Overrides

        /// <summary>
        /// Any change of the state list reloads the matches.
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();
            LoadContent();
        }

        protected override void StateChanged(StateType stateType, string key)
        {
            base.StateChanged(stateType, key);
            // Of all global keys only the search result triggers a reload.
            if (stateType == StateType.GlobalState && key == ModelSearchUserControlModel.SearchResultKey)
            {
                LoadContent();
            }
        }

        #endregion Overrides

        #region Operations

        /// <summary>
        /// Makes the protected release callable from the view.
        /// </summary>
        public new void RaiseReleaseUI()
        {
            base.RaiseReleaseUI();
        }

        /// <summary>
        /// Whether the chosen suggestion is a lighting device not set up through this flow.
        /// </summary>
        public bool IsHueLightingDevice()
        {
            if (SelectedDevice == null)
            {
                return false;
            }

            // Listed when the resource holds a non-empty entry for the device's key; a missing
            // entry yields null and so false.
            return !String.IsNullOrEmpty(NotSupportedLightingDevices.ResourceManager.GetString(CONSTGLOBALDEVICEID + SelectedDevice.DefaultPublicId.ToString()));
        }

        /// <summary>
        /// Whether devices of this manufacturer are controlled over the network: the product
        /// controls devices over IP and the account holds an IP controlled device of the maker.
        /// </summary>
        public bool IsSupportsIPControl(string manufacturer)
        {
            // A missing manufacturer, product, account or device list, or the capability switched
            // off, gives false.
            if (string.IsNullOrEmpty(manufacturer) || GlobalState.Product == null || GlobalState.Account == null || GlobalState.Account.Devices == null
                || !GlobalState.Product.HasCapability(SupportedCapability.INTERNAL_IPCONTROL_ENABLEMENT, false))
            {
                return false;
            }

            // One IP-capable device whose maker matches, ignoring case, is enough.
            return GlobalState.Account.Devices.Any(d => manufacturer.Equals(d.Manufacturer, StringComparison.OrdinalIgnoreCase) && GlobalState.HasIPCapability(d));
        }

        /// <summary>
        /// Reads the catalogue entries of the chosen suggestion, then adds it as an IP controlled
        /// device (or, with addAsSuggested, as a plain suggestion).
        /// </summary>
        public void GetGlobalDevicesAsync(ObservableCollection<long> globalDeviceIds, bool addAsSuggested)
        {
            // The flag waits for SearchCompleted; the UI stays blocked until the fetch returns.
            m_AddAsSuggested = addAsSuggested;
            RaiseBlockUI();
            DeviceManager.GetGlobalDevicesAsync(globalDeviceIds, GetGlobalDevicesCompleted, null);
        }

        /// <summary>
        /// Takes the user's choice: the device as typed goes on as a private device, a suggestion
        /// is added to the account.
        /// </summary>
        public void VerifyDevice()
        {
            // No choice means the typed device goes on as a private device, without the limit
            // check.
            if (SelectedDevice == null)
            {
                RaiseReleaseUI();
                GlobalState.SetValue("temp/adddevice/adddeviceflowpath", DeviceFlow.PrivateAddFlow);
                Raise(OriginalDeviceAdded, EventArgs.Empty);
                return;
            }

            // The limit is checked before anything is added.
            if (GlobalState.HasMaxDevices)
            {
                RaiseReleaseUI();
                Raise(InvalidInput, new ModelTypoArgs { ShowDeviceLimitExceededPopUp = true });
                return;
            }

            // The home-automation checks run only when the account's devices are known.
            if (GlobalState.IsHomeAutomationDevice(SelectedDevice) && GlobalState.Account != null && GlobalState.Account.Devices != null)
            {
                // A Hue choice is refused when the account already has any Hue device.
                if (GlobalState.IsHueDevice(SelectedDevice) && GlobalState.Account.Devices.Any(GlobalState.IsHueDevice))
                {
                    RaiseReleaseUI();
                    Raise(SecondHueAdded, EventArgs.Empty);
                    return;
                }

                // Same manufacturer and model ignoring case, so an existing "acme"/"x1" blocks a
                // chosen "ACME"/"X1".
                if (GlobalState.Account.Devices.Any(d => string.Equals(d.Manufacturer, SelectedDevice.Manufacturer, StringComparison.OrdinalIgnoreCase)
                                                         && string.Equals(d.ModelNumber, SelectedDevice.ModelNumber, StringComparison.OrdinalIgnoreCase)))
                {
                    RaiseReleaseUI();
                    Raise(DuplicateHADeviceAdded, EventArgs.Empty);
                    return;
                }
            }

            // LoadContent built each DefaultPublicId with the same Convert.ToInt64, so a device
            // from the current list finds its match.
            PublicDeviceSearchMatch match = m_SearchMatches.FirstOrDefault(m => Convert.ToInt64(m.Id.Value) == SelectedDevice.DefaultPublicId);
            if (match == null)
            {
                RaiseReleaseUI();
                Raise(InvalidInput, new ModelTypoArgs());
                return;
            }

            // Blocked until SearchCompleted releases the UI.
            RaiseBlockUI();
            var search = new SearchGlobalDevice
            {
                Device = SelectedDevice,
                DeviceManager = DeviceManager,
                GlobalDeviceManager = GlobalDeviceManager,
                States = State,
                GlobalDeviceSearchType = GlobalDeviceSearchType.DidYouMeanMatch
            };
            // The chosen device replaces the typed one at /temp/addDevice.
            SetStateValue(StateType.GlobalState, "/temp/addDevice", SelectedDevice);

            // Multi-code matches are stored; others are added as public devices.
            if (match.IsMultiCode)
            {
                search.StoreMultiCodeDevice(match, SearchCompleted);
            }
            else
            {
                search.AddPublicDevice(match, SearchCompleted);
            }
        }

        #endregion Operations

        #region Helpers

        private void LoadContent()
        {
            // The device the model search stored under /temp/addDevice.
            TypedDevice = GetStateValue<Data.Web.Device>(StateType.GlobalState, "/temp/addDevice");
            var result = GetStateValue<GlobalDevicesSearchResult>(StateType.GlobalState, ModelSearchUserControlModel.SearchResultKey);
            // A missing result or match list gives an empty list.
            m_SearchMatches = result != null && result.Matches != null ? result.Matches : new ObservableCollection<PublicDeviceSearchMatch>();
            Matches = new ObservableCollection<Data.Web.Device>(m_SearchMatches.Select(m => new Data.Web.Device
            {
                Manufacturer = m.Manufacturer,
                ModelNumber = m.DeviceModel,
                Name = Data.Web.Device.GetName(m.Manufacturer, m.DeviceModel),
                DeviceType = m.DeviceType,
                DefaultPublicId = Convert.ToInt64(m.Id.Value)
            }));
            // Each reload clears the choice and resets the flag, so nothing from the previous list
            // carries over.
            SelectedDevice = null;
            m_AddAsSuggested = true;
            Raise(ContentReloaded, EventArgs.Empty);
        }

        /// <summary>
        /// The entry is stored only on success, but VerifyDevice runs either way and blocks the UI
        /// again if it goes on.
        /// </summary>
        private void GetGlobalDevicesCompleted(ObservableCollection<Data.HarmonyPlatform.DeviceManager.GlobalDevice> devices, ResponseData responseData)
        {
            RaiseReleaseUI();
            if (devices != null && devices.Count > 0 && (responseData == null || responseData.Error == null))
            {
                GlobalState.SetValue("martiniWeb/SelectedDeviceMatch_GlobalDevice", devices.First());
            }

            VerifyDevice();
        }

        private void SearchCompleted(EventArgs<string> e)
        {
            RaiseReleaseUI();
            // Match and AllDevicesAdded set the ModelTypo flow and raise the event chosen by the
            // flag; any other value, null included, becomes a global error naming it.
            switch (e.Value)
            {
                case SearchGlobalDevice.MultiCodeMatch:
                    Raise(SuggestedMultiCodeDeviceAdded, EventArgs.Empty);
                    break;

                case SearchGlobalDevice.Match:
                case SearchGlobalDevice.AllDevicesAdded:
                    GlobalState.SetValue("temp/adddevice/adddeviceflowpath", DeviceFlow.ModelTypo);
                    Raise(m_AddAsSuggested ? SuggestedDeviceAdded : IpControlDeviceAdded, EventArgs.Empty);
                    break;

                default:
                    RaiseGlobalEvent(new InvalidOperationException("The suggested device could not be added: " + e.Value));
                    break;
            }
        }

        /// <summary>
        /// Raises only when the event has subscribers.
        /// </summary>
        private void Raise(EventHandler handler, EventArgs e)
        {
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion Helpers
    }
}
