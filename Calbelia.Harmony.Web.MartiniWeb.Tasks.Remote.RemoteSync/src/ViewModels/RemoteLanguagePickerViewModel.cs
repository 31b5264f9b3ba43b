/*
 * Lets the user pick a remote language from a pipe-separated list kept in global state, then saves
 * the choice through a chain of asynchronous account-manager calls. The chain runs a secure
 * handshake, then an account-properties update that uses the returned challenge, then a household
 * update when the language differs from the cached household default. Each completion callback
 * starts the next step, and the chain finishes in CloseLanguagePicker. That method records the
 * navigation origin in global state and navigates "Ok" only when the save was started from this
 * instance. The OK button is disabled on click and re-enabled whenever the view is activated.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Globalization;
using System.Linq;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Ninject.Core;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager;
using AccountId = Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.AccountId;
using HouseholdId = Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.HouseholdId;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.ViewModels
{
    /// <summary>
    /// View model for RemoteLanguagePicker
    /// </summary>
    public class RemoteLanguagePickerViewModel : ViewModel
    {
        [Inject]
        public IWebAccountManager AccountManager { get; set; }

        /// <summary>
        /// Falls back to a single en-US entry when the constructor parsed nothing, for example when
        /// the setting is missing. The fallback is cached in m_Languages, so later reads return the
        /// same array.
        /// </summary>
        public CultureInfo[] Languages
        {
            get
            {
                // Hard-code English 
                if (m_Languages == null || m_Languages.Length == 0)
                {
                    m_Languages = new CultureInfo[] { new CultureInfo("en-US") };
                }
                return m_Languages;
            }
        }

        public CultureInfo SelectedLanguage
        {
            get
            {
                if (m_SelectedLanguage == null)
                {
                    // Defaults to the current global remote language, or en-US when none is set.
                    // The value is built once and cached until the setter replaces it.
                    m_SelectedLanguage = new CultureInfo(GlobalState.RemoteLanguage ?? "en-US");
                }
                return m_SelectedLanguage;
            }
            set
            {
                m_SelectedLanguage = value;
                RaisePropertyChanged("SelectedLanguage");
            }
        }

        public bool OkButtonEnable
        {
            get { return m_OkButtonEnable; }
            set
            {
                m_OkButtonEnable = value;
                RaisePropertyChanged("OkButtonEnable");
            }
        }
        private bool m_OkButtonEnable = true;

        /// <summary>
        /// Constructor
        /// </summary>
        public RemoteLanguagePickerViewModel()
        {
            //Get Language List and fill the languages
            var cultureList = new List<CultureInfo>();
            // The setting holds culture names separated by '|', for example "en-US|fr-FR" yields
            // two entries.
            String selectedLaguages = GlobalState.GetValue<String>("/martiniWeb/remoteLanguages");
            if (selectedLaguages != null)
            {
                string[] availableLanguages = selectedLaguages.Split('|');
                for (int counter = 0; counter < availableLanguages.Length; counter++)
                {
                    // Names that CultureInfo rejects are skipped by the catch, so one bad entry
                    // does not drop the others.
                    try
                    {
                        cultureList.Add(new CultureInfo(availableLanguages[counter]));
                    }
                    catch
                    {
                        continue;
                    }
                }
            }
            // An empty array here leaves the Languages getter to substitute en-US.
            m_Languages = cultureList.ToArray();
        }

        private CultureInfo[] m_Languages;
        private CultureInfo m_SelectedLanguage;
        // bool to know weather navigation is made when user perfoems action in remote language picker or  this has been initiated from other resources
        private bool m_InvokeFromThis = false;
        /// <summary>
        /// Once set to true it stays true for the life of this instance, so a later close in a
        /// first-chance entry still requests an account sync.
        /// </summary>
        private bool m_RemoteLanguageChanged;
        public void OkButtonClick()
        {
            // Disabled so repeated clicks cannot start a second save chain while one is running;
            // Activated turns it back on.
            OkButtonEnable = false;
            // The comparison must run before the assignment below overwrites the stored language.
            if (GlobalState.RemoteLanguage != SelectedLanguage.Name)
            {
                m_RemoteLanguageChanged = true;
            }

            // Stored before the save starts, because the later callbacks and the household-default
            // comparison read GlobalState.RemoteLanguage rather than SelectedLanguage.
            GlobalState.RemoteLanguage = SelectedLanguage.Name;

            SaveAccountProperties();
        }

        public void SaveAccountProperties()
        {
            // A random non-negative int is passed as the handshake argument, and the result
            // arrives in SecureControllerHandshakeAsync_Completed.
            Random random = new Random();
            AccountManager.SecureControllerHandshakeAsync(random.Next(0, int.MaxValue),
                SecureControllerHandshakeAsync_Completed, null);
        }
        /// <summary>
        /// Runs when the handshake returns. It writes the language into the cached account
        /// properties and sends them with the returned challenge.
        /// </summary>
        protected void SecureControllerHandshakeAsync_Completed(byte[] challenge, ResponseData responseData)
        {
            GlobalState.Account.Properties.RemoteLanguage = SelectedLanguage.Name;
            AccountManager.SecureUpdateAccountPropertiesAsync(new AccountId() { Value = GlobalState.Account.Id.Value }, GlobalState.Account.Properties, challenge,
                UpdateMyAccountPropertiesAsync_Completed, null);
        }

        protected void UpdateMyAccountPropertiesAsync_Completed(ResponseData responseData)
        {
            // A failed or cancelled update is only logged, and the flow still continues to the
            // close or household step. The logged value is the error object, or the text
            // "Cancelled" when there is none.
            if (responseData == null || responseData.Cancelled || responseData.Error != null)
            {
                ClientSideLogger.Log(TargetOperation.ProductSettings, UserEventType.Error, TargetType.Remote, SubType.Method_Async,
					new NameValuePair() { Name = "Error", Value = "SecureUpdateAccountProperties Call failed when update remote language: " + (responseData != null && responseData.Error != null ? (object)responseData.Error : "Cancelled") }
                    );
            }
            //Navigate only when you have done the action from this instance, else the navigation to parent should happen from the parent resource
            m_InvokeFromThis = true;

            // When the new language already equals the cached household default, no household call
            // is made and the picker closes at once.
            if (GlobalState.RemoteLanguage == GlobalState.GetValue<String>("martiniWeb/HouseHoldDefaultLanguage"))
            {
                CloseLanguagePicker();
            }
            else
            {
                UpdateHouseHoldDefaultLanguage();
            }
        }

        public void UpdateHouseHoldDefaultLanguage()
        {
            // Guards callers outside the save chain; when reached from
            // UpdateMyAccountPropertiesAsync_Completed the values are already known to differ.
            if (GlobalState.RemoteLanguage == GlobalState.GetValue<String>("martiniWeb/HouseHoldDefaultLanguage"))
            {
                return;
            }
            //Get Selected language and update the Household default language
            Household houState = new Household() { Id = new HouseholdId() { Value = GlobalState.Account.HouseholdId.Value }, Name = GlobalState.GetValue<string>("martiniWeb/HouseHoldName"), DefaultLanguage = GlobalState.RemoteLanguage };
            // The household name is taken from cached global state so the update carries it along
            // with the new default language.
            AccountManager.UpdateMyHouseholdAsync(houState, UpdateMyHouseholdAsync_Completed, null);
        }

        protected void UpdateMyHouseholdAsync_Completed(Boolean result, ResponseData responseData)
        {
            if (responseData == null || responseData.Cancelled || responseData.Error != null)
            {
                ClientSideLogger.Log(TargetOperation.ProductSettings, UserEventType.Error, TargetType.Remote, SubType.Method_Async,
                    new NameValuePair() { Name = "Error", Value = "Household Call failed: " + (responseData != null && responseData.Error != null ? (object)responseData.Error : "Cancelled") }
                    );
            }
            else
            {
                // The cached default and account property are updated only on success, so a later
                // save with the same language skips the household call.
                GlobalState.SetValue<String>("martiniWeb/HouseHoldDefaultLanguage", GlobalState.RemoteLanguage);
                GlobalState.Account.Properties.RemoteLanguage = GlobalState.RemoteLanguage;
            }

            // Runs after success and failure alike, so the picker is always closed once this
            // callback fires.
            CloseLanguagePicker();
        }

        private void CloseLanguagePicker()
        {
            // On a first-chance entry the flag is reset to NotFromLanguagePicker. Otherwise, when
            // the save started here, RemoteLanguagePicker is recorded for the next view to read.
            if (GlobalState.GetValue<RemoteLanguagePickerState>("martiniWeb/NavigatedFromLanguagePicker") == RemoteLanguagePickerState.LanguagePickerFirstChanceEntry)
            {
                // Account Info and Sequences syncs after this required
                if (m_RemoteLanguageChanged)
                {
                    Web.Data.Web.Account.SetAccountSyncRequired(true, true);
                }
                GlobalState.SetValue<RemoteLanguagePickerState>("martiniWeb/NavigatedFromLanguagePicker", RemoteLanguagePickerState.NotFromLanguagePicker);
            }
            else if (m_InvokeFromThis)
            {
                GlobalState.SetValue<RemoteLanguagePickerState>("martiniWeb/NavigatedFromLanguagePicker", RemoteLanguagePickerState.RemoteLanguagePicker);
            }

            if (m_InvokeFromThis)
            {
                // Cleared before navigating so a repeated call does not navigate twice.
                m_InvokeFromThis = false;
                this.Navigate("Ok");
            }
        }

        protected override void Activated()
        {
            base.Activated();

            // Needed because OkButtonClick disables the button and nothing else in this class
            // re-enables it.
            OkButtonEnable = true;
        }

        protected override void Deactivated()
        {
            // Hides any busy indicator before the view is left.
            UIStateHelper.HideBusy();
            base.Deactivated();
        }
    }
}
