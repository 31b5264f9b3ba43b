/*
 * Keeps one per-user account settings object under the "/martiniWeb/setting" key in two places:
 * GlobalState as an in-memory cache and UserStorageSettings for persistence across sessions. Load
 * checks the cache first, then falls back to persistent storage, copying whatever it finds into
 * the cache and logging its contents. When neither source has a value, Load builds defaults. Save
 * writes the instance to both stores and then tries to persist storage, logging instead of
 * throwing if isolated storage fails.
 */
namespace Calbelia.Harmony.Web.Library.Models.UserAccount
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.IO.IsolatedStorage;
    using System.Linq;
    using Calbelia.Harmony.Web.Library.Common;
    using Calbelia.Harmony.Web.Library.Common.Utils;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;

    /// <summary>
    /// Settings
    /// </summary>
    public class Settings : INotifyPropertyChanged
    {
        /// <summary>
        /// Event: PropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raise Property Changed
        /// </summary>
        /// <param name="propertyName">Property Name</param>
        protected virtual void RaisePropertyChanged(string propertyName)
        {
            // Copying the delegate to a local means a subscriber removed between the null check
            // and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Email
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Password
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// RememberMe
        /// </summary>
        public bool RememberMe { get; set; }

        /// <summary>
        /// RT
        /// </summary>
        public string RT { get; set; }

        private string m_Language;
        /// <summary>
        /// Current Language
        /// </summary>
        public string Language
        {
            get
            {
                return this.m_Language;
            }
            set
            {
                this.m_Language = value;
                // Language is the only property that raises PropertyChanged, so bindings see
                // updates to Language but not to the other properties.
                this.RaisePropertyChanged("Language");
            }
        }

        // language specified by user through browser url
        /// <summary>
        /// User Selected Language
        /// </summary>
        public string UserSelectedLanguage { get; set; }

        /// <summary>
        /// GetDefaultSetting
        /// </summary>
        /// <returns>Settings</returns>
        private static Settings GetDefaultSetting()
        {
            // Every field gets a non-null value, so callers of a default instance never see a null
            // Email, Password or RT.
            var defaulSettings = new Settings
                                          {
                                              RememberMe = true,
                                              Email = "",
                                              Password = "",
                                              RT = "",
                                              Language = CultureInfo.CurrentUICulture.ToString()
                                          };

            return defaulSettings;
        }

        /// <summary>
        /// Loads settings from isolated Storage
        /// </summary>
        /// <returns>Settings</returns>
        public static Settings Load()
        {
            // The cache lookup comes first, so once any value is cached, persistent storage is not
            // read again through Load.
            Settings isolatedSettings = null;

            isolatedSettings = GlobalState.GetValue<Settings>("/martiniWeb/setting");

            if (isolatedSettings == null && 
                UserStorageSettings.Contains("/martiniWeb/setting"))
            {
                isolatedSettings = UserStorageSettings.ApplicationSettings["/martiniWeb/setting"] as Settings;
                // The `as` cast yields null when the stored object is not a Settings, and that
                // result is still written to GlobalState.
                GlobalState.SetValue<Settings>("/martiniWeb/setting", isolatedSettings);

                if (isolatedSettings != null)
                {
                    // this is needed because for existing user, we have persisted the email across session
                    if (isolatedSettings.Email != null)
                    {
                        // Only a hash of the email is logged, alongside RememberMe and the two
                        // language values; Password and RT are not included.
                        ClientSideLogger.Log(
                            TargetOperation.Login,
                            UserEventType.Info,
                            TargetType.Browser,
                            SubType.Success,
                            new NameValuePair
                            {
                                Name = "Account Settings from storage ",
                                Value = string.Format(
                                    "Email : {0}, Remember Me : {1}, Language : {2}, User Selected Language : {3} ",
                                    EncryptionUtils.ComputeHash(isolatedSettings.Email),
                                    isolatedSettings.RememberMe.ToString(),
                                    isolatedSettings.Language != null ? isolatedSettings.Language.ToString() : null,
                                    isolatedSettings.UserSelectedLanguage != null ? isolatedSettings.UserSelectedLanguage.ToString() : null)
                            });
                    }
                }
            }

            if (isolatedSettings == null)
            {
                // Defaults are neither cached nor persisted, so each call here returns a fresh
                // instance until Save is called on one.
                isolatedSettings = GetDefaultSetting();
            }

            return isolatedSettings;
        }

        /// <summary>
        /// Saves settings to isolated Storage
        /// </summary>
        public void Save()
        {
            // Store in GlobalState for memory based cache and UserStorageSettings 
            // for persistence across sessions
            GlobalState.SetValue<Settings>("/martiniWeb/setting", this);
            // Both stores are updated before persisting, so if persisting fails, the current
            // session still reads the new settings from GlobalState.
            UserStorageSettings.ApplicationSettings["/martiniWeb/setting"] = this;

            // saving isolated storage settings may fail on some devices.
            try
            {
                // Only IsolatedStorageException is caught here; any other exception from
                // persisting reaches the caller.
                UserStorageSettings.Save();
            }
            catch (IsolatedStorageException isEx)
            {
                ClientSideLogger.Log(
                    TargetOperation.IsolatedStorage,
                    UserEventType.Info,
                    TargetType.Browser,
                    SubType.Failure,
                    new NameValuePair { Name = "Error when trying to save settings to Isolated Storage", Value = isEx.Message }
                );
            }
        }
    }
}
