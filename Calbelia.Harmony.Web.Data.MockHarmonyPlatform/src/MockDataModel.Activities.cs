using System;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager;
using DeviceType = Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType;
using Uad = Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;
using Web = Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    /// <summary>
    /// The activities as the user account director answers them; the accounts created through the web site.
    /// </summary>
    public partial class MockDataModel
    {
        /// <summary>
        /// The activities with their start and end steps as lists, empty where they have none, as the platform
        /// answers them (the activity manager's activities carry no steps).
        /// </summary>
        private static ObservableCollection<Uad.Activity> WithSteps(ObservableCollection<Uad.Activity> activities)
        {
            foreach (Uad.Activity activity in activities)
            {
                activity.EnterActions = activity.EnterActions ?? new ObservableCollection<Uad.AbstractActivityAction>();
                activity.LeaveActions = activity.LeaveActions ?? new ObservableCollection<Uad.AbstractActivityAction>();
            }
            return activities;
        }

        /// <summary>The television of the active input account, whose inputs are switched by infrared.</summary>
        public const long INFRAREDTV_USERDEVICE_ID = 4800;

        /// <summary>The two speakers of the speaker account, grouped by the hub.</summary>
        public const long KITCHENSPEAKER_USERDEVICE_ID = 4801, LIVINGROOMSPEAKER_USERDEVICE_ID = 4802;

        /// <summary>The receiver of the zone account and its second zone.</summary>
        public const long MAINZONE_USERDEVICE_ID = 4803, SECONDZONE_USERDEVICE_ID = 4804;

        /// <summary>
        /// The accounts of the activities' set-up pages that no other account reaches: inputuser (a Harmony 300) has a
        /// television whose inputs are switched by infrared (the active input page); sonosuser's Harmony Hub groups the
        /// speakers it controls (SONOS_GROUP_SPEAKERS) and queries them (ControlsIRQueryActions: the activity's
        /// confirmation tells of the speaker's app), two Sonos speakers on its network (the speaker selector);
        /// zoneuser's Harmony 300 plays in several zones (MultiZone), a receiver whose second zone is a device of its own
        /// (the zone selector).
        /// </summary>
        private void AddActivityAccounts()
        {
            var tv = CreateDevice(INFRAREDTV_USERDEVICE_ID, "Vizio", "E55-F1", "Vizio E55-F1", DeviceType.Television.ToString());
            AddAccount(620, "Input", "Remote", "inputuser", 20, 78, new ObservableCollection<Device> { tv });
            ManagedActivities[620] = new ObservableCollection<HarmonyPlatform.ActivityManager.Activity>();
            AddInputs(INFRAREDTV_USERDEVICE_ID, "HDMI 1", "HDMI 2", "AV");
            // the platform contract here lacks the infrared input type: it goes by its number in the web's input types
            ((HarmonyPlatform.UserFeatureManager.InputFeature)UserFeatures[INFRAREDTV_USERDEVICE_ID][0]).InputType = (HarmonyPlatform.UserFeatureManager.InputType)(int)Web.InputType.Infrared;

            AddAccount(621, "Sonos", "Hub", "sonosuser", 21, HubSkinId, new ObservableCollection<Device> { Speaker(KITCHENSPEAKER_USERDEVICE_ID, "Sonos Kitchen"), Speaker(LIVINGROOMSPEAKER_USERDEVICE_ID, "Sonos Living Room") });
            m_Accounts[m_Accounts.Count - 1].Remotes[0].Mode = Web.Remote.RemoteMode.HubMode;
            ProductCapabilities[621] = new[] { "SONOS_GROUP_SPEAKERS", "ControlsIRQueryActions" };
            ManagedActivities[621] = new ObservableCollection<HarmonyPlatform.ActivityManager.Activity>();

            var mainZone = CreateDevice(MAINZONE_USERDEVICE_ID, "Denon", "AVR-X4300H", "Denon AVR-X4300H", DeviceType.StereoReceiver.ToString());
            var secondZone = CreateDevice(SECONDZONE_USERDEVICE_ID, "Denon", "AVR-X4300H", "Denon AVR-X4300H Zone 2", DeviceType.StereoReceiver.ToString());
            secondZone.ParentDeviceId = MAINZONE_USERDEVICE_ID;
            // the receiver plays in several zones, its main zone the one the others belong to; each zone is a Harmony
            // zone (the web's capability by its number, which the platform contract here lacks)
            foreach (DeviceCapabilityType capability in new[] { DeviceCapabilityType.MultiZone, DeviceCapabilityType.MainZone, (DeviceCapabilityType)(int)Web.DeviceCapabilityType.HarmonyZ })
            {
                mainZone.DeviceCapabilitiesWithPriority.Add(new PrioritizedDeviceCapability { DeviceCapability = capability, Priority = mainZone.DeviceCapabilitiesWithPriority.Count });
            }
            secondZone.DeviceCapabilitiesWithPriority.Add(new PrioritizedDeviceCapability { DeviceCapability = (DeviceCapabilityType)(int)Web.DeviceCapabilityType.HarmonyZ, Priority = secondZone.DeviceCapabilitiesWithPriority.Count });
            AddAccount(622, "Zone", "Remote", "zoneuser", 22, 78, new ObservableCollection<Device> { mainZone, secondZone });
            ProductCapabilities[622] = new[] { "MultiZone" };
            AddInputs(MAINZONE_USERDEVICE_ID, "CD", "Tuner", "Phono");
            // its second zone switches among the same inputs, an input feature of its own
            AddInputs(SECONDZONE_USERDEVICE_ID, "CD", "Tuner", "Phono");
            ManagedActivities[622] = new ObservableCollection<HarmonyPlatform.ActivityManager.Activity>();
        }

        /// <summary>
        /// A Sonos speaker controlled over the home network: it plays the Sonos activity's music and joins a group of
        /// speakers (the web's audio grouping capability by its number, which the platform contract here lacks).
        /// </summary>
        private static Device Speaker(long deviceId, string name)
        {
            return new Device
            {
                Id = new DeviceId { Value = deviceId },
                Manufacturer = "Sonos",
                Model = "PLAY:1",
                ParentDeviceModel = "PLAY:1",
                Name = name,
                State = (int)HarmonyPlatform.DeviceManager.DeviceState.Setup,
                Transport = (int)Web.TransportType.IPControl,
                // its favourites on the content service (MockDataModel.Content.cs)
                DeviceProfileUri = DeviceProfileUri(deviceId),
                ContentProfileKey = deviceId,
                DeviceCapabilitiesWithPriority = new ObservableCollection<PrioritizedDeviceCapability>
                {
                    new PrioritizedDeviceCapability { DeviceCapability = DeviceCapabilityType.ControlsSonos, Priority = 0 },
                    new PrioritizedDeviceCapability { DeviceCapability = (DeviceCapabilityType)(int)Web.DeviceCapabilityType.AudioGrouping, Priority = 1 }
                }
            };
        }

        /// <summary>
        /// An account created as the platform creates one for the web site's create account: its owner, e-mail,
        /// country and password, no remote and no devices yet, under an id no account has; its id, or 0 when the
        /// e-mail has an account already.
        /// </summary>
        public long CreateAccount(string firstName, string lastName, string email, string password, bool contactMe, string countryCode)
        {
            if (Accounts.Any(a => a.Properties != null && string.Equals(a.Properties.Email, email, StringComparison.OrdinalIgnoreCase)))
            {
                return 0;
            }
            long id = 1 + Accounts.Where(a => a.Id != null).Max(a => Convert.ToInt64(a.Id.Value));
            CountryType country;
            Accounts.Add(new Account
            {
                Id = new AccountId { Value = id },
                AccountUri = new Uri("harmony://account/" + id),
                Devices = new ObservableCollection<Device>(),
                CreateDate = DateTime.Now,
                Properties = new AccountProperties
                {
                    FirstName = firstName,
                    LastName = lastName,
                    Email = email,
                    ContactMe = contactMe,
                    CountryType = Enum.TryParse(countryCode, out country) ? country : CountryType.Unknown
                },
                Remotes = new ObservableCollection<Remote>()
            });
            Passwords[email] = password;
            return id;
        }
    }
}
