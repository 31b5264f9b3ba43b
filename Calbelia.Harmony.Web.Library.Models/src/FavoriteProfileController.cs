/*
 * Loads and updates a household's user profile and then the selected device's profile, as a chain
 * of asynchronous calls. GetUserProfile fetches the user profile; its completion stores the
 * profile, picks the device in the PowerTv role of the default PowerOff activity, and raises
 * OnUserProfileGetCompleted. UpdateUserProfile relies on that earlier load, because it
 * dereferences m_UserProfile and m_SelectedDevice. It saves the user profile, then fetches and
 * saves the device profile. Every path, whether it succeeds or stops early, ends by raising
 * OnProfileUpdateCompleted with null arguments.
 */
using System;
using System.Net;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Ninject.Core;
using System.Linq;
using System.Windows.Browser;
using System.Diagnostics;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.Library.Models
{
    public class FavoriteProfileController
    {
        #region Private Variables

        /// <summary>
        /// Re-read from GlobalState on each public call, so a context changed elsewhere is picked
        /// up.
        /// </summary>
        private RemoteContext remoteContext;
        /// <summary>
        /// Replaced by the get and save completions; UpdateUserProfile requires it to be non-null.
        /// </summary>
        public UserProfile m_UserProfile;
        private DeviceProfile m_DeviceProfile;
        /// <summary>
        /// Set only by SetSelectedDevice; it keeps its previous value, possibly null, when no
        /// default PowerOff activity exists.
        /// </summary>
        public Data.Web.Device m_SelectedDevice;

        #endregion

        #region Public Properties

        [Inject]
        public IWebContentManager ContentManager { get; set; }

        #endregion

        #region Public Events

        public event EventHandler<ProfileEventArgs> OnUserProfileGetCompleted;
        /// <summary>
        /// Raised with null arguments on success and on every early stop alike, so listeners can't
        /// tell the outcomes apart.
        /// </summary>
        public event EventHandler<EventArgs> OnProfileUpdateCompleted;

        #endregion

        #region Public Methods

        public void GetUserProfile()
        {
            remoteContext = GlobalState.GetValue<RemoteContext>("/martiniWeb/account/remoteContext");
            var householdUserProfileUrl = string.Empty;
            if (remoteContext != null)
                householdUserProfileUrl = HttpUtility.UrlEncode(remoteContext.HouseholdUserProfileUri.OriginalString);
            ContentManager.GetUserProfile(householdUserProfileUrl, UserProfileGetCompleted);
        }

        public void UpdateUserProfile()
        {
            remoteContext = GlobalState.GetValue<RemoteContext>("/martiniWeb/account/remoteContext");
            if (remoteContext != null)
            {
                m_UserProfile.user_profile_uri = remoteContext.HouseholdUserProfileUri.OriginalString;
                // For the original deleted device, delete the corresponding user profile here.
                if (m_UserProfile.preferences != null)
                {
                    // Preferences are keyed by the device id as a string, so device Id 42 uses the
                    // key "42". m_SelectedDevice and its Id must have values, or this line throws.
                    if (m_UserProfile.preferences.ContainsKey(m_SelectedDevice.Id.Value.ToString()))
                        m_UserProfile.preferences.Remove(m_SelectedDevice.Id.Value.ToString());
                    // Removing the last preference also clears the station ratings and location,
                    // so the saved profile carries none of the three.
                    if (m_UserProfile.preferences.Count == 0)
                    {
                        m_UserProfile.preferences = null;
                        m_UserProfile.stationRatings = null;
                        m_UserProfile.location = null;
                    }
                }
            }

            // The save runs even when no remote context exists; in that case the profile is sent
            // without its URI set or its preferences pruned.
            ContentManager.SaveUserProfile(m_UserProfile, UserProfileSaveCompleted);
        }

        #endregion

        #region Private Methods

        private void UserProfileGetCompleted(UserProfile userProfile, HttpStatusCode httpStatusCode)
        {
            // A null profile keeps the previous profile and selected device, and the event reports
            // IsUserProfileUpdateRequired as false.
            if (userProfile != null)
            {
                m_UserProfile = userProfile;
                SetSelectedDevice();
            }
            if (OnUserProfileGetCompleted != null)
                OnUserProfileGetCompleted(this, new ProfileEventArgs { IsUserProfileUpdateRequired = (userProfile != null) });
        }        

        private void UserProfileSaveCompleted(object userProfile, Exception ex)
        {
            // On success the chain continues, and the completion event is raised later by the
            // device-profile steps. A returned object that isn't a UserProfile becomes null after
            // the cast and is stored that way in GlobalState.
            if (userProfile != null)
            {
                m_UserProfile = userProfile as UserProfile;
                GlobalState.SetValue<UserProfile>("/martiniWeb/UserProfile", m_UserProfile);
                GetDeviceProfile();
                return;
            }
            if (OnProfileUpdateCompleted != null)
                OnProfileUpdateCompleted(this, null);
        }

        private void GetDeviceProfile()
        {
            // Names the first missing piece, or is empty when all are present. For example, a
            // device with a null DeviceProfileUri yields "m_SelectedDevice.DeviceProfileUri".
            string exceptionMessage = m_SelectedDevice == null ? "m_SelectedDevice" :
                        m_SelectedDevice.DeviceProfileUri == null ? "m_SelectedDevice.DeviceProfileUri" :
                        string.IsNullOrWhiteSpace(m_SelectedDevice.DeviceProfileUri.OriginalString) ? "m_SelectedDevice.DeviceProfileUri.OriginalString" : string.Empty;

            if (!string.IsNullOrWhiteSpace(exceptionMessage))
            {
                // A missing piece is logged and the chain ends without any request.
                ClientSideLogger.Log(TargetOperation.FavoriteSucceeded, UserEventType.State, TargetType.Dialog, SubType.Activity_Creation, new NameValuePair[]
                {
                     new NameValuePair
                     {
                         Name = "Comment",
                         Value = "Web.Library.Models.FavoriteProfileController.GetDeviceProfile(), " + exceptionMessage + " - Is Null "
                     }
                });
                if (OnProfileUpdateCompleted != null)
                    OnProfileUpdateCompleted(this, null);
                return;
             }

            // Reached only when the device and its URI are present.
            var deviceProfileUrl = HttpUtility.UrlEncode(m_SelectedDevice.DeviceProfileUri.OriginalString);
            ContentManager.GetDeviceProfile(deviceProfileUrl, DeviceProfileGetCompleted);
        }

        private void DeviceProfileGetCompleted(DeviceProfile deviceProfile, HttpStatusCode httpStatusCode)
        {
            // A null device profile ends the chain; a non-null one continues to the save.
            if (deviceProfile != null)
            {
                m_DeviceProfile = deviceProfile;
                SaveDeviceProfile();
                return;
            }
            if (OnProfileUpdateCompleted != null)
                OnProfileUpdateCompleted(this, null);
        }

        private void SaveDeviceProfile()
        {
            if (m_DeviceProfile == null)
                m_DeviceProfile = new DeviceProfile();
            // A profile returned without its URI gets the selected device's URI, so the save
            // targets that device.
            if (string.IsNullOrEmpty(m_DeviceProfile.device_profile_uri))
                m_DeviceProfile.device_profile_uri = m_SelectedDevice.DeviceProfileUri.OriginalString;

            // Services are cleared on every save, so the saved device profile never carries them.
            m_DeviceProfile.services = null;
            ContentManager.SaveDeviceProfile(m_DeviceProfile, DeviceProfileSaveCompleted);
        }

        private void DeviceProfileSaveCompleted(object deviceProfile, Exception ex)
        {
            // A failed save leaves the fetched profile in place; the completion event is raised
            // either way.
            if (deviceProfile != null)
                m_DeviceProfile = deviceProfile as DeviceProfile;

            if (OnProfileUpdateCompleted != null)
                OnProfileUpdateCompleted(this, null);
        }

        private void SetSelectedDevice()
        {
            // Only changes the selection when a tuning-default PowerOff activity exists. It takes
            // the first such activity and the device assigned to its PowerTv role.
            if (GlobalState.Account.Activities.Any(a => a.IsTuningDefault && a.Type == ActivityType.PowerOff))
            {
                var poweroffActivity = GlobalState.Account.Activities.Where(a => a.IsTuningDefault && a.Type == ActivityType.PowerOff).FirstOrDefault();
                m_SelectedDevice = Activity.ActivityRolesHelper.GetDeviceAssignedToRole(ActivityRole.PowerTv, poweroffActivity);
            }
        }
        #endregion
    }
}
