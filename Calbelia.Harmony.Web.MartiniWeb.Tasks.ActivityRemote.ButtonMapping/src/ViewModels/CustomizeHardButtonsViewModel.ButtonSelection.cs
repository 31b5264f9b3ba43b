/*
 * Handles the selection of a hard remote button in the button-customization screen, and the
 * cleanup after a command is deleted. When a button-map message arrives,
 * HandleRemoteButtonMapMessage resets the command-panel flags and highlights the chosen button
 * while returning the others to their normal state. It then picks a preview image from the current
 * remote product identifier and the button key, and builds short-press and long-press display
 * texts from the button's actions. It also writes several GlobalState flags.
 * SetCurrentButtonMapAndSequencesDisplayText then may overwrite those texts with sequence names
 * from CurrentButtonMap or with a pending RestoreCommandAction, which it consumes.
 * CommandDeleteCompleted runs once per subscription: it finds buttons that used the deleted
 * command and either stores them or clears their maps and reloads mappings from
 * ButtonMappingStore.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.Models.Messages;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels
{
    public partial class CustomizeHardButtonsViewModel : ViewModel
    {
        /// <summary>
        /// Entry point for a button click on the remote emulator. The steps run in a fixed order:
        /// flags, image, texts from the message, home-control fallback, unmapped flags, then
        /// sequence and restore overrides. Later steps deliberately overwrite values set by earlier
        /// ones.
        /// </summary>
        public void HandleRemoteButtonMapMessage(UIButtonMapMessage message)
        {
            // These three flags are reset on every selection, so nothing left over from the
            // previously selected button carries into this one. Later branches may turn
            // IsActivityButtonText or IsAssignNoneButtonVisible off again.
            IsCommandAvailable = true;
            IsActivityButtonText = true;
            IsAssignNoneButtonVisible = true;
            // Starts each selection as a non-activity button. Only the activity-key check near the
            // end of this method sets this flag back to true.
            GlobalState.SetValue("/martiniWeb/isActivityButton", false);
            // A yellow button that has the hue configuration cannot be cleared with "assign none",
            // so the button is disabled and the hue flag is recorded in GlobalState. The same test
            // is repeated later to keep its short-press text from being copied over.
            if (IsYellowButtonWithHueConfiguration(message.uiButton))
            {
                GlobalState.SetValue("martiniweb/hueConfiguredButton", true);
                IsAssignNoneButtonEnable = false;
            }
            else
            {
                GlobalState.SetValue("martiniweb/hueConfiguredButton", false);
                IsAssignNoneButtonEnable = true;
            }

            // IsCommandAvailable was set to true a few lines above, so this whole condition is
            // true exactly when IsSequenceTabActive is true.
            if (IsSequenceTabActive || (IsSequenceTabActive && IsCommandAvailable))
            {
                IsSequenceLinkEnable = true;
            }
            else
            {
                IsSequenceLinkEnable = false;    
            }

            // This only ever sets the link to enabled. When the condition fails, the value left by
            // an earlier selection stays as it was.
            if (!IsSequenceTabActive && IsCommandAvailable && SelectedDevice != null)
            {
                IsAddorFixLinkEnable = true;
            }
                        
            DraggableCommandsStatus = System.Windows.Visibility.Visible;
            
            // Stored in a field because SetCurrentButtonMapAndSequencesDisplayText reads
            // selectedUIButton.ButtonMap after this method has built its texts.
            selectedUIButton = message.uiButton;
            selectedUIButton.SetButtonEmulatorState(EmulatorButtonStates.MouseEnter);
            // The map must be a HardRemoteButton. With any other type, the `as` cast yields null
            // and reading ButtonKey throws a NullReferenceException.
            string buttonKey = (message.UIButtonMap as HardRemoteButton).ButtonKey;
                        
            // Buttons are matched by DisplayText, so any other button with the same text as the
            // selected one keeps its current state. ToList takes a snapshot before the states are
            // changed.
            foreach (UIButton uiButton in UIButtons.Where(b => b.DisplayText != selectedUIButton.DisplayText).ToList())
            {
                uiButton.SetButtonEmulatorState(EmulatorButtonStates.NormalOrMapped);
            }
            
            // Selects the preview image by remote product identifier. Each branch maps some keys
            // to product-specific file names, and any other key falls back to the key itself. For
            // example, key "Menu" gives
            // "/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/Menu.png".
            // These are relative component-resource URIs into that assembly's Assets folder.
            if(GlobalState.CurrentRemoteProduct != null && GlobalState.CurrentRemoteProduct.ProductIdentifier.Equals("99"))
            {
                // The four keys listed here use product-prefixed images. Every other key uses the
                // generic buttonKey + ".png" name.
                switch (buttonKey)
                {
                    case "ChannelDown":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HarmonyTouch_ChannelDown.png", UriKind.Relative));
                        break;
                    case "ChannelUp":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HarmonyTouch_ChannelUp.png", UriKind.Relative));
                        break;
                    case "FastForward":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HarmonyTouch_Forward.png", UriKind.Relative));
                        break;
                    case "Rewind":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HarmonyTouch_Backward.png", UriKind.Relative));
                        break;
                    default:
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           buttonKey + ".png", UriKind.Relative));
                        break;
                }
                
            } 
            else if (GlobalState.CurrentRemoteProduct != null && GlobalState.CurrentRemoteProduct.ProductIdentifier.Equals("106.111"))
            {
                // This product shares the prefixed home-control, colour, transport, record and
                // mute images with the branch below. Only the HomeControl1 to HomeControl4 images
                // are specific to this identifier. YellowButtonKey is a constant, which is why it
                // can be used as a case label.
                switch (buttonKey)
                {
                    case "HomeControl1":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HarmonyElitePlus_HomeControl1.png", UriKind.Relative));
                        break;
                    case "HomeControl2":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HarmonyElitePlus_HomeControl2.png", UriKind.Relative));
                        break;
                    case "HomeControl3":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HarmonyElitePlus_HomeControl3.png", UriKind.Relative));
                        break;
                    case "HomeControl4":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HarmonyElitePlus_HomeControl4.png", UriKind.Relative));
                        break;
                    case "HomeControlPlus":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HOPS_HomeControlPlus.png", UriKind.Relative));
                        break;
                    case "HomeControlMinus":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HOPS_HomeControlMinus.png", UriKind.Relative));
                        break;
                    case "Red":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HOPS_Red.png", UriKind.Relative));
                        break;
                    case "Green":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HOPS_Green.png", UriKind.Relative));
                        break;
                    case "Blue":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HOPS_Blue.png", UriKind.Relative));
                        break;
                    case YellowButtonKey:
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HOPS_Yellow.png", UriKind.Relative));
                        break;
                    case "Stop":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HOPS_Stop.png", UriKind.Relative));
                        break;
                    case "FastForward":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HOPS_FastForward.png", UriKind.Relative));
                        break;
                    case "PrevChannel":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HOPS_PrevChannel.png", UriKind.Relative));
                        break;
                    case "Record":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HOPS_Record.png", UriKind.Relative));
                        break;
                    case "Rewind":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HOPS_Rewind.png", UriKind.Relative));
                        break;
                    case "VolumeMute":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HOPS_VolumeMute.png", UriKind.Relative));
                        break;

                    default:
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           buttonKey + ".png", UriKind.Relative));
                        break;
                }
            }
            else if (GlobalState.CurrentRemoteProduct != null && GlobalState.CurrentRemoteProduct.ProductIdentifier.Equals("112"))
            {
                // Here each HomeControl key is mapped to the file named in its own case, which is
                // not always the file with the same number. For example, "HomeControl2" loads the
                // image whose name ends in HomeControl3. The other cases match the branch above.
                switch (buttonKey)
                {
                    case "HomeControl1":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HarmonyElite_HomeControl1.png", UriKind.Relative));
                        break;
                    case "HomeControl2":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HarmonyElite_HomeControl3.png", UriKind.Relative));
                        break;
                    case "HomeControl3":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HarmonyElite_HomeControl2.png", UriKind.Relative));
                        break;
                    case "HomeControl4":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HarmonyElite_HomeControl4.png", UriKind.Relative));
                        break;
                    case "HomeControlPlus":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HOPS_HomeControlPlus.png", UriKind.Relative));
                        break;
                    case "HomeControlMinus":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HOPS_HomeControlMinus.png", UriKind.Relative));
                        break;
                    case "Red":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HOPS_Red.png", UriKind.Relative));
                        break;
                    case "Green":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HOPS_Green.png", UriKind.Relative));
                        break;
                    case "Blue":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HOPS_Blue.png", UriKind.Relative));
                        break;
                    case YellowButtonKey:
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HOPS_Yellow.png", UriKind.Relative));
                        break;
                    case "Stop":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HOPS_Stop.png", UriKind.Relative));
                        break;
                    case "FastForward":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HOPS_FastForward.png", UriKind.Relative));
                        break;
                    case "PrevChannel":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HOPS_PrevChannel.png", UriKind.Relative));
                        break;
                    case "Record":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HOPS_Record.png", UriKind.Relative));
                        break;
                    case "Rewind":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HOPS_Rewind.png", UriKind.Relative));
                        break;
                    case "VolumeMute":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           "HOPS_VolumeMute.png", UriKind.Relative));
                        break;

                    default:
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           buttonKey + ".png", UriKind.Relative));
                        break;
                }
            }
            else if (GlobalState.CurrentRemoteProduct != null && (GlobalState.CurrentRemoteProduct.ProductIdentifier == "97.98" ||
                                                                  GlobalState.CurrentRemoteProduct.ProductIdentifier == "98"))
            {
                // Both identifiers share one table. The fast-forward and rewind keys use prefixed
                // images, and the three activity keys load images from the GlobalState asset path
                // instead of the component URI.
                switch (buttonKey)
                {
                    case "FastForward":
                        SourceImage =
                            new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                                                 "HSmartControl_FastForward.png",
                                                                                 UriKind.Relative));
                        break;

                    case "Rewind":
                        SourceImage =
                            new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                                                 "HSmartControl_Rewind.png",
                                                                                 UriKind.Relative));
                        break;

                    // The path is built with string.Format from "/martiniWeb/assetPath". For
                    // example, an asset path of "/Assets/" gives "/Assets/Images/Music.png". A
                    // null asset path formats as an empty string, which gives "Images/Music.png".
                    case "MusicActivity":
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(
                            string.Format("{0}Images/Music.png",
                                          GlobalState.GetValue<string>("/martiniWeb/assetPath")), UriKind.Relative));
                        break;

                    case "TVActivity":

                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(
                            string.Format("{0}Images/Tv.png",
                                          GlobalState.GetValue<string>("/martiniWeb/assetPath")), UriKind.Relative));

                        break;

                    case "MovieActivity":

                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(
                            string.Format("{0}Images/Movie.png",
                                          GlobalState.GetValue<string>("/martiniWeb/assetPath")), UriKind.Relative));

                        break;

                    default:
                        SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                           buttonKey + ".png", UriKind.Relative));
                        break;
                }
            }
            else
            {
                // Reached when CurrentRemoteProduct is null or its identifier matches none of the
                // branches above. No key-specific images are used here.
                SourceImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/" +
                                                   buttonKey + ".png", UriKind.Relative));
            }

            // For a command action, the device is looked up by converting DeviceId.Value to Int64,
            // and its name is appended in parentheses. For example, Value "PowerOn" on device "TV"
            // gives "PowerOn (TV)".
            if (message.UIButtonMap.ButtonAction != null && message.UIButtonMap.ButtonAction is ButtonCommandAction)
            {
                DeviceId deviceId = (message.UIButtonMap.ButtonAction as ButtonCommandAction).DeviceId;
                Calbelia.Harmony.Web.Data.Web.Device device = GlobalState.Account.GetDeviceById(Convert.ToInt64(deviceId.Value));
                string deviceName = " (" + device.Name + ")";
                ButtonShortPressDisplayText =
                    (message.UIButtonMap.ButtonAction as ButtonCommandAction).Value + deviceName;
            }

            // This is the same lookup and formatting as the short-press case above, but for the
            // long-press action.
            if (message.UIButtonMap.ButtonLongPressAction != null &&
                message.UIButtonMap.ButtonLongPressAction is ButtonCommandAction)
            {
                DeviceId deviceId = (message.UIButtonMap.ButtonLongPressAction as ButtonCommandAction).DeviceId;
                Calbelia.Harmony.Web.Data.Web.Device device = GlobalState.Account.GetDeviceById(Convert.ToInt64(deviceId.Value));
                string deviceName = " (" + device.Name + ")";
                ButtonLongPressDisplayText =
                    (message.UIButtonMap.ButtonLongPressAction as ButtonCommandAction).Value + deviceName;
            }

            // A sequence action shows only its SequenceName, with no device suffix. The command
            // and sequence checks exclude each other because each one tests the action's type.
            if (message.UIButtonMap.ButtonAction != null && message.UIButtonMap.ButtonAction is ButtonSequenceAction)
            {
                ButtonShortPressDisplayText = (message.UIButtonMap.ButtonAction as ButtonSequenceAction).SequenceName;
            }

            if (message.UIButtonMap.ButtonLongPressAction != null && message.UIButtonMap.ButtonLongPressAction is ButtonSequenceAction)
            {
                ButtonLongPressDisplayText =
                    (message.UIButtonMap.ButtonLongPressAction as ButtonSequenceAction).SequenceName;
            }


            // When only the short press is mapped, the long-press text mirrors it. The user
            // therefore sees the same command under both labels.
            if (message.UIButtonMap.ButtonAction != null && message.UIButtonMap.ButtonLongPressAction == null)
            {
                ButtonLongPressDisplayText = ButtonShortPressDisplayText;
            }

            // When only the long press is mapped, the short-press text mirrors it. This is skipped
            // for a hue-configured yellow button, whose short-press text is left as it was.
            if(message.UIButtonMap.ButtonAction == null && message.UIButtonMap.ButtonLongPressAction != null && (!IsYellowButtonWithHueConfiguration(message.uiButton)))
            {
                ButtonShortPressDisplayText = ButtonLongPressDisplayText;
            }

            
            // With no action on either press, a home-control button can still show a mapping that
            // comes from its root button. This applies only if the product has the HomeControl
            // capability and no rocker has a mapping in RockersHavingHEMapping (a count of zero).
            if (message.UIButtonMap.ButtonAction == null && message.UIButtonMap.ButtonLongPressAction == null)
            {
                if (GlobalState.Product.HasCapability(SupportedCapability.HomeControl) &&
                    IsHCButton(message.uiButton) && HasHCRootButtonMapping(message.uiButton) &&
                    RockersHavingHEMapping().Count <= 0)
                {
                    // "Assign none" is hidden because the button's text comes from the
                    // home-control mapping, not from its own actions.
                    IsAssignNoneButtonVisible = false;
                    // Non-rocker buttons get their text from FillHCMapping. Rocker buttons show
                    // the fixed HCRockersCommandText on both presses instead.
                    if (!IsRockerButton(message.uiButton))
                    {
                        FillHCMapping(message.uiButton);
                    }
                    else
                    {
                        ButtonShortPressDisplayText = Resources.HardButtonsView.HCRockersCommandText;
                        ButtonLongPressDisplayText = Resources.HardButtonsView.HCRockersCommandText;
                    }
                }
                else
                {
                    // A truly empty button shows NoCommandText on both presses. "Assign none"
                    // stays visible but disabled, so it cannot be pressed for a button that is
                    // already empty.
                    ButtonShortPressDisplayText = Resources.HardButtonsView.NoCommandText;
                    ButtonLongPressDisplayText = Resources.HardButtonsView.NoCommandText;
                    IsAssignNoneButtonVisible = true;
                    IsAssignNoneButtonEnable = false;
                }
                
            }

            // This records in GlobalState whether neither press has an action. The activity-key
            // block below may set it to true again afterwards.
            if (message.UIButtonMap.ButtonAction == null && message.UIButtonMap.ButtonLongPressAction == null)
            {
                GlobalState.SetValue("martiniweb/ButtonUnMapped", true);
            }
            else
            {
                GlobalState.SetValue("martiniweb/ButtonUnMapped", false);
            }
            
            
            // This check must come after the unmapped flag above. Activity keys on these two
            // products are forced to count as unmapped and as activity buttons, and the
            // non-activity text flag is cleared. If the block were moved earlier, those values
            // would be overwritten.
            if (GlobalState.CurrentRemoteProduct != null && (GlobalState.CurrentRemoteProduct.ProductIdentifier == "97.98" || 
                GlobalState.CurrentRemoteProduct.ProductIdentifier == "98"))
            {
                if (buttonKey == "MusicActivity" || buttonKey == "MovieActivity" ||
                   buttonKey == "TVActivity")
                {
                    IsActivityButtonText = false;
                    GlobalState.SetValue("martiniweb/ButtonUnMapped", true);
                    GlobalState.SetValue("/martiniWeb/isActivityButton", true);            
                }
            }

            // The sequence and restore overrides run last so they win over the texts built from
            // the message. The device-selection message is then published with IsDeviceSelected
            // set to false, and after that UnmapHCButtonMapsWithHCMapping is called.
            SetCurrentButtonMapAndSequencesDisplayText();
            Messenger.Publish(new DeviceSelectedOrSequenceUpdatedMessage { IsDeviceSelected = false });
            UnmapHCButtonMapsWithHCMapping();
        }
        
        /// <summary>
        /// Overwrites the display texts with names looked up in CurrentButtonMap.Sequences. It then
        /// applies any pending RestoreCommandAction exactly once.
        /// </summary>
        private void SetCurrentButtonMapAndSequencesDisplayText()
        {
            // Sequence names are matched only when CurrentButtonMap has sequences, or when a
            // device is selected together with either activity customization or a selected button.
            // The inner check still requires both selectedUIButton and CurrentButtonMap to be
            // non-null.
            if ((CurrentButtonMap != null && CurrentButtonMap.Sequences.Count > 0) || (SelectedDevice != null && IsActivityCustomization) || (SelectedDevice != null && selectedUIButton != null))
            {
                if (selectedUIButton != null && CurrentButtonMap != null)
                {
                    // Each sequence is compared by SequenceId with the button's sequence actions.
                    // If several sequences share an id, the last one in the list sets the text.
                    foreach (var sequence in CurrentButtonMap.Sequences)
                    {
                        //Checks if the mapped part of the button is ShortPress
                        if (selectedUIButton.Button != null && selectedUIButton.ButtonMap.ButtonAction != null &&
                            selectedUIButton.ButtonMap.ButtonLongPressAction == null)
                        {
                            // With a sequence on the short press only, the matching name fills
                            // both texts, in the same way the message handler mirrors a
                            // short-press-only mapping.
                            if (selectedUIButton.ButtonMap.ButtonAction is ButtonSequenceAction &&
                                sequence.SequenceId ==
                                (selectedUIButton.ButtonMap.ButtonAction as ButtonSequenceAction).SequenceId)
                            {
                                ButtonShortPressDisplayText = sequence.Name;
                                ButtonLongPressDisplayText = sequence.Name;
                            }
                        }

                        //Checks if the mapped part of the button is LongPress
                        if (selectedUIButton.Button != null && selectedUIButton.ButtonMap.ButtonAction != null &&
                            selectedUIButton.ButtonMap.ButtonLongPressAction != null)
                        {
                            // With both presses mapped, each text is matched separately. A
                            // long-press sequence therefore changes only the long-press text.
                            if (selectedUIButton.ButtonMap.ButtonAction is ButtonSequenceAction &&
                                sequence.SequenceId ==
                                (selectedUIButton.ButtonMap.ButtonAction as ButtonSequenceAction).SequenceId)
                            {
                                ButtonShortPressDisplayText = sequence.Name;
                            }

                            if (selectedUIButton.ButtonMap.ButtonLongPressAction is ButtonSequenceAction &&
                                sequence.SequenceId ==
                                (selectedUIButton.ButtonMap.ButtonLongPressAction as ButtonSequenceAction).SequenceId)
                            {
                                ButtonLongPressDisplayText = sequence.Name;
                            }
                        }
                    }
                }
            }

            // A pending restore action replaces both texts with its CommandName plus the selected
            // device's name in parentheses. For example, CommandName "Mute" with device "Receiver"
            // gives "Mute (Receiver)". Without a selected device, the suffix is empty.
            if (RestoreCommandAction != null)
            {
                string deviceString = string.Empty;
                if (SelectedDevice != null)
                {
                    deviceString = " (" + SelectedDevice.Name + ")";
                }
                // The pending action is read as a ButtonCommandAction when it is one. Any other
                // action is cast to ButtonLongPressAction for its CommandName.
                if (RestoreCommandAction is ButtonCommandAction)
                {
                    ButtonShortPressDisplayText =
                        (RestoreCommandAction as ButtonCommandAction).CommandName + deviceString;
                    ButtonLongPressDisplayText =
                        (RestoreCommandAction as ButtonCommandAction).CommandName + deviceString;
                }
                else
                {
                    ButtonShortPressDisplayText =
                        (RestoreCommandAction as ButtonLongPressAction).CommandName + deviceString;
                    ButtonLongPressDisplayText =
                        (RestoreCommandAction as ButtonLongPressAction).CommandName + deviceString;
                }
                // The restore action is cleared so it is applied only once. Later selections then
                // show the button's own mapping again.
                RestoreCommandAction = null;
            }
        }

        /// <summary>
        /// Handles the reply after a command has been deleted. The handler removes itself from
        /// Messenger first, so it runs once for each subscription.
        /// </summary>
        public void CommandDeleteCompleted(DeleteCommandMessage message)
        {
            Messenger.Unsubscribe<DeleteCommandMessage>(CommandDeleteCompleted);
            if (message != null)
            {
                    // Collects every button whose mapping uses the deleted command's name. When
                    // the message is null, the list from an earlier call is kept.
                    RemovedCommandsButtonList = UIButtons.Where(b => IsCommandMappedToUIButton(message.CommandName.Name, b)).ToList();
            }
            
           if (RemovedCommandsButtonList != null && RemovedCommandsButtonList.Count > 0)
            {
                // Depending on IsRemoveCommandsButtonList, the affected buttons are either stored
                // together with the command name, or their maps are cleared here and the mappings
                // are reloaded.
                if (IsRemoveCommandsButtonList(RemovedCommandsButtonList, message.CommandName.Name))
                {
                    StoreRemovedCommandsButtonList(RemovedCommandsButtonList, message.CommandName.Name);
                }
                else
                {
                    // The maps are set to null on the button objects themselves, so the buttons in
                    // UIButtons show as unmapped before the reload finishes.
                    RemovedCommandsButtonList.ForEach(b => { b.ButtonMap = null; });

                    // The enclosing check already requires a non-empty list, so this block runs
                    // whenever this branch is reached. Because the Count test comes first, the
                    // Dashboard test on CurrentRemoteProduct is never evaluated here.
                    if (RemovedCommandsButtonList.Count > 0 || GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.Dashboard))
                    {
                        
                        // The busy indicator is shown before the asynchronous mapping request.
                        // OnUserButtonMappingsRefreshCompleted receives the result.
                        UIStateHelper.ShowBusy();
                        var deviceIds = new ObservableCollection<AbstractId>();
                        var activityIds = new ObservableCollection<AbstractId>();

                        // Both empty collections are filled by PopulateDeviceAndActivityIds and
                        // then passed as the scope of the mapping request.
                        PopulateDeviceAndActivityIds(ref deviceIds, ref activityIds);

                        ButtonMappingStore.GetUserButtonMappings(deviceIds, activityIds,
                                                                 OnUserButtonMappingsRefreshCompleted);

                    }
                }    
            }
        }
       
    }

}
