/*
 * Runs each customer-support operation twice against the shared mock platform. Started signs the
 * support account in once with remember me, then Again starts a second time with the operation's
 * parameters and passes the gallery's Continue set-up. The first run cancels and checks that the
 * mock is unchanged. The second run completes the page and calls Ended, which waits until the
 * global ExternalInvocation value no longer marks an operation. The saved result is then read back
 * through Platform, Saved and Buttons, so the facts depend on the mock's seeded TV, activity and
 * account.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Xunit;
using Feature = Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager;
using Map = Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager;
using KeypadButton = Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data.KeypadButton;
using UIButton = Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data.UIButton;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The customer-support start (the page's csOperation with deviceId or activityId): supportuser, whose
    /// active remote was never synced, signed in with remember me, the next start signs in by itself to the gallery,
    /// whose Continue set-up signs in again and opens the page of the operation for the device or activity; its Cancel
    /// ends the operation (temp/ExternalInvocation) and keeps the mock as it was, its change is read back from the
    /// mock.</summary>
    [Collection("Start")]
    public class CustomerSupportScreenTests
    {
        /// <summary>
        /// Ids given as text because they go straight into the deviceId and activityId start
        /// parameters; Buttons parses them back to numbers for the mock's map lookup.
        /// </summary>
        const string Tv = "5000";
        const string Activity = "6741";

        /// <summary>
        /// Resolved through the service locator on every read, so each check sees whichever
        /// MockDataModel the locator holds at that moment, including after a new start.
        /// </summary>
        static MockDataModel Platform => ServiceLocator.GetInstance().Get<MockDataModel>();

        /// <summary>
        /// Copied with ToArray, so a later change to the mock cannot alter an array a check already
        /// holds.
        /// </summary>
        static Feature.DeviceFeature[] Saved() => Platform.UserFeatures[MockDataModel.SETTINGS_TV_USERDEVICE_ID].ToArray();

        /// <summary>
        /// True only while the global temp/ExternalInvocation value equals the marker string; an
        /// absent value compares unequal, so no operation reads as false.
        /// </summary>
        static bool Operating => GlobalState.GetValue<string>("temp/ExternalInvocation") == "Flask";

        /// <summary>The buttons of the TV's or the activity's map as the mock holds them.</summary>
        static Map.AbstractRemoteButton[] Buttons(string id, bool activity)
        {
            // The string id is parsed to a long; a non-numeric id throws FormatException before
            // the mock is asked. The flag chooses between the activity's map and the device's map.
            var map = Platform.ButtonMapOf(new Map.DeviceId { Value = long.Parse(id) }, activity);
            // A DeviceButtonMap has its Buttons read through that type; any other map is read
            // through the base type.
            return (map is Map.DeviceButtonMap device ? device.Buttons : map.Buttons).ToArray();
        }

        /// <summary>
        /// Gives null, not an exception, when the button's action is not a ButtonCommandAction,
        /// such as a channel action or no action at all.
        /// </summary>
        static string CommandOf(Map.AbstractRemoteButton button) => (button.ButtonAction as Map.ButtonCommandAction)?.CommandName;

        /// <summary>The start with the customer-support parameters, signed in by itself: the gallery's Continue set-up,
        /// the operation's page.</summary>
        static Screen Again(string view, params string[] parameters)
        {
            // HostAppMode=true always comes first, so the caller's parameters follow it and keep
            // their own order.
            var screen = Screen.StartAgain(new[] { "HostAppMode=true" }.Concat(parameters).ToArray());
            // The gallery comes up without a password typed, because the remember-me sign-in from
            // Started still holds. The number is the wait limit passed to View.
            var gallery = screen.View("RemoteGalleryView", 40);
            GalleryScreenTests.Hover(screen, gallery);
            // Continue is looked up inside the gallery element, so a control of the same name
            // elsewhere on the screen is not clicked.
            screen.Click("ContinueRemoteSetupButton", gallery);
            screen.View(view, 40);
            // A started operation must still be marked; csadddevice is the one operation allowed
            // to be unmarked by now. Because of the short-circuit, parameters[0] is read only when
            // Operating is false, and then an empty parameter list would throw
            // IndexOutOfRangeException.
            Assert.True(Operating || parameters[0] == "csOperation=csadddevice");
            return screen;
        }

        /// <summary>supportuser signed in with remember me on the host page's sign-in (its remote in set-up: the
        /// gallery), then the start again with the customer-support parameters, on the operation's page.</summary>
        static Screen Started(string view, params string[] parameters)
        {
            // The first screen is disposed before Again starts, so only the second start is left
            // running for the checks.
            using (var first = new Screen("HostAppMode=true"))
            {
                first.View("LoginView", 30);
                first.Type("EmailTextBox", "supportuser");
                first.Type("PasswordTextBox", "secret");
                // Clicked only when the box is not checked, because a click toggles it; IsChecked
                // is a nullable bool, so an unset state also counts as unchecked.
                if (first.Named<CheckBox>("RememberMeCheckBox").IsChecked != true)
                    first.Click("RememberMeCheckBox");
                first.Click("SignInButton");
                // Reaching the gallery shows that the sign-in went through, and that is what lets
                // Again's start sign in by itself.
                first.View("RemoteGalleryView", 30);
            }
            return Again(view, parameters);
        }

        static void Ended(Screen screen)
        {
            // Waits for the operation mark to clear and puts the screen's errors into the failure
            // message, so a timeout shows why the operation did not end.
            Assert.True(screen.Until(() => !Operating), "errors: " + string.Join("\n", screen.Errors));
            // Checked separately, because an operation can end and still log errors.
            Assert.Empty(screen.Errors);
        }

        [Fact]
        public void ThePowerSettingsOperationSavesTheTvsPowerMethodAndItsCancelKeepsIt()
        {
            // accountId is passed only on this first start. Later checks read activities by the
            // same account number through GetActivities.
            using (var screen = Started("AddPrivateDevicePowerMethodView", "csOperation=cspowersettings", "deviceId=" + Tv, "accountId=674"))
            {
                screen.Click("DiscreteRadio");
                screen.Click("CancelButton");
                // Cancel clears the operation mark at once, so no wait is needed before the mock
                // is read.
                Assert.False(Operating);
                // Single also proves that the TV has exactly one power feature; Toggle is the
                // method it had before Discrete was picked and cancelled.
                Assert.Equal(Feature.PowerType.Toggle, Saved().OfType<Feature.PowerFeature>().Single().PowerTypeId);
            }
            // Again alone is enough: the remember-me sign-in from Started carries over into this
            // second start.
            using (var screen = Again("AddPrivateDevicePowerMethodView", "csOperation=cspowersettings", "deviceId=" + Tv))
            {
                screen.Click("DiscreteRadio");
                screen.Click("NextButton");
                var commands = screen.View("ConfirmPowerCommandsView");
                // Each Add step button opens a command combo box, and each pick is scoped to its
                // own grid, because both grids hold a control named CommandComboBox.
                screen.Click("AddPowerOnStepButton", commands);
                screen.Pick("CommandComboBox", c => ((Data.Web.LanguageCommand)c).Name == "PowerOn", screen.Named<FrameworkElement>("customPowerOnGrid", commands));
                screen.Click("AddPowerOffStepButton", commands);
                screen.Pick("CommandComboBox", c => ((Data.Web.LanguageCommand)c).Name == "PowerOff", screen.Named<FrameworkElement>("customPowerOffGrid", commands));
                screen.Click("NextButton", commands);
                Ended(screen);
                // Read only after Ended, so the save has reached the mock. The power type and the
                // first power-on action are both checked.
                var power = Saved().OfType<Feature.PowerFeature>().Single();
                Assert.Equal(Feature.PowerType.Discrete, power.PowerTypeId);
                Assert.Equal("PowerOn", ((Feature.IRPressAction)power.PowerOnActions.Single()).IRCommandName);
            }
        }

        /// <summary>The page opens with the TV's saved input method (Discrete) picked.</summary>
        [Fact]
        public void TheInputSettingsOperationSavesTheTvsNextInputCommandAndItsCancelKeepsItsInputs()
        {
            using (var screen = Started("AddPrivateDeviceInputView", "csOperation=csinputsettings", "deviceId=" + Tv))
            {
                // Waits until the page has selected the TV's saved input method, so the cancel
                // below starts from the saved state rather than from the list's default.
                Assert.True(screen.Until(() => (string)(screen.Named<ListBox>("radioButtonListControlForAudioDevice").SelectedItem as FrameworkElement)?.Tag == "Discrete"));
                screen.Pick("radioButtonListControlForAudioDevice", i => (string)((FrameworkElement)i).Tag == "Discrete");
                screen.Click("CancelButton");
                // This Cancel opens a confirmation; the mark clears only after its confirm button
                // is clicked.
                screen.Click("PART_ConfirmButton", screen.Named<FrameworkElement>("CancelConfirmControl"));
                Assert.False(Operating);
                // NextActions may be null; the target-typed new() turns that into an empty list,
                // so both cases pass as "no next command saved".
                Assert.Empty(Saved().OfType<Feature.InputFeature>().Single().NextActions ?? new());
            }
            using (var screen = Again("AddPrivateDeviceInputView", "csOperation=csinputsettings", "deviceId=" + Tv))
            {
                screen.Pick("radioButtonListControlForAudioDevice", i => (string)((FrameworkElement)i).Tag == "Discrete");
                screen.Click("NextButton");
                var menu = screen.View("ConfirmCommandsInputMenuView");
                screen.Pick("MoveDownInputMenuDropDown", c => ((Data.Web.LanguageCommand)c).Name == "InputNext", menu);
                screen.Click("NextButton", menu);
                // A one-unit pause before CollectInputsView is looked up and its Next clicked.
                screen.Wait(1);
                screen.Click("NextButton", screen.View("CollectInputsView"));
                var power = screen.View("PowerAndResetView");
                // The list items carry their value as text in Tag, so "false" picks the entry
                // whose Tag holds that string.
                screen.Pick("ReturnSameInputList", i => (string)((FrameworkElement)i).Tag == "false", power);
                screen.Click("NextButton", power);
                Ended(screen);
                // The new next-input command is the only action saved, and it is an IR press.
                Assert.Equal("InputNext", ((Feature.IRPressAction)Saved().OfType<Feature.InputFeature>().Single().NextActions.Single()).IRCommandName);
            }
        }

        /// <summary>The screen's button of the TV renamed, then cancelled: the mock keeps it; the activity's renamed
        /// and saved.</summary>
        [Fact]
        public void TheScreenButtonsOperationRenamesTheActivitysButtonAndItsCancelKeepsTheTvs()
        {
            // Shared by both runs. It picks the button labelled Input, types the new label and
            // returns the page's device name, so the caller can check which device the page opened
            // for.
            Func<Screen, string> rename = screen =>
            {
                screen.Pick("favListBox", b => ((Data.Web.SoftRemoteButton)b).TextOnRemote == "Input");
                screen.Type("DisplayLabelTextBox", "Cable In");
                return screen.Text("DeviceNameText");
            };
            using (var screen = Started("LCDButtonCustomizationView", "csOperation=cslcdbuttonmapping", "deviceId=" + Tv))
            {
                // The list fills after the page appears; waiting for its single button keeps the
                // pick from seeing an empty list.
                Assert.True(screen.Until(() => screen.Named<ListBox>("favListBox").Items.Count == 1));
                Assert.Equal("Sony KdL-46EX5", rename(screen));
                screen.Click("CancelButton");
                Assert.False(Operating);
                // Cancel has left the TV's first soft button with its old label.
                Assert.Equal("Input", Buttons(Tv, false).OfType<Map.SoftRemoteButton>().First().TextOnRemote);
            }
            using (var screen = Again("LCDButtonCustomizationView", "csOperation=cslcdbuttonmapping", "activityId=" + Activity))
            {
                Assert.True(screen.Until(() => screen.Named<ListBox>("favListBox").Items.Count == 1));
                rename(screen);
                screen.Click("SaveButton");
                Ended(screen);
                // Single also proves the rename did not add a second soft button to the activity's
                // map.
                var saved = Buttons(Activity, true).OfType<Map.SoftRemoteButton>().Single();
                Assert.Equal("Cable In", saved.TextOnRemote);
                // The renamed button keeps the command it was mapped to; only its label changed.
                Assert.Equal("InputNext", CommandOf(saved));
            }
        }

        /// <summary>The TV's command dropped on a hard button, the Cancel confirmed: the mock keeps the map; on the
        /// activity's, its TV's command dropped and OK: saved.</summary>
        [Fact]
        public void TheHardButtonsOperationSavesTheActivitysButtonAndItsCancelKeepsTheTvs()
        {
            // Shared drag step for both runs. It waits for the remote's button list, makes sure a
            // command list is shown, then drags the InputNext command onto the Play button.
            Action<Screen> dropped = screen =>
            {
                Assert.True(screen.Until(() => screen.Named<ListBox>("listBoxRemote").Items.Count > 0));
                // When the page opens with no commands listed, the device is picked from the
                // drop-down, and its commands are loaded from that choice.
                if (screen.Named<ListBox>("Commands").Items.Count == 0)
                {
                    screen.Pick("devicesDropDown", i => ((Data.Web.Device)((MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data.DeviceGroupItem)i).ItemObject).Name == "Sony KdL-46EX5");
                }
                Assert.True(screen.Until(() => screen.Named<ListBox>("Commands").Items.Count > 0));
                // Pause after the commands appear and before their text blocks are searched for
                // the drag.
                screen.Wait(1);
                // The target excludes ListBoxItem, which is also a ContentControl bound to the
                // same button, so the drop lands on the drawn Play button rather than on a list
                // entry.
                screen.Drag(screen.All().OfType<TextBlock>().First(t => t.DataContext is Data.Web.LanguageCommand c && c.Name == "InputNext"),
                    screen.All().OfType<ContentControl>().First(c => !(c is ListBoxItem) && c.DataContext is UIButton b && b.PathKey == "Play"));
            };
            using (var screen = Started("HardButtonsView", "csOperation=cshardbuttonmapping", "deviceId=" + Tv))
            {
                dropped(screen);
                screen.Click("Cancel");
                screen.Click("PART_ConfirmButton", screen.Named<FrameworkElement>("CancelConfirmControl"));
                // After the confirmed Cancel, the TV's map still holds no hard buttons.
                Assert.Empty(Buttons(Tv, false).OfType<Map.HardRemoteButton>());
            }
            using (var screen = Again("HardButtonsView", "csOperation=cshardbuttonmapping", "activityId=" + Activity))
            {
                dropped(screen);
                screen.Click("Ok");
                Ended(screen);
                // Single with ButtonKey Play proves the drop was saved on that key with the
                // dropped command.
                Assert.Equal("InputNext", CommandOf(Buttons(Activity, true).OfType<Map.HardRemoteButton>().Single(b => b.ButtonKey == "Play")));
            }
        }

        [Fact]
        public void TheKeyboardKeysOperationSavesTheCommandDroppedOnTheActivitysKeypadKey()
        {
            using (var screen = Started("SlideOutKeypadCustomizationView", "csOperation=cskeyboardkeys", "activityId=" + Activity))
            {
                // Kept as functions, so every call searches the current visual tree again;
                // FirstOrDefault gives null until the key or the command is drawn.
                Func<ContentControl> key = () => screen.All().OfType<ContentControl>().FirstOrDefault(c => c.DataContext is KeypadButton);
                Func<TextBlock> command = () => screen.All().OfType<TextBlock>().FirstOrDefault(t => t.DataContext is Data.Web.LanguageCommand c && c.Name == "Input 1");
                // Waits until both are drawn, so Drag never gets a null source or target.
                Assert.True(screen.Until(() => key() != null && command() != null));
                screen.Drag(command(), key());
                Ended(screen);
                Assert.Equal("Input 1", CommandOf(Buttons(Activity, true).OfType<Map.SlideOutKeypadButton>().Single()));
            }
        }

        /// <summary>
        /// Lists the TV's favourite-channel buttons as label=channel, joined in map order; a button
        /// without a channel action shows nothing after the equals sign. With the mock's one
        /// favourite, this gives "News=5".
        /// </summary>
        static string Favourites() => string.Join(", ", Buttons(Tv, false).OfType<Map.SoftRemoteButton>().Where(b => b.MenuItem.MenuName == "FavoriteChannels")
            .Select(b => b.TextOnRemote + "=" + (b.ButtonAction as Map.ButtonChannelAction)?.ChannelNumber));

        /// <summary>Channel 7 added on the add page, its OK: the favourite channels page lists it after the TV's.</summary>
        static void SevenAdded(Screen screen)
        {
            // Works on an already opened add page, so its controls are all looked up inside that
            // view.
            var add = screen.View("AddFavoriteChannelsView");
            screen.Type("ChannelNumber", "7", add);
            screen.Click("AddButton", add);
            screen.Click("OkButton", add);
            // The add page closes back onto the list, so both conditions must hold before the list
            // is read.
            Assert.True(screen.Until(() => screen.Shows("FavoriteChannelsView") && !screen.Shows("AddFavoriteChannelsView")));
            // The TV's existing channel stays first, which shows that channel 7 was appended after
            // it.
            Assert.Equal("News", screen.Named<ListBox>("favListBox").Items.Cast<Data.Web.SoftRemoteButton>().First().TextOnRemote);
        }

        /// <summary>The add page's Cancel keeps the TV's favourites; the edit's page lists them, its added channel 7
        /// is saved after them.</summary>
        [Fact]
        public void TheFavouriteChannelsOperationsAddChannelSevenAfterTheTvsAndTheAddsCancelKeepsThem()
        {
            using (var screen = Started("AddFavoriteChannelsView", "csOperation=csaddfavchannel", "deviceId=" + Tv))
            {
                // Nothing is added before Cancel, so only the typed channel number is thrown away.
                screen.Type("ChannelNumber", "7");
                screen.Click("CancelButton");
                Assert.False(Operating);
                // Still exactly the one seeded favourite.
                Assert.Equal("News=5", Favourites());
            }
            using (var screen = Again("FavoriteChannelsView", "csOperation=cseditfavchannel", "deviceId=" + Tv))
            {
                // The edit page must list the TV's favourite before Add is clicked; otherwise the
                // order checked later could not be trusted.
                Assert.True(screen.Until(() => screen.Named<ListBox>("favListBox").Items.Count == 1));
                screen.Click("AddChannels");
                SevenAdded(screen);
                screen.Click("Save");
                Ended(screen);
                // Favourites formats the added channel as "7=7", because its label and channel
                // number are both 7.
                Assert.Equal("News=5, 7=7", Favourites());
            }
        }

        /// <summary>The activity renamed on its name page, cancelled: kept; renamed and led through its pages to
        /// Finish: saved with its devices.</summary>
        [Fact]
        public void TheChangeActivityOperationRenamesTheActivityAndItsCancelKeepsIt()
        {
            using (var screen = Started("ChangeActivityNameView", "csOperation=cschangeactivity", "activityId=" + Activity))
            {
                screen.Type("ActivityNameTextBox", "Late show");
                screen.Click("CancelButton");
                // Cancel on this page asks for confirmation; without the confirm click the
                // operation would stay open.
                screen.Click("PART_ConfirmButton", screen.Named<FrameworkElement>("CancelConfirmControl"));
                Assert.False(Operating);
                // Read by account number; Single also shows that cancelling neither added nor
                // removed an activity.
                Assert.Equal("Watch Tv", Platform.GetActivities(674).Single().Name);
            }
            using (var screen = Again("ChangeActivityNameView", "csOperation=cschangeactivity", "activityId=" + Activity))
            {
                screen.Type("ActivityNameTextBox", "Late show");
                screen.Click("NextButton");
                // The activity change walks through its device selector and role pages before the
                // input pages.
                ActivityScreenTests.Next(screen, "AddActivtyDeviceSelectorView");
                screen.View("DeviceSelectorForActivityRoleView", 30);
                screen.Click("NextButton");
                // The inputs for the activity's devices are picked in order before Finish saves.
                ActivityScreenTests.Inputs(screen, "HDMI 1", "Video 1");
                screen.Click("FinishButton");
                Ended(screen);
                var saved = Platform.GetActivities(674).Single();
                Assert.Equal("Late show", saved.Name);
                // The saved activity keeps three roles, so walking through the device pages did
                // not drop any device.
                Assert.Equal(3, saved.Roles.Count);
            }
        }

        [Fact]
        public void TheActivityReorderOperationRenamesTheActivityAndItsCancelKeepsIt()
        {
            using (var screen = Started("ActivityReorderingView", "csOperation=csactivityreorder", "activityId=" + Activity))
            {
                screen.Type("ActivityNameTextBox", "Late show");
                // This page's Cancel ends the operation with no confirmation step.
                screen.Click("Cancel");
                Assert.False(Operating);
                Assert.Equal("Watch Tv", Platform.GetActivities(674).Single().Name);
            }
            using (var screen = Again("ActivityReorderingView", "csOperation=csactivityreorder", "activityId=" + Activity))
            {
                // Waits for the page's list to fill before the name is typed and saved.
                Assert.True(screen.Until(() => screen.Named<ListBox>("favListBox").Items.Count == 1));
                screen.Type("ActivityNameTextBox", "Late show");
                screen.Click("Save");
                Ended(screen);
                Assert.Equal("Late show", Platform.GetActivities(674).Single().Name);
            }
        }

        /// <summary>A Listen to Music activity of the CD changer set up from the activities' introduction: saved, the
        /// operation ended on its Finish.</summary>
        [Fact]
        public void TheAddActivityOperationSavesANewActivity()
        {
            // No device or activity id is given, because the operation creates a new activity.
            using (var screen = Started("IntroToActivitiesView", "csOperation=csaddactivity"))
            {
                ActivityScreenTests.Next(screen, "IntroToActivitiesView");
                screen.View("ActivityTypeSelectorView", 30);
                Assert.True(screen.Until(() => screen.Named<ListBox>("AvailableActivities").Items.Count > 0));
                screen.Pick("AvailableActivities", a => ((Data.Web.Activity)a).Type == Data.Web.ActivityType.ListenToMusic);
                screen.Click("NextButton");
                screen.View("AddActivtyDeviceSelectorUserControl", 30);
                Assert.True(screen.Until(() => screen.Named<ListBox>("DeviceSelector").Items.Count > 0));
                // PickAlso with picked false changes this one device's selection and leaves the
                // other entries as they are.
                screen.PickAlso("DeviceSelector", d => ((Data.Web.Device)d).Name == "Sony KdL-46EX5", picked: false);
                ActivityScreenTests.Next(screen, "AddActivtyDeviceSelectorView");
                // Only the CD input is picked, so the activity is saved with that input choice.
                ActivityScreenTests.Inputs(screen, "CD");
                screen.Type("ActivityNameTextBox", "Records");
                screen.Click("FinishButton");
                Ended(screen);
                // The comparison is ordered, so the new activity must come after the seeded one in
                // the account.
                Assert.Equal(new[] { "Watch Tv", "Records" }, Platform.GetActivities(674).Select(a => a.Name));
            }
        }

        /// <summary>A device added on the add device task's start: its Done ends the operation on its page.</summary>
        [Fact]
        public void TheAddDeviceOperationAddsADeviceAndItsDoneStaysOnItsPage()
        {
            using (var screen = Started("ModelSearchView", "csOperation=csadddevice"))
            {
                // Short pause before typing into the manufacturer autocomplete box.
                screen.Wait(0.5);
                screen.Type("AutoCompleteManufacturer", "Sony");
                screen.Type("ModelTextBox", "KLV542SG2");
                screen.Click("ButtonAdd");
                screen.View("GuidedFlowDoYouWantMoreDeviceView", 30);
                // The device is checked in the signed-in mock account. The wait covers the save
                // that follows the page change.
                Assert.True(screen.Until(() => Platform.SignedInAccount.Devices.Any(d => d.Name == "Sony KLV542SG2")));
                screen.Click("DoneButton");
                screen.Wait(1);
                // Done leaves the page in place, so the check is that the view is still shown.
                // Ended is not used here, because Again already allowed this operation to be
                // unmarked.
                Assert.True(screen.Shows("GuidedFlowDoYouWantMoreDeviceView"));
                Assert.Empty(screen.Errors);
            }
        }
    }
}
