/*
 * Turns a typed manufacturer and model into a catalogue search and reports a single outcome string
 * through OperationComplete, which the view navigates by. Next checks the input and the device
 * limit, blocks the UI, stores a provisional device under /temp/addDevice, clears the previously
 * selected match and starts an asynchronous search; SearchGlobalDevicesCompleted then picks the
 * outcome. An exact single-code match is copied into the device and an add operation in global
 * state, and its catalogue entry is fetched before ExactMatchFound is raised. Close matches are
 * stored under SearchResultKey for the typo control. m_SearchedDevice is shared between Next and
 * the completion callbacks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Ninject.Core;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;

    /// <summary>
    /// The manufacturer and model entry of the model search: looks the typed model up in the
    /// device catalogue and tells its view (OperationComplete) which outcome it found.
    /// </summary>
    public class ModelSearchUserControlModel : ViewModel, IGuidableOperation
    {
        #region Fields

        /// <summary>
        /// Outcome strings carried by OperationComplete. Cancel raises only the two Cancel values;
        /// the search callbacks raise the rest.
        /// </summary>
        public const string CancelWithInputData = "CancelWithInputData";
        public const string CancelWithNoInputData = "CancelWithNoInputData";
        public const string MatchNotFound = "MatchNotFound";
        public const string RemoteModelFound = "RemoteModelFound";
        public const string ExactMatchFound = "ExactMatchFound";
        public const string ExactMultiCodeMatchFound = "ExactMultiCodeMatchFound";
        public const string CloseMatchesFound = "CloseMatchesFound";

        /// <summary>
        /// The close matches of the last search, read by the model typo control.
        /// </summary>
        public const string SearchResultKey = "/temp/modelSearch/searchResult";

        /// <summary>
        /// Passed to the catalogue search as the most results it should return.
        /// </summary>
        private const int MaxSearchResults = 10;

        /// <summary>
        /// Both entries start empty, so Cancel reports CancelWithNoInputData until something is
        /// typed.
        /// </summary>
        private string m_SelectedManufacturer = string.Empty;
        private string m_SelectedDeviceModel = string.Empty;
        /// <summary>
        /// SearchManufacturers replaces this collection rather than editing it, and the setter
        /// announces the new instance to the binding.
        /// </summary>
        private ObservableCollection<string> m_Manufacturers = new ObservableCollection<string>();
        private bool m_IsMaxDeviceLimitReachedAlertPopupOpen;
        private bool m_SecondHueAlertPopUp;
        private bool m_DuplicateHADeviceAlertPopUp;
        /// <summary>
        /// Built by Next from the trimmed input, then overwritten with the catalogue's values by
        /// HandleExactMatch; a second Next before the callbacks return replaces it.
        /// </summary>
        private Data.Web.Device m_SearchedDevice;

        #endregion Fields

        #region Events

        /// <summary>
        /// Carries one of the outcome constants; with no subscriber the outcome is dropped.
        /// </summary>
        public event EventHandler<EventArgs<string>> OperationComplete;

        /// <summary>
        /// Raised after every SearchManufacturers call, even when no manufacturer matched.
        /// </summary>
        public event EventHandler ManufacturerListPopulated;

        #endregion Events

        #region Properties

        /// <summary>
        /// Next and HandleExactMatch call this without a null check, so it must be injected before
        /// either runs.
        /// </summary>
        [Inject]
        public IWebDeviceManager DeviceManager { get; set; }

        /// <summary>
        /// May be missing; SearchManufacturers then offers an empty list.
        /// </summary>
        [Inject]
        public WebManufacturerCache ManufacturerCache { get; set; }

        public string SelectedManufacturer
        {
            get { return m_SelectedManufacturer; }
            set
            {
                m_SelectedManufacturer = value;
                RaisePropertyChanged("SelectedManufacturer");
            }
        }

        public string SelectedDeviceModel
        {
            get { return m_SelectedDeviceModel; }
            set
            {
                m_SelectedDeviceModel = value;
                RaisePropertyChanged("SelectedDeviceModel");
            }
        }

        public ObservableCollection<string> Manufacturers
        {
            get { return m_Manufacturers; }
            set
            {
                m_Manufacturers = value;
                RaisePropertyChanged("Manufacturers");
            }
        }

        /// <summary>
        /// The controllable speaker being set up names the manufacturer; it can't be typed over.
        /// </summary>
        public bool IsControllableSpeakerPresent
        {
            // True whenever interaction state holds any device under "ControllableSpeaker".
            get { return GetStateValue<Data.Web.Device>(StateType.InteractionState, "ControllableSpeaker") != null; }
        }

        /// <summary>
        /// Opened by Next when the account is at its device limit and closed by the OK button
        /// handler.
        /// </summary>
        public bool IsMaxDeviceLimitReachedAlertPopupOpen
        {
            get { return m_IsMaxDeviceLimitReachedAlertPopupOpen; }
            set
            {
                m_IsMaxDeviceLimitReachedAlertPopupOpen = value;
                RaisePropertyChanged("IsMaxDeviceLimitReachedAlertPopupOpen");
            }
        }

        public bool SecondHueAlertPopUp
        {
            get { return m_SecondHueAlertPopUp; }
            set
            {
                m_SecondHueAlertPopUp = value;
                RaisePropertyChanged("SecondHueAlertPopUp");
            }
        }

        /// <summary>
        /// Opened by InvokeDuplicatePopupThroughTypo.
        /// </summary>
        public bool DuplicateHADeviceAlertPopUp
        {
            get { return m_DuplicateHADeviceAlertPopUp; }
            set
            {
                m_DuplicateHADeviceAlertPopUp = value;
                RaisePropertyChanged("DuplicateHADeviceAlertPopUp");
            }
        }

        #endregion Properties

        #region Operations

        /// <summary>
        /// Fills the manufacturer drop-down with the manufacturers starting with the text typed.
        /// </summary>
        public void SearchManufacturers(string text)
        {
            // Null becomes empty so the cache lookup and Cancel always see a string; the typed
            // text is kept even when no list item is chosen.
            SelectedManufacturer = text ?? string.Empty;
            List<string> found = ManufacturerCache != null ? ManufacturerCache.GetManufacturers(SelectedManufacturer) : new List<string>();
            Manufacturers = new ObservableCollection<string>(found);
            if (ManufacturerListPopulated != null)
            {
                ManufacturerListPopulated(this, EventArgs.Empty);
            }
        }

        public void Cancel()
        {
            // Either field counts, so manufacturer "Sony" with an empty model gives
            // CancelWithInputData; a field of only spaces also counts here, although Next would
            // trim it to empty.
            bool hasInput = !string.IsNullOrEmpty(SelectedManufacturer) || !string.IsNullOrEmpty(SelectedDeviceModel);
            RaiseOperationComplete(hasInput ? CancelWithInputData : CancelWithNoInputData);
        }

        /// <summary>
        /// Searches the catalogue for the manufacturer and model entered.
        /// </summary>
        public void Next()
        {
            // Trimmed before the check, so "  " counts as empty and no search starts.
            string manufacturer = (SelectedManufacturer ?? string.Empty).Trim();
            string model = (SelectedDeviceModel ?? string.Empty).Trim();
            // An empty field just releases the UI; no outcome or message is raised.
            if (manufacturer.Length == 0 || model.Length == 0)
            {
                RaiseReleaseUI();
                return;
            }

            // The limit is checked before the UI is blocked, and shows the alert popup instead of
            // searching.
            if (GlobalState.HasMaxDevices)
            {
                RaiseReleaseUI();
                IsMaxDeviceLimitReachedAlertPopupOpen = true;
                return;
            }

            // The UI stays blocked until a completion callback releases it.
            RaiseBlockUI();
            // Provisional device from the trimmed input, with no device type yet.
            m_SearchedDevice = new Data.Web.Device
            {
                Manufacturer = manufacturer,
                ModelNumber = model,
                Name = Data.Web.Device.GetName(manufacturer, model),
                DeviceType = DeviceType.Unspecified
            };
            // Stored before the search so the typo control, which reads /temp/addDevice, shows
            // what was typed.
            SetStateValue(StateType.GlobalState, "/temp/addDevice", m_SearchedDevice);
            // Clears the match and catalogue entry of any earlier search; only an exact match sets
            // them again.
            GlobalState.SetValue<PublicDeviceSearchMatch>("/martiniWeb/SelectedDeviceMatch", null);
            GlobalState.SetValue<Data.HarmonyPlatform.DeviceManager.GlobalDevice>("martiniWeb/SelectedDeviceMatch_GlobalDevice", null);

            // Asks for up to MaxSearchResults (10) "did you mean" results; the answer arrives in
            // SearchGlobalDevicesCompleted.
            DeviceManager.SearchGlobalDevicesAsync(manufacturer, model, DeviceType.Unspecified, GlobalDeviceSearchType.DidYouMeanMatch, MaxSearchResults, SearchGlobalDevicesCompleted);
        }

        public void MaxDeviceLimitReachedAlertPopupOkButton_Click()
        {
            IsMaxDeviceLimitReachedAlertPopupOpen = false;
        }

        /// <summary>
        /// The model typo control found the chosen home control device already on the account.
        /// </summary>
        public void InvokeDuplicatePopupThroughTypo()
        {
            DuplicateHADeviceAlertPopUp = true;
        }

        #endregion Operations

        #region Helpers

        /// <summary>
        /// A null result or response, a cancelled call or an error releases the UI and raises a
        /// global event with the response's error, else an InvalidOperationException with
        /// errorCondition or a default text; OperationComplete is not raised on this path.
        /// </summary>
        private void SearchGlobalDevicesCompleted(GlobalDevicesSearchResult result, string errorCondition, ResponseData responseData)
        {
            if (result == null || responseData == null || responseData.Cancelled || responseData.Error != null)
            {
                RaiseReleaseUI();
                RaiseGlobalEvent(responseData != null && responseData.Error != null ? responseData.Error : new InvalidOperationException(errorCondition ?? "Device search failed"));
                return;
            }

            // Success and ExactMatch use only the first match; DidYouMean keeps the whole result;
            // any other status, or a match status with no matches, falls through to MatchNotFound.
            switch (result.Status)
            {
                case GlobalDevicesSearchStatus.Success:
                case GlobalDevicesSearchStatus.ExactMatch:
                    if (result.Matches != null && result.Matches.Count > 0)
                    {
                        // HandleExactMatch releases the UI itself, on each of its paths.
                        HandleExactMatch(result.Matches[0]);
                        return;
                    }
                    break;

                case GlobalDevicesSearchStatus.DidYouMean:
                    if (result.Matches != null && result.Matches.Count > 0)
                    {
                        RaiseReleaseUI();
                        // The typo control watches this key and reloads its list when it is
                        // written.
                        GlobalState.SetValue(SearchResultKey, result);
                        RaiseOperationComplete(CloseMatchesFound);
                        return;
                    }
                    break;

                case GlobalDevicesSearchStatus.RemoteModelFound:
                    RaiseReleaseUI();
                    RaiseOperationComplete(RemoteModelFound);
                    return;
            }

            RaiseReleaseUI();
            RaiseOperationComplete(MatchNotFound);
        }

        /// <summary>
        /// Readies the exact match to be added: the device, its add operation and its catalogue
        /// entry in the global state, the way the confirmation control adds it.
        /// </summary>
        private void HandleExactMatch(PublicDeviceSearchMatch match)
        {
            // The match keeps what the user typed and is marked exact before the device takes the
            // catalogue's spelling.
            match.TypedManufacturer = m_SearchedDevice.Manufacturer;
            match.TypedDeviceModel = m_SearchedDevice.ModelNumber;
            match.GlobalDeviceSearchType = GlobalDeviceSearchType.Exact;

            // The device now carries the catalogue's manufacturer, model, name, type and version
            // id.
            m_SearchedDevice.Manufacturer = match.Manufacturer;
            m_SearchedDevice.ModelNumber = match.DeviceModel;
            m_SearchedDevice.Name = Data.Web.Device.GetName(match.Manufacturer, match.DeviceModel);
            m_SearchedDevice.DeviceType = match.DeviceType;
            m_SearchedDevice.GlobalDeviceVersionId = new GlobalDeviceVersionId { Value = match.Id.Value };

            // The account stored under /martiniWeb/account is preferred, with GlobalState.Account
            // as the fallback.
            Data.Web.Account account = GetStateValue<Data.Web.Account>(StateType.GlobalState, "/martiniWeb/account") ?? GlobalState.Account;
            // ParentAccount is 0 when there is no account or account id; each call gets a fresh
            // ReturnIdAsKey.
            var operation = new AddDeviceBySearchResultOperation
            {
                Match = match,
                DeviceName = m_SearchedDevice.Name,
                ParentAccount = new AccountId { Value = account == null || account.Id == null ? (object)0 : account.Id.Value },
                ReturnIdAsKey = Guid.NewGuid(),
                // Added online and set up, as the device search adds a match.
                State = 1,
                SetupState = 1
            };

            // The match and its language and device ids are kept for the later steps; the default
            // language is the match's own language.
            GlobalState.SetValue("/martiniWeb/SelectedDeviceMatch", match);
            GlobalState.SetValue("temp/globalLanguageVersionId", match.GlobalLanguageVersionId);
            GlobalState.SetValue("temp/globalDeviceId", match.Id);
            GlobalState.SetValue("temp/defaultGlobalLanguageVersionId", match.GlobalLanguageVersionId);

            // A multi-code match makes the device multi-code with the match as parent, and gives
            // the operation a temporary id.
            if (match.IsMultiCode)
            {
                m_SearchedDevice.IsMultiCode = true;
                m_SearchedDevice.ParentDevice = new GlobalDeviceId { Value = match.Id.Value };
                operation.TemporaryId = Guid.NewGuid();
            }

            // Written after the multi-code fields so both keys hold the finished device and
            // operation.
            SetStateValue(StateType.GlobalState, "/temp/addDevice", m_SearchedDevice);
            SetStateValue<AddDeviceOperation>(StateType.GlobalState, "/temp/addDeviceOperation", operation);

            // A multi-code match is reported at once, without fetching its catalogue entry.
            if (match.IsMultiCode)
            {
                RaiseReleaseUI();
                RaiseOperationComplete(ExactMultiCodeMatchFound);
                return;
            }

            // The match id is converted to a long and fetched alone.
            var ids = new ObservableCollection<long> { Convert.ToInt64(match.Id.Value) };
            DeviceManager.GetGlobalDevicesAsync(ids, GetGlobalDevicesCompleted, null);
        }

        /// <summary>
        /// The UI is released first; the catalogue entry is stored only when the fetch succeeded,
        /// but ExactMatchFound is raised either way.
        /// </summary>
        private void GetGlobalDevicesCompleted(ObservableCollection<Data.HarmonyPlatform.DeviceManager.GlobalDevice> devices, ResponseData responseData)
        {
            RaiseReleaseUI();
            if (devices != null && devices.Count > 0 && (responseData == null || responseData.Error == null))
            {
                GlobalState.SetValue("martiniWeb/SelectedDeviceMatch_GlobalDevice", devices.First());
            }

            RaiseOperationComplete(ExactMatchFound);
        }

        private void RaiseOperationComplete(string outcome)
        {
            if (OperationComplete != null)
            {
                OperationComplete(this, new EventArgs<string>(outcome));
            }
        }

        #endregion Helpers
    }
}
