/*
 * Fills a sync confirmation view with an image path, title, button text, image margin and a flow
 * flag, all chosen on activation from the active remote, product and account in global state. One
 * branch covers a remote in mode 3 within an Ultimate configuration and picks among
 * product-specific images. Every other case uses a single mobile-app layout.
 * WifiModeSyncTextInformation then sets extra sync text for a narrower case. The two click
 * handlers navigate away, one to "cancel" after clearing sync flags and one to "syncRecovery".
 */
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.WFM.Silverlight;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels
{
    public class HubSyncConfirmationViewModel : ViewModel
    {
        /// <summary>
        /// Joins the asset path, "Images/" and a file name; for example, an asset path of "assets/"
        /// and "MobileApp.png" give "assets/Images/MobileApp.png".
        /// </summary>
        string _imageSourceFormat = "{0}Images/{1}";        

        private string m_HubSyncConfirmationImage;
        public string HubSyncConfirmationImage
        {
            get
            {
                return m_HubSyncConfirmationImage;
            }
            set
            {
                m_HubSyncConfirmationImage = value;
                RaisePropertyChanged("HubSyncConfirmationImage");
            }
        }

        private string m_UpdateHarmonyHubTitle;
        public string UpdateHarmonyHubTitle
        {
            get
            {
                return m_UpdateHarmonyHubTitle;
            }
            set
            {
                m_UpdateHarmonyHubTitle = value;
                RaisePropertyChanged("UpdateHarmonyHubTitle");
            }
        }

        private string m_SyncConfirmButtonText;
        public string SyncConfirmButtonText
        {
            get
            {
                return m_SyncConfirmButtonText;
            }
            set
            {
                m_SyncConfirmButtonText = value;
                RaisePropertyChanged("SyncConfirmButtonText");
            }
        }

        /// <summary>
        /// Holds four comma-separated values, set to "0,0,0,0" or "0,40,0,0" in Activated.
        /// </summary>
        private string m_ImageHeight;
        public string ImageHeight
        {
            get
            {
                return m_ImageHeight;
            }
            set
            {
                m_ImageHeight = value;
                RaisePropertyChanged("ImageHeight");
            }
        }

        private string m_WifiModeSyncText;
        public string WifiModeSyncText
        {
            get
            {
                return m_WifiModeSyncText;
            }
            set
            {
                m_WifiModeSyncText = value;
                RaisePropertyChanged("WifiModeSyncText");
            }
        }

        private bool m_IsHarmonyTouchPlusFlow;
        public bool IsHarmonyTouchPlusFlow
        {
            get
            {
                return m_IsHarmonyTouchPlusFlow;
            }
            set
            {
                m_IsHarmonyTouchPlusFlow = value;
                RaisePropertyChanged("IsHarmonyTouchPlusFlow");
            }
        }
        
        protected override void Activated()
        {

            // ActiveRemote and Product are read without null checks, so both must be set in global
            // state before activation.
            if (GlobalState.ActiveRemote.Mode == 3 
                && GlobalState.IsHarmonyUltimateConfiguration)
            {
                // These two identifiers take the upgrade overlay image ahead of any capability
                // checks.
                if (GlobalState.Product.ProductIdentifier == "97.98.99" || GlobalState.Product.ProductIdentifier == "97.99")
                {
                    HubSyncConfirmationImage = string.Format(_imageSourceFormat, GlobalState.GetValue<string>("/martiniWeb/assetPath"), "hubmodeoverlayUpgrade.png");
                }
                else if ((GlobalState.Product.HasCapability(SupportedCapability.HomeControl, false)
                    && GlobalState.Product.HasCapability(SupportedCapability.HubCompatible, false))
                    || GlobalState.IsHomeControlProduct)
                {
                    // Reached for home-control, hub-compatible products or home-control products;
                    // the family checks run from Elite Plus down, with a generic home-control
                    // image as the fallback.
                    if (GlobalState.IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.HarmonyElitePlus))
                    {
                        HubSyncConfirmationImage = string.Format(_imageSourceFormat, GlobalState.GetValue<string>("/martiniWeb/assetPath"), "MobileAppAndRemoteHCElitePlus" + GlobalState.ProImageString(GlobalState.Account.ActiveRemote) + ".png");
                    }
                    else if (GlobalState.IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.HarmonyElite))
                    {
                        HubSyncConfirmationImage = string.Format(_imageSourceFormat, GlobalState.GetValue<string>("/martiniWeb/assetPath"), "MobileAppAndRemoteHCElite.png");
                    }
                    else
                    {
                        // For example, a white product gives "MobileAppAndRemoteHCWhite.png", a
                        // non-white one that passes the Elite Plus check gives
                        // "MobileAppAndRemoteHCElite.png", and any other gives
                        // "MobileAppAndRemoteHC.png".
                        string imageName = "MobileAppAndRemoteHC" + (GlobalState.Product.IsWhiteProduct ? "White" : GlobalState.IsActiveRemoteHarmonyElitePlus() ? "Elite" : string.Empty) + ".png";
                        HubSyncConfirmationImage = string.Format(_imageSourceFormat, GlobalState.GetValue<string>("/martiniWeb/assetPath"), imageName);
                    }
                }
                else
                {
                    HubSyncConfirmationImage = string.Format(_imageSourceFormat, GlobalState.GetValue<string>("/martiniWeb/assetPath"), "MobileAppAndRemote.png");
                }
                ImageHeight = "0,0,0,0";

                // This branch takes the title name from the account, while the other branch uses
                // Product.DisplayName.
                string remoteName = ModelNameUtil.RetrieveCurrentProductDisplayName(GlobalState.Account);
                UpdateHarmonyHubTitle = string.Format(Tasks_Dashboard_Main_DashBoardView.UpdateHarmonyHubTitle2,remoteName);
                SyncConfirmButtonText = Tasks_Dashboard_Main_DashBoardView.SyncConfirmButtonText1;
                IsHarmonyTouchPlusFlow = true;
            }
            else
            {
                HubSyncConfirmationImage = string.Format(_imageSourceFormat, GlobalState.GetValue<string>("/martiniWeb/assetPath"), "MobileApp.png");
                ImageHeight = "0,40,0,0";
                UpdateHarmonyHubTitle = string.Format(Tasks_Dashboard_Main_DashBoardView.UpdateHarmonyHubTitle2, GlobalState.Product.DisplayName);
                SyncConfirmButtonText = Tasks_Dashboard_Main_DashBoardView.SyncConfirmButtonText2;
                IsHarmonyTouchPlusFlow = false;
            }

            // Runs after either branch and may replace the Wi-Fi sync text.
            WifiModeSyncTextInformation();
        }

        private void WifiModeSyncTextInformation()
        {
            // Only a mode 3 remote with exactly one pairing gets text here; otherwise
            // WifiModeSyncText keeps whatever value it already had.
            if (GlobalState.ActiveRemote.Mode == 3
                && GlobalState.ActiveRemotePairings.Count() == 1)
            {
                // An Ultimate surface takes priority over the check for another account remote
                // with mode 4 and skin "98".
                if (GlobalState.GetSurfaceInHarmonyUltimateConfiguration(GlobalState.Account) != null)
                {
                    WifiModeSyncText = Tasks_Dashboard_Main_DashBoardView.WifiModeHarmonyUltimateSyncRequired;
                }
                else if (GlobalState.Account.Remotes.Any(r => r.Mode == 4 && r.SkinId.Equals("98")))
                {
                    // That case shows a product-specific sync-required message or a not-required
                    // message, depending on the account's SyncRequired flag.
                    WifiModeSyncText = GlobalState.Account.SyncRequired ?
                        string.Format(Tasks_Dashboard_Main_DashBoardView.WifiModeHarmonySmartControlSyncRequired, GlobalState.Product.DisplayName) :
                        Tasks_Dashboard_Main_DashBoardView.WifiModeSyncNotRequired;
                }
            }
        }
                
        public void HandleWifiSyncOKClicked()
        {
            // Both the sync-in-progress flag and the rollback-to-gallery flag are cleared before
            // leaving, so neither stays set after the user confirms.
            GlobalState.SetValue("/martiniWeb/syncInProgess", false);
            GlobalState.ActiveRemoteStateInfo.RollbackToGalleryAfterSync = false;
            this.Navigate("cancel");
        }

        public void UnableToSyncLinkClicked()
        {
            // Moves to the sync recovery route without touching the sync flags.
            this.Navigate("syncRecovery");
        }
    }
}
