/*
 * View model for the screen that points a user to the mobile app. Most text properties read the
 * "/martiniWeb/isGuided" global-state flag on each get and choose between guided-flow and
 * returning-user resource strings. The store badge image paths are built from the asset path and
 * the remote context's language. The two store links are read once when the instance is
 * constructed. Page display and button clicks are logged through ClientSideLogger before the view
 * navigates, opens a store page or signs out.
 */
using System;
using System.Windows.Browser;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Converters;
using Calbelia.Harmony.Web.Library.Common.Utils;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels
{
    /// <summary>
    /// Button text, instruction text and the title change with the guided flag, so the view gets
    /// different copy without separate view models.
    /// </summary>
    public class SwitchToMobileSetupViewModel : ViewModel
    {
        public bool IsGuidedFlow
        {
            get
            {
                return GetStateValue<bool>(StateType.GlobalState, "/martiniWeb/isGuided");
            }
        }

        /// <summary>
        /// In the guided flow the header shows the step number, which the converter looks up from
        /// this task's name; otherwise it shows the fixed header text.
        /// </summary>
        public string Title
        {
            get
            {
                if (IsGuidedFlow)
                {
                    var stepNameToStepNumberConverter = new StepNameToStepNumberConverter();
                    // The converter is called directly with no target type or parameter, and its
                    // result is turned into a string for the header.
                    return (stepNameToStepNumberConverter.Convert(TaskNames.SwitchToMobileSetup, null, null, System.Globalization.CultureInfo.CurrentCulture)).ToString();
                }
                else
                {
                    return SwitchToMobileSetupView.HeaderText;
                }
            }
        }

        /// <summary>
        /// Both store links are read from global state once, at construction, so a later change to
        /// those state keys does not reach an existing instance.
        /// </summary>
        private string googlepath = GlobalState.GetValue<string>("/martiniWeb/harmonyappandroidlink");

        private string itunespath = GlobalState.GetValue<string>("/martiniWeb/harmonyappituneslink");

        bool isKeyboardAccount = GlobalState.ProductIdentifierToProductFamily(GlobalState.Product.ProductIdentifier).Equals(RemoteInfoConstants.ProductFamily.KY1000);
        public SwitchToMobileSetupViewModel()
        {
        }



        /// <summary>
        /// Guided users go back to the Wi-Fi step; other users get text for editing Wi-Fi settings.
        /// HandleBackButtonClicked makes the matching navigation choice.
        /// </summary>
        public string BackButtonText
        {
            get
            {
                if (GlobalState.GetValue<bool>("/martiniWeb/isGuided"))
                {
                    return SwitchToMobileSetupView.BackText;
                }
                else
                {
                    return SwitchToMobileSetupView.EditWifiSettingsText;
                }
            }
        }

        /// <summary>
        /// This text matches the two paths in HandleNextButtonClicked: signing out in the guided
        /// flow, or going to the remote gallery otherwise.
        /// </summary>
        public string NextButtonText
        {
            get
            {
                if (GlobalState.GetValue<bool>("/martiniWeb/isGuided"))
                {
                    return SwitchToMobileSetupView.SignOutAndSwitchToMobileText;
                }
                else
                {
                    return SwitchToMobileSetupView.GoToRemoteGalleryText;
                }
            }
        }

        public string GooglePlayPath
        {
            get
            {
                var language = GlobalState.GetValue<RemoteContext>("/martiniWeb/account/remoteContext").Language.ToString();
                // The asset path is joined directly to "Images/...", so it must already end with a
                // separator. For example, "assets/" with language "en" gives
                // "assets/Images/LocalizedBadgets/Gplay.en.png".
                return string.Format("{0}Images/LocalizedBadgets/Gplay.{1}.png", GlobalState.GetValue<string>("/martiniWeb/assetPath"), language);
            }
        }

        public string AppleStorePath
        {
            get
            {
                var language = GlobalState.GetValue<RemoteContext>("/martiniWeb/account/remoteContext").Language.ToString();
                // Builds the path the same way as GooglePlayPath, with the "Appstore" prefix in
                // place of "Gplay".
                return string.Format("{0}Images/LocalizedBadgets/Appstore.{1}.png", GlobalState.GetValue<string>("/martiniWeb/assetPath"), language);
            }
        }

        public string InstructionText1
        {
            get
            {
                if (!GlobalState.GetValue<bool>("/martiniWeb/isGuided"))
                {
                    return SwitchToMobileSetupView.InstructionText1;
                }
                else
                {
                    return SwitchToMobileSetupView.GuidedInstructionText1;
                }
            }
        }

        public string InstructionText2
        {
            get
            {
                if (!GlobalState.GetValue<bool>("/martiniWeb/isGuided"))
                {
                    return SwitchToMobileSetupView.InstructionText2;
                }
                else
                {
                    return SwitchToMobileSetupView.GuidedInstructionText2;
                }
            }
        }

        /// <summary>
        /// The non-guided branch returns the returning-user text, and the guided branch returns the
        /// default content text.
        /// </summary>
        public string ContentText
        {
            get
            {
                if (!GlobalState.GetValue<bool>("/martiniWeb/isGuided"))
                {
                    return SwitchToMobileSetupView.ContentTextReturnUser;
                }
                else
                {
                    return SwitchToMobileSetupView.ContentText;
                }
            }
        }



        protected override void Activated()
        {
            // Without a setup session, both the session type and the sync status are logged as
            // empty strings.
            var SetupSessionType = GlobalState.Account.SetupSession != null ? GlobalState.Account.SetupSession.Type.ToString() : string.Empty;
            ClientSideLogger.Log(
                    TargetOperation.UpsellHarmonyApp,
                    UserEventType.DisplayPage,
                    TargetType.Web,
                    SubType.Web, new NameValuePair
                    {
                        Name = "Comment",
                        Value = "SwitchToMobileSetupViewModel: Harmony Keyboard User"
                    },
                     new NameValuePair
                     {
                         Name = "Account.SetupSession.Type ",
                         Value = SetupSessionType
                     },
                     new NameValuePair
                     {
                         Name = "Sync Status",
                         Value = !string.IsNullOrEmpty(SetupSessionType) ?(int.Parse(SetupSessionType) > 0 ? "Not yet completed" : "Completed") : string.Empty,
                     });
            base.Activated();
        }

        protected override void Deactivated()
        {
            base.Deactivated();
        }

        public void HandleNextButtonClicked()
        {
            // The guided flow ends the web session so the user can continue on mobile, while other
            // users stay in the web app.
            if (GlobalState.GetValue<bool>("/martiniWeb/isGuided"))
            {
                // The logging, flag setting and logout are queued through SmartDispatcher instead
                // of running inline in the click handler.
                SmartDispatcher.BeginInvoke(() =>
                {
                    ClientSideLogger.Log(
                        TargetOperation.UpsellHarmonyApp,
                        UserEventType.DisplayPage,
                        TargetType.Web,
                        SubType.Web, new NameValuePair
                        {
                            Name = "Comment",
                            Value = "SwitchToMobileSetupViewModel: Signing out"
                        });
                    // "DoNotLogin" is set before logout is called, so the flag is already in
                    // global state while the logout runs.
                    StateFactory.GetStateInstance(StateType.GlobalState).SetState("DoNotLogin", true);
                    var sharedEvents = new SharedEvents();
                    sharedEvents.logout();
                });
            }
            else
            {
                ClientSideLogger.Log(
                    TargetOperation.UpsellHarmonyApp,
                    UserEventType.DisplayPage,
                    TargetType.Web,
                    SubType.Web, new NameValuePair
                    {
                        Name = "Comment",
                        Value = "SwitchToMobileSetupViewModel: Navigate to Remote Gallery"
                    });
                Navigate("remoteGallery");
            }
        }

        public void HandleBackButtonClicked()
        {
            // The same log entry is written before either branch is taken.
            ClientSideLogger.Log(
                    TargetOperation.UpsellHarmonyApp,
                    UserEventType.DisplayPage,
                    TargetType.Web,
                    SubType.Web, new NameValuePair
                    {
                        Name = "Comment",
                        Value = "SwitchToMobileSetupViewModel: Navigate to Name View"
                    });
            // The guided flow steps back to the Wi-Fi network list, and other users return to the
            // name view.
            if (GlobalState.GetValue<bool>("/martiniWeb/isGuided"))
            {
                Navigate("wifiNetworksListView");
            }
            else
            {
                Navigate("nameView");
            }
        }

        public void NavigateToGoogleStore()
        {
            // A null or empty link makes the click do nothing. Any other value must be an absolute
            // URI, or the Uri constructor throws.
            if (!string.IsNullOrEmpty(googlepath))
            {
                // "_blank" opens the store page in a new browser window, so the app page stays
                // loaded.
                HtmlPage.Window.Navigate(new Uri(googlepath), "_blank");
            }
        }

        public void NavigateToAppleStore()
        {
            if (!string.IsNullOrEmpty(itunespath))
            {
                // Works like NavigateToGoogleStore, using the link read from
                // "harmonyappituneslink".
                HtmlPage.Window.Navigate(new Uri(itunespath), "_blank");
            }
        }

    }
}
