/*
 * Decides where the activity setup wizard goes next for a given view and direction, returning
 * destination names from NavigationConstants or ActivitySetupNavigationConstants. The constructor
 * registers one handler per view and direction, and the base navigator calls it from Navigate,
 * which first reloads the ActivityStore from task state. Handlers do more than read the store:
 * they move its role-conflict cursor and its input-selection device cursor, fill roles and inputs,
 * and assign pass-through roles. So the same handler can give a different answer on a second call,
 * and the Next and Previous handlers for adjacent views must step the cursors in matching amounts.
 * The Smartdevice field is shared scratch space, overwritten by whichever handler looked up a
 * device last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Core.NavigationController;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Constants;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Library.Models.Device;
using System.Text.RegularExpressions;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Controller
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    public class ActivityNavigator : CapabilityNavigator
    {
        /// <summary>
        /// Assigned only in Navigate. Every registered handler reads it, so the handlers depend on
        /// Navigate having run first in the same call.
        /// </summary>
        private ActivityStore m_activityStore;
        /// <summary>
        /// Holds the device most recently fetched by ResolveRoleBasedNextNavigation or
        /// IsMultiZoneDevice. It is never reset, so it carries no meaning between calls.
        /// </summary>
        private Device Smartdevice;

        public ActivityNavigator()
            : base(SupportedCapability.None)
        {

            // Leaving the device selector goes through the zone, speaker and starting-channel
            // checks, while leaving the zone selector goes straight to role resolution.
            AddOverride("AddActivtyDeviceSelectorView", NavigationConstants.Next, c => ResolveZoneNextNavigation());
            AddOverride("AddActivityZoneSelectorView", NavigationConstants.Next, c => ResolveRoleBasedNextNavigation());
            AddOverride("AddActivityStartingChannelSelectorView", NavigationConstants.Next, c => ResolveStartingChannelBasedNextNavigation());
            AddOverride("AddActivitySpeakerSelectorView", NavigationConstants.Next, c => ResolveSpeakerSelectorBasedNextNavigation());
            // DeviceSelectorForActivityRoleView, IntroToInputsView and SelectInputView each
            // register both Next and Previous, so each can step a store cursor in either
            // direction.
            AddOverride("DeviceSelectorForActivityRoleView", NavigationConstants.Next, c => ResolveRoleBasedNextNavigation());
            AddOverride("DeviceSelectorForActivityRoleView", NavigationConstants.Previous, c => ResolveRoleBasedPreviousNavigation());
            AddOverride("IntroToInputsView", NavigationConstants.Next, c => ResolveIntroToInputsViewNextNavigation());
            AddOverride("IntroToInputsView", NavigationConstants.Previous, c => ResolveIntroToInputsViewPreviousNavigation());
            // When the device under the input cursor needs the active-input page, the cursor is
            // not advanced here. ActiveInputView's Next handler advances it later.
            AddOverride("SelectInputView", NavigationConstants.Next, c => { return ShouldWeShowActiveInputPage(m_activityStore.CurrentDeviceWithInputsCursor) ? ActivitySetupNavigationConstants.ActiveInput : ResolveSelectInputViewNextNavigation(); });
            AddOverride("SelectInputView", NavigationConstants.Previous, c => ResolveSelectInputViewBackNavigation());
            AddOverride("ActiveInputView", NavigationConstants.Next, c => ResolveActiveInputViewNextNavigation());
            AddOverride("ActivitySettingsConfirmationView", NavigationConstants.Previous, c => ResolveActivitySettingsConfirmationViewBackNavigation());
        }

        public override string Navigate(string viewName, string navigateString, StateList stateList)
        {
            // The store must be in place before base.Navigate, because that call runs the override
            // lambdas, which read m_activityStore.
            m_activityStore = stateList.Task.GetState<ActivityStore>("temp/activityStore");
            return base.Navigate(viewName, navigateString, stateList);
        }

        /// <summary>
        /// Built with SupportedCapability.None, the navigator asks for no capability: its routing applies to every product.
        /// </summary>
        protected override bool CanHandle(StateList stateList)
        {
            // With any other capability value, the answer comes from the current product's
            // capability list.
            return m_supportedCapability == SupportedCapability.None || GlobalState.Product.HasCapability(m_supportedCapability);
        }

        /// <summary>
        /// Resolves the next navigation.
        /// </summary>
        private string ResolveRoleBasedNextNavigation()
        {
            // The call also advances the store's role cursor. A result of NotSet is treated below
            // as the end of the role pages.
            ActivityRole role = m_activityStore.GetNextRoleWithDeviceConflict();
            var activity = m_activityStore.GetActivity();
            if (ActivityUtilities.IsNetflixActivity(activity))
            {
                // At the pause role, or once no role is left, each app-control role whose device
                // is among the account's app devices is taken out of the input-selection group and
                // given a fixed input name.
                if ((role == ActivityRole.Activity_Role_Pause) || (role == ActivityRole.NotSet))
                {
                    if ((GlobalState.AccountAppDevicesWithFeatures != null) && (GlobalState.AccountAppDevicesWithFeatures.Count > 0))
                    {
                        foreach (var activityRole in activity.Roles)
                        {
                            if (activityRole is ControlsAppActivityRole)
                            {
                                // FirstOrDefault on a sequence of key/value pairs yields a default
                                // pair with a null Key when nothing matches, which is why Key is
                                // tested rather than the pair.
                                var m_devicesWithInput = GlobalState.AccountAppDevicesWithFeatures.FirstOrDefault(k => k.Key.Value == activityRole.DeviceId.Value);
                                if (m_devicesWithInput.Key != null)
                                {
                                    m_activityStore.RemoveDeviceFromInputSelectionGroup(m_devicesWithInput.Key);
                                    activityRole.SelectedInput = new ActivityInputState() { Name = "Netflix" };
                                }
                            }
                        }
                    }
                }
            }

            // Input or summary routing happens in three cases: no role is left, the activity is
            // custom (at any role), or the current role is SmartTV. Every other role goes to the
            // next role page.
            if ((role == ActivityRole.NotSet) || (activity.Type == ActivityType.Custom) || (role == ActivityRole.SmartTV))
            {
                // If no selected device has more than one input, there is nothing to choose, so
                // the wizard jumps to the summary.
                if (m_activityStore.HasDevicesWithMultipleInputs)
                {
                    if (activity.Type == ActivityType.WatchTV)
                    {


                        // For a watch-TV activity, the display device is also placed in the
                        // SmartTV role when it lists the HDMI-CEC capability, before the
                        // per-device loop below runs.
                        var displayRole = activity.Roles.FirstOrDefault(rol => rol.GetRoleType() == ActivityRole.DisplayPicture);

                        if (displayRole != null)
                        {
                            Device TVdevice = GlobalState.Account.GetDeviceById(Convert.ToInt64(displayRole.DeviceId.Value));
                            if (TVdevice != null && TVdevice.DeviceCapabilitiesWithPriority != null && TVdevice.DeviceCapabilitiesWithPriority.Any(capability => capability.DeviceCapability == DeviceCapabilityType.HDMICEC))
                            {
                                m_activityStore.PopulateRoleWithDevice(ActivityRole.SmartTV, TVdevice);
                            }
                        }
                        
                        // Every branch below returns on the first device. A single CEC device
                        // whose manufacturer has no SmartMenuNames entry goes on to input
                        // selection.
                        foreach (long device in m_activityStore.SelectedDevicesInActivity)
                        {
                            var associatedRoles = activity.Roles.Where(activtyRole => activtyRole.GetRoleType() == ActivityRole.SmartTV);

                            Smartdevice = GlobalState.Account.GetDeviceById(device);
                            var IsCEC = Smartdevice.DeviceCapabilitiesWithPriority != null && Smartdevice.DeviceCapabilitiesWithPriority.Any(capability => capability.DeviceCapability == DeviceCapabilityType.HDMICEC);
                            if (IsCEC)
                            {
                                // Called only for its effect on the store; the return value is not
                                // used.
                                m_activityStore.GetSmartTVPesudoInputName(Smartdevice);
                            }
                            int count = m_activityStore.SelectedDevicesInActivity.Count;
                            // Only a lone selected device that supports CEC gets the automatic
                            // input match below. Any other first device ends up on the flag-based
                            // input routing.
                            if (associatedRoles != null && IsCEC && count == 1)
                            {
                                // Looks up the device's manufacturer among the SmartMenuNames
                                // keys. As soon as a key matches, the method returns to the
                                // summary, even if no input name matched.
                                foreach(KeyValuePair<string, ObservableCollection<string>> pair in m_activityStore.SmartMenuNames)
                                {
                                    string Act = pair.Key; 
                                    ObservableCollection<string> list = pair.Value;
                                    if (Act == Smartdevice.Manufacturer.ToString())
                                    {
                                        List<string> inputNames = Smartdevice.InputFeature.Inputs.Select(input => input.InputName).ToList();

                                        foreach (var inputName in inputNames)
                                        {
                                            foreach (var item in list)
                                            {
                                                // Whitespace is removed from both names before
                                                // comparing, so a menu name "SmartHub" matches an
                                                // input named "Smart Hub". When several inputs
                                                // match, each match overwrites SelectedInput on
                                                // every role of this device, so the last match wins.
                                                if( Regex.Replace(item, @"\s+", "")==Regex.Replace(inputName,@"\s+",""))
                                                {
                                                    foreach (var activityRole in activity.Roles)
                                                    {
                                                        if (activityRole.DeviceId.Value == Smartdevice.Id.Value)
                                                        {
                                                            activityRole.SelectedInput = new ActivityInputState() { Name = inputName };
                                                        }

                                                    }
                                                }
                                            }
                                        }
                                        return ActivitySetupNavigationConstants.SkipToActivitiesSummary;
                                    }
                                }
                                return ResolveSkipIntroViewNextNavigation();
                            }
                            else
                            {
                                // When the account flag at this path is true, the intro page is
                                // skipped: the input cursor moves to the first device, unused
                                // devices get pass-through roles, and the wizard goes to the input
                                // pages. Otherwise it goes to the intro first.
                                if (GlobalState.GetValue<bool>("/martiniWeb/account/ActivityInputAnimeShown"))
                                {
                                    m_activityStore.GetNextDeviceForInputSelection();
                                    m_activityStore.AssignPassThroughRoleToUnusedDevices();
                                    return ActivitySetupNavigationConstants.SkipInputs;
                                }
                                return ActivitySetupNavigationConstants.SkipToInputs;
                            }                       
                        }
                    }
                    else
                    {
                        // Same routing as in the watch-TV branch, used for every other activity
                        // type that has multi-input devices.
                        if (GlobalState.GetValue<bool>("/martiniWeb/account/ActivityInputAnimeShown"))
                        {
                            m_activityStore.GetNextDeviceForInputSelection();
                            m_activityStore.AssignPassThroughRoleToUnusedDevices();
                            return ActivitySetupNavigationConstants.SkipInputs;
                        }
                        return ActivitySetupNavigationConstants.SkipToInputs;
                    }
                }
                else
                {
                    return ActivitySetupNavigationConstants.SkipToActivitiesSummary;
                }
            }

            return ActivitySetupNavigationConstants.NextActivityRole;
        }

        private string ResolveZoneNextNavigation()
        {
            // Covers an activity of the first listen type, or any other type the store reports as
            // the matching custom listen activity. Both reach the speaker selector only when the
            // product grouping flag is set; without it, they fall through to the checks below.
            if (m_activityStore.ActivityType == ActivityType.ListenToSonos || (m_activityStore.ActivityType != ActivityType.ListenToSonos && m_activityStore.isListenToNonSonosCustomActivity()))
            {
                if (GlobalState.ProductSupportsSonosGrouping)
                    return ActivitySetupNavigationConstants.AddActivitySpeakerSelector;
            }

            // A listen-to-music activity the product supports, or a custom activity the store
            // classifies using the current speaker capability, goes to the speaker selector
            // without any grouping flag.
            if ((m_activityStore.ActivityType == ActivityType.ListenToMusic && m_activityStore.ProductSupportsCurrentActivityType()) ||
                (m_activityStore.ActivityType == ActivityType.Custom && m_activityStore.isListenToNonSpeakerCustomActivity(m_activityStore.GetCurrentSpeakerDeviceCapability())))
                    return ActivitySetupNavigationConstants.AddActivitySpeakerSelector;
            

            // Zone handling needs both a multi-zone device in the activity and product support.
            // With more than one sub-zone, the user picks on the zone page. With one sub-zone (or
            // none), that list becomes the selection automatically and role routing continues; for
            // example, a main zone with one sub-zone gives a one-item selection and no zone page.
            if (m_activityStore.IsMultiZoneIncludedInActivity() &&
                GlobalState.Product.HasCapability(SupportedCapability.MultiZone))
            {
                var mainZoneDeviceId = m_activityStore.GetMainZoneDeviceId();

                if (m_activityStore.GetAvailableSubZones(mainZoneDeviceId).Count > 1)
                {
                    return ActivitySetupNavigationConstants.AddActivityZoneSelector;
                }
                else
                {
                    m_activityStore.SelectedZonesInActivity = m_activityStore.GetAvailableSubZones(mainZoneDeviceId);
                    return ResolveRoleBasedNextNavigation();
                }
            }


                return ResolveRoleBasedNextNavigation();
            
        }

        /// <summary>
        /// Uses the same zone rule as ResolveZoneNextNavigation but skips the speaker checks, since
        /// the starting-channel page follows them.
        /// </summary>
        private string ResolveStartingChannelBasedNextNavigation()
        {

            if (m_activityStore.IsMultiZoneIncludedInActivity() &&
                GlobalState.Product.HasCapability(SupportedCapability.MultiZone))
            {
                var mainZoneDeviceId = m_activityStore.GetMainZoneDeviceId();

                if (m_activityStore.GetAvailableSubZones(mainZoneDeviceId).Count > 1)
                {
                    return ActivitySetupNavigationConstants.AddActivityZoneSelector;
                }
                else
                {
                    m_activityStore.SelectedZonesInActivity = m_activityStore.GetAvailableSubZones(mainZoneDeviceId);
                    return ResolveRoleBasedNextNavigation();
                }
            }


            return ResolveRoleBasedNextNavigation();
        }

        private string ResolveSpeakerSelectorBasedNextNavigation()
        {
            // For the first listen type without the grouping flag, and for any type not matched
            // here, the zone and role checks below decide the destination.
            if (m_activityStore.ActivityType == ActivityType.ListenToSonos)
            {
                if (GlobalState.ProductSupportsSonosGrouping)
                    return ActivitySetupNavigationConstants.AddActivityStartingChannel;

            }
            else if (m_activityStore.ActivityType == ActivityType.ListenToMusic && m_activityStore.ProductSupportsCurrentActivityType())
                return ActivitySetupNavigationConstants.AddActivityStartingChannel;

            if (m_activityStore.IsMultiZoneIncludedInActivity() &&
                GlobalState.Product.HasCapability(SupportedCapability.MultiZone))
            {
                var mainZoneDeviceId = m_activityStore.GetMainZoneDeviceId();

                if (m_activityStore.GetAvailableSubZones(mainZoneDeviceId).Count > 1)
                {
                    return ActivitySetupNavigationConstants.AddActivityZoneSelector;
                }
                else
                {
                    m_activityStore.SelectedZonesInActivity = m_activityStore.GetAvailableSubZones(mainZoneDeviceId);
                    return ResolveRoleBasedNextNavigation();
                }
            }

            return ResolveRoleBasedNextNavigation();
        }

        /// <summary>
        /// Overwrites Smartdevice as a side effect. A device with no capability list counts as not
        /// multi-zone.
        /// </summary>
        private bool IsMultiZoneDevice(long deviceId)
        {
            Smartdevice = GlobalState.Account.GetDeviceById(deviceId);
            if (Smartdevice.DeviceCapabilitiesWithPriority != null)
            {
                return Smartdevice.DeviceCapabilitiesWithPriority.Any(capability => capability.DeviceCapability == DeviceCapabilityType.MultiZone);           
            }
            return false;
        }

        /// <summary>
        /// Same flag-based choice as in ResolveRoleBasedNextNavigation, reached by the single-CEC
        /// device whose manufacturer has no menu-name entry.
        /// </summary>
        private string ResolveSkipIntroViewNextNavigation()
        {
            if (GlobalState.GetValue<bool>("/martiniWeb/account/ActivityInputAnimeShown"))
            {
                m_activityStore.GetNextDeviceForInputSelection();
                m_activityStore.AssignPassThroughRoleToUnusedDevices();
                return ActivitySetupNavigationConstants.SkipInputs;
            }

            return ActivitySetupNavigationConstants.SkipToInputs;
        }

        /// <summary>
        /// Reached when going back from the first input page. With the flag unset, the intro page
        /// was shown, so a plain Previous returns to it. With the flag set, the wizard returns to
        /// the role, zone or device page instead.
        /// </summary>
        private string ResolveSkipIntroViewPrevNavigation()
        {
            if (GlobalState.GetValue<bool>("/martiniWeb/account/ActivityInputAnimeShown"))
            {
                if ((m_activityStore.GetActivity().Type != ActivityType.Custom) && m_activityStore.HasDeviceConflictsForRoles)
                {
                    m_activityStore.GetPreviousRoleWithDeviceConflict();
                    m_activityStore.AssignPassThroughRoleToUnusedDevices();
                    return ActivitySetupNavigationConstants.ActivityRole;
                }

                // Unlike IsMultiZoneIncludedInActivity, this checks each selected device's own
                // capabilities. Any stops at the first multi-zone device.
                if ((m_activityStore.SelectedDevicesInActivity.Any(device => IsMultiZoneDevice(device)) && (m_activityStore.GetAvailableSubZones(m_activityStore.GetMainZoneDeviceId()).Count > 1)))
                {
                    m_activityStore.GetPreviousRoleWithDeviceConflict();
                    return ActivitySetupNavigationConstants.AddActivityZoneSelector;
                }

                return ActivitySetupNavigationConstants.AddActivityDeviceSelector;
            }

            return NavigationConstants.Previous;
        }

        private string ResolveRoleBasedPreviousNavigation()
        {
            // Moves the role cursor back before choosing, so even the speaker branches below
            // consume one backward step.
            ActivityRole myRole = m_activityStore.GetPreviousRoleWithDeviceConflict();
            string strActivityDeviceSelectorView;

            // Unlike the forward resolvers, this does not check the product's MultiZone
            // capability.
            bool hasMultiZone = m_activityStore.IsMultiZoneIncludedInActivity() && (m_activityStore.GetAvailableSubZones(m_activityStore.GetMainZoneDeviceId()).Count > 1);

            bool hasSpeaker = m_activityStore.IsSpeakerIncludedInActivity();
            // For speaker-based listen activities, the page before the first role is the
            // starting-channel page when the activity is of the listen type itself, and the
            // speaker selector when it is the custom variant. This holds whatever role the cursor
            // reached.
            if (hasSpeaker && (m_activityStore.IsListenSonosActivity() || m_activityStore.isListenToNonSonosCustomActivity()))
            {
                strActivityDeviceSelectorView = m_activityStore.IsListenSonosActivity() ? ActivitySetupNavigationConstants.AddActivityStartingChannel : ActivitySetupNavigationConstants.AddActivitySpeakerSelector;
            }

            else if (hasSpeaker && (m_activityStore.IsListenSpeakerActivity() || m_activityStore.isListenToNonSpeakerCustomActivity()))
            {
                strActivityDeviceSelectorView = m_activityStore.IsListenSpeakerActivity() ? ActivitySetupNavigationConstants.AddActivityStartingChannel : ActivitySetupNavigationConstants.AddActivitySpeakerSelector;
            }

            else
            {
                // With no earlier role, going back leads to the zone selector if there is more
                // than one sub-zone, otherwise to the device selector. Any other role goes to the
                // previous role page.
                strActivityDeviceSelectorView = (myRole == ActivityRole.NotSet) ? (hasMultiZone ? ActivitySetupNavigationConstants.AddActivityZoneSelector : ActivitySetupNavigationConstants.AddActivtyDeviceSelector) : ActivitySetupNavigationConstants.PreviousActivityRole;
            }

            return strActivityDeviceSelectorView;
        }

        private string ResolveIntroToInputsViewNextNavigation()
        {
            // Positions the input cursor on the first device, so that SelectInputView opens on it.
            m_activityStore.GetNextDeviceForInputSelection();
            return NavigationConstants.Next;
        }

        private string ResolveIntroToInputsViewPreviousNavigation()
        {
            // Non-custom activities with role conflicts go back to the role page, stepping the
            // role cursor back first so the page shows the last conflicting role.
            if ((m_activityStore.GetActivity().Type != ActivityType.Custom) && m_activityStore.HasDeviceConflictsForRoles)
            {
                m_activityStore.GetPreviousRoleWithDeviceConflict();
                return ActivitySetupNavigationConstants.ActivityRole;
            }

            if ((m_activityStore.IsMultiZoneIncludedInActivity()) && (m_activityStore.GetAvailableSubZones(m_activityStore.GetMainZoneDeviceId()).Count > 1))
            {
                m_activityStore.GetPreviousRoleWithDeviceConflict();
                return ActivitySetupNavigationConstants.AddActivityZoneSelector;
            }

            return ActivitySetupNavigationConstants.AddActivityDeviceSelector;
        }

        /// <summary>
        /// Steps the input cursor back. If an earlier device exists, the wizard returns to its
        /// active-input page or its input page; if not, it leaves the input section.
        /// </summary>
        private string ResolveSelectInputViewBackNavigation()
        {
            Device prevDevice = m_activityStore.GetPreviousDeviceForInputSelection();

            if (prevDevice != null)
            {
                if (ShouldWeShowActiveInputPage(prevDevice))
                {
                    return ActivitySetupNavigationConstants.ActiveInput;
                }
                return ActivitySetupNavigationConstants.PreviousInput;
            }

            return ResolveSkipIntroViewPrevNavigation();
        }

        /// <summary>
        /// Only infrared, Bluetooth and Wi-Fi inputs qualify; Wi-Fi also needs CanSkipInputs equal
        /// to 1. Any type with CanSkipInputs equal to 2 is excluded. A device that passes needs
        /// more than one input. Examples: infrared, CanSkipInputs 0, 2 inputs gives true; Bluetooth
        /// with 1 input gives false; Wi-Fi with CanSkipInputs 0 gives false.
        /// </summary>
        private static bool ShouldWeShowActiveInputPage(Device device)
        {
            var inputType = device.InputFeature.InputType;
            if (inputType != InputType.Infrared && inputType != InputType.Bluetooth && inputType != InputType.Wifi)
            {
                return false;
            }

            if (inputType == InputType.Wifi && device.InputFeature.CanSkipInputs != 1)
            {
                return false;
            }

            if (device.InputFeature.CanSkipInputs == 2)
            {
                return false;
            }

            if (device.InputFeature.Inputs.Count > 1)
            {
                return true;
            }
            return false;
        }

        private string ResolveSelectInputViewNextNavigation()
        {
            // The current device is read before the cursor advances, so the active-input check
            // applies to the device just finished. The cursor moves on to the next device either
            // way.
            Device currentDevice = m_activityStore.CurrentDeviceWithInputsCursor;
            Device nextDevice = m_activityStore.GetNextDeviceForInputSelection();
            if (ShouldWeShowActiveInputPage(currentDevice))
            {
                return ActivitySetupNavigationConstants.ActiveInput;
            }

            if (nextDevice != null)
            {
                return ActivitySetupNavigationConstants.NextInput;
            }

            return NavigationConstants.Next;
        }

        private string ResolveActiveInputViewNextNavigation()
        {
            // Advances the input cursor. Another device leads to its input page, and none left
            // moves on past the input section.
            if (m_activityStore.GetNextDeviceForInputSelection() != null)
            {
                return ActivitySetupNavigationConstants.NextInput;
            }

            return NavigationConstants.Next;
        }

        private string ResolveActivitySettingsConfirmationViewBackNavigation()
        {
            // Steps the input cursor back. Here a previous device with an active-input page leads
            // to PreviousActiveInput, not to the ActiveInput value used by SelectInputView's back
            // handler.
            Device prevDevice = m_activityStore.GetPreviousDeviceForInputSelection();

            if (prevDevice != null)
            {
                if (ShouldWeShowActiveInputPage(prevDevice))
                {
                    return ActivitySetupNavigationConstants.PreviousActiveInput;
                }

                return ActivitySetupNavigationConstants.PreviousInput;
            }

            // With no earlier input device, the role cursor is stepped back too. A NotSet result
            // hands a plain Previous to the base navigator, and any other role goes to the
            // previous role page.
            if (m_activityStore.GetPreviousRoleWithDeviceConflict() == ActivityRole.NotSet)
            {
                return NavigationConstants.Previous;
            }

            return ActivitySetupNavigationConstants.PreviousRole;
        }
    }
}
