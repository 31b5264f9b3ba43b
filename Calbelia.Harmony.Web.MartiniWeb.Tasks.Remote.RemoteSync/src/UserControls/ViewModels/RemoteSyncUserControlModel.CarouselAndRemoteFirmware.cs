/*
 * Sets up the remote-sync view model's carousel images, its remote-update event wiring and its
 * reactions to firmware upgrade completion. SetCarouselImages builds every slide path from the
 * "/martiniWeb/assetPath" value plus a file name chosen from the active remote and product checks,
 * with later blocks overwriting earlier ones. InitializeAndHookRemoteEvents resets sync flags,
 * connects events, activates RemoteUpdateManager and then picks one of two remote/hub column
 * layouts. When a firmware upgrade finishes, the handler goes to hub re-provisioning, a firmware
 * update, paired-device validation or a latest-firmware request. These steps share flags held in
 * GlobalState keys such as HubFirmwareDownloading and WifiConnected.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Browser;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.Messages;
using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate.Constants;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Common.Utils;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.UserControls.ViewModels
{
    public partial class RemoteSyncUserControlModel : ViewModel
    {
        #region Private Methods
        /// <summary>
        /// Each path is the asset path formatted into "{0}Images/&lt;name&gt;.png". Order matters:
        /// the Elite checks after the slide 4/5 block replace slides 1 to 4 set earlier, and the
        /// product identifier checks can replace the slide 7 set by the Elite branches. Slides 7
        /// and 8 are assigned only in some branches, so otherwise they keep whatever value they
        /// already had.
        /// </summary>
        private void SetCarouselImages()
        {
            CoroselBaseImagePath = string.Format("{0}Images/carousel_bg.png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
            if (GlobalState.IsActiveRemoteHarmony350())
            {
                CoroselImagePath1 = string.Format("{0}Images/carousel_activity.png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
                CoroselImagePath2 = string.Format("{0}Images/carousel_devices.png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
                CoroselImagePath3 = string.Format("{0}Images/carousel_fav.png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
            }
            else
            {
                // HCImageSuffix is added to the file name, so a white home-control product gets
                // "carousel_swipein_HCWhite.png", and a product that is neither gets plain
                // "carousel_swipein.png".
                CoroselImagePath1 = string.Format("{0}Images/carousel_swipein" + HCImageSuffix + ".png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
                CoroselImagePath2 = string.Format("{0}Images/carousel_gesture" + HCImageSuffix + ".png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
                CoroselImagePath3 = string.Format("{0}Images/carousel_settings" + HCImageSuffix + ".png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
            }
            // True only in the touch/UltimateOne upgrade flow when the product is not in the
            // UltimateOne family. It then gives slides 4 and 5 the same images as an active
            // touch-and-hub remote.
            var isUltimateOneDockedInHarmonyTouch = GlobalState.IsTouchOrUltimateOneUpgradeFlow &&
                                             ! GlobalState.IsHarmonyUltimateOneFamily();

            if (GlobalState.IsActiveRemoteHarmonyTouchAndHub()|| isUltimateOneDockedInHarmonyTouch )
            {
                CoroselImagePath4 = string.Format("{0}Images/carousel_longpress-juniper.png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
                CoroselImagePath5 = string.Format("{0}Images/carousel_dock_harmonyTouch.png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
            }
            else if (GlobalState.IsHomeControlProduct)
            {
                CoroselImagePath4 = string.Format("{0}Images/carousel_longpress" + HCImageSuffix + ".png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
                CoroselImagePath5 = string.Format("{0}Images/carousel_dock" + HCImageSuffix + ".png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
            }
            else
            {
                CoroselImagePath4 = string.Format("{0}Images/carousel_longpress-juniperrf.png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
                CoroselImagePath5 = string.Format("{0}Images/carousel_dock_juniper.png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
            }

            
            // Elite-plus is checked first, so a remote matching both checks gets this branch. The
            // two branches differ in slide 3 (learn-more here, swipe-in for Elite), and only
            // Elite-plus also replaces slide 4. ProImageString of the active remote is added to
            // each file name.
            if (GlobalState.IsActiveRemoteHarmonyElitePlus())
            {
                CoroselImagePath1 = string.Format("{0}Images/carousel_toggle_elite_1" + GlobalState.ProImageString(GlobalState.Account.ActiveRemote) + ".png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
                CoroselImagePath2 =
                    string.Format(
                        "{0}Images/carousel_activities_2" + GlobalState.ProImageString(GlobalState.Account.ActiveRemote) +
                        ".png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
                CoroselImagePath3 = string.Format("{0}Images/carousel_learnmore_3" + GlobalState.ProImageString(GlobalState.Account.ActiveRemote) + ".png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
                CoroselImagePath4 = string.Format("{0}Images/carousel_swipein_elite_4" + GlobalState.ProImageString(GlobalState.Account.ActiveRemote) + ".png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
                // Slide 7 reuses the slide 4 image, but the product identifier checks below may
                // still replace it.
                CoroselImagePath7 = string.Format("{0}Images/carousel_swipein_elite_4" + GlobalState.ProImageString(GlobalState.Account.ActiveRemote) + ".png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
            }
            else if (GlobalState.IsActiveRemoteHarmonyElite())
            {
                CoroselImagePath1 = string.Format("{0}Images/carousel_toggle_elite_1" + GlobalState.ProImageString(GlobalState.Account.ActiveRemote) + ".png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
                CoroselImagePath2 =
                    string.Format(
                        "{0}Images/carousel_activities_2" + GlobalState.ProImageString(GlobalState.Account.ActiveRemote) +
                        ".png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
                CoroselImagePath3 = string.Format("{0}Images/carousel_swipein_elite_4" + GlobalState.ProImageString(GlobalState.Account.ActiveRemote) + ".png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
                CoroselImagePath7 = string.Format("{0}Images/carousel_swipein_elite_4" + GlobalState.ProImageString(GlobalState.Account.ActiveRemote) + ".png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
            }

            // The mobile slide is the same for every product.
            CoroselImagePath6 = string.Format("{0}Images/carousel_mobile.png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));

            // ProductIdentifier is compared as an exact string. An identifier that matches none of
            // these branches leaves slides 7 and 8 unchanged.
            if (GlobalState.Product.ProductIdentifier.Equals("99"))
            {
                CoroselImagePath7 = string.Format("{0}Images/carousel_longpress-juniper.png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
                CoroselImagePath8 = string.Format("{0}Images/carousel_dock_harmonyTouch.png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
            }
            else if (GlobalState.Product.ProductIdentifier.Equals("102"))
            {
                CoroselImagePath7 = string.Format("{0}Images/carousel_longpress-juniperrf.png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
                if (GlobalState.IsHomeControlProduct)
                {
                    CoroselImagePath8 = string.Format("{0}Images/carousel_dock" + HCImageSuffix + ".png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
                }
                else
                {
                    CoroselImagePath8 = string.Format("{0}Images/carousel_dock_juniper.png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
                }
            }
            else if (GlobalState.Product.ProductIdentifier.Equals("105.106") || GlobalState.Product.ProductIdentifier.Equals("106.108"))
            {
                CoroselImagePath7 = string.Format("{0}Images/carousel_longpress" + HCImageSuffix + ".png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
                CoroselImagePath8 = string.Format("{0}Images/carousel_dock" + HCImageSuffix + ".png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
            }

            // With the Sprite capability the button sprite gets HCImageSuffix; without it, the
            // plain file is used.
            if (GlobalState.Product.HasCapability(SupportedCapability.Sprite, false))
            {
                CoroselSpriteImagePath1 = string.Format("{0}Images/carousel_sprite-button" + HCImageSuffix + ".png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
            }
            else
            {
                CoroselSpriteImagePath1 = string.Format("{0}Images/carousel_sprite-button.png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
            }

            CoroselSpriteImagePath2 = string.Format("{0}Images/carousel_sprite-mobile.png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
            // The hub check comes before the Sprite capability check, so these hubs always get the
            // cabinet image, whatever their capabilities.
            if (GlobalState.IsActiveRemoteHarmonyUltimateHub() || GlobalState.IsActiveRemoteHomeHub())
            {
                CoroselSpriteImagePath3 = string.Format("{0}Images/carousel_UltimateHub-cabinet.png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
            }
            else if (GlobalState.Product.HasCapability(SupportedCapability.Sprite, false))
            {
                CoroselSpriteImagePath3 = string.Format("{0}Images/carousel_sprite-cabinet" + HCImageSuffix + ".png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
            }
            else
            {
                CoroselSpriteImagePath3 = string.Format("{0}Images/carousel_sprite-cabinet.png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
            }

            // The current culture is formatted into the name, so a culture whose Name is "en-US"
            // gives "Appstore.en-US.png".
            AppStorePath = string.Format("{0}Images/LocalizedBadgets/Appstore.{1}.png", GlobalState.GetValue<string>("/martiniWeb/assetPath"), CultureInfo.CurrentCulture);
            GooglePlayPath = string.Format("{0}Images/LocalizedBadgets/Gplay.{1}.png", GlobalState.GetValue<string>("/martiniWeb/assetPath"), CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Two independent parts are joined, giving one of four results: "", "_HC", "White" or
        /// "_HCWhite". The getter reads GlobalState on every access, so each image path reflects
        /// the state at the moment it is built.
        /// </summary>
        private string HCImageSuffix
        {
            get
            {
                return (GlobalState.IsHomeControlProduct ? "_HC" : string.Empty) +
                       (GlobalState.Product.IsWhiteProduct ? "White" : string.Empty);
            }
        }

        /// <summary>
        /// The order here is reset, subscribe, connect events, activate, then copy the status. The
        /// flags are cleared before RemoteUpdateManager starts, so values left by an earlier run do
        /// not carry into the new one.
        /// </summary>
        private void InitializeAndHookRemoteEvents()
        {
            ClientSideLogger.Log(TargetOperation.InitializeAndHookRemoteEvents, UserEventType.CompleteTask, TargetType.Remote, SubType.Component,

          new NameValuePair { Name = "Comment", Value = "RemoteSyncUserControlModel:InitializeAndHookRemoteEvents()" });

            // Unsubscribing before subscribing keeps repeated calls from adding a second
            // CheckProgressValue subscription, as long as Messenger removes the handler added by
            // an earlier Subscribe.
            Messenger.Unsubscribe<SyncProgressValueMessage>(CheckProgressValue);
            Messenger.Subscribe<SyncProgressValueMessage>(CheckProgressValue);
            HookSupportedCertificateRemoteEvents();
            // reset all
            isSyncAlreadyCalled = false;
            IsSyncFailed = false;
            RemoteStatus = RemoteStatus.None;
            ConnectRemoteUpdateManagerEvents();

            // #380851 - [Migration Wizard 1.0] Progress bar is not getting completed with 'Updating Remote' operation (HTouch Upgrade with Wi-Fi)
            var productRequiresInternetConnection = RemoteCommunicator.ActiveUnit != null && ("99".Equals(RemoteCommunicator.ActiveUnit.Skin) || "102".Equals(RemoteCommunicator.ActiveUnit.Skin) || "112".Equals(RemoteCommunicator.ActiveUnit.Skin));

            // All four conditions must hold: an active unit, an active remote id, a skin of "99",
            // "102" or "112", and a firmware version beginning with "1.1" outside the guided flow.
            // For example, a skin of "102" with firmware "1.1.3" sets the flag. A value of
            // "1.10.0" would also match, because only the prefix is compared. The remotesStateInfo
            // entry for the active remote id must already exist.
            if (RemoteCommunicator.ActiveUnit != null && GlobalState.ActiveRemote.Id != null &&
                productRequiresInternetConnection &&
                RemoteCommunicator.ActiveUnit.FirmwareVersion.StartsWith("1.1") && !IsGuidedFlow)
            {
                remotesStateInfo[GlobalState.ActiveRemote.Id].IsHTouchUpgradingFromMpFw = true;
            }

            // Activation follows ConnectRemoteUpdateManagerEvents, so the handlers connected above
            // are in place when the manager starts.
            RemoteUpdateManager.Activate();

            RemoteStatus = RemoteUpdateManager.RemoteStatus; // to overcome the delay of sending messages via messenger and filling this property thru vieweemodel

            // For a 350 remote this block is skipped, so no column layout is applied and
            // IsHubFirmwareUpdateRequired keeps its previous value.
            if (!GlobalState.IsActiveRemoteHarmony350())
            {
                // The hub-required layout is used only when the hub needs firmware and Wi-Fi is
                // not connected. In every other case the remote-only layout is used.
                if (GlobalState.GetValue<bool>("martiniWeb/HubFirmwareUpdateRequired") &&
                    !GlobalState.GetValue<bool>("martiniWeb/WifiConnected"))
                {
                    SetValuesForHubFirmwareUpdateRequired();
                    IsHubFirmwareUpdateRequired = true;
                }
                else
                {
                    SetValuesForHubFirmwareUpdateNotRequired();
                    IsHubFirmwareUpdateRequired = false;
                }
            }
        }


        /// <summary>
        /// Gives the remote section the full width ("1.0*" against "0.0*"), centres it without a
        /// border, and uses the combined remote-and-hub title.
        /// </summary>
        private void SetValuesForHubFirmwareUpdateNotRequired()
        {
            SetRFUserControlBorderWidth("1.0*", "0.0*");
            HarmonyTouchPlusRemoteMargin = "13,8,-110,0";
            HarmonyTouchPlusRemoteHorizontalAlignment = "Center";
            HarmonyTouchPlusRemoteBorderThickness = "0.0";
            HarmonyTouchPlusUpgradeCompleteTitle = Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.RemoteHubUpgradeTitle;
            HarmonyTouchPlusStatusMargin = "130,20,10,10";
        }

        /// <summary>
        /// Splits the width 65/35 between the remote and hub sections, aligns the remote left with
        /// a thin border, and uses the remote-only title.
        /// </summary>
        private void SetValuesForHubFirmwareUpdateRequired()
        {
            SetRFUserControlBorderWidth("0.65*", "0.35*");
            HarmonyTouchPlusRemoteMargin = "13,8,0,0";
            HarmonyTouchPlusRemoteHorizontalAlignment = "Left";
            HarmonyTouchPlusRemoteBorderThickness = "0.5";
            HarmonyTouchPlusUpgradeCompleteTitle = Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.RemoteUpgradeTitle;
            HarmonyTouchPlusStatusMargin = "5,20,10,10";
        }

        /// <summary>
        /// Both arguments are grid star sizes such as "0.65*", stored as strings for binding.
        /// </summary>
        private void SetRFUserControlBorderWidth(string remoteSectionWidth, string hubSectionWidth)
        {
            HarmonyTouchPlusFirstColumnWidth = remoteSectionWidth;
            HarmonyTouchPlusSecondColumnWidth = hubSectionWidth;
        }

        /// <summary>
        /// This method determines whether the progress bar has reached 100 or not. When progress bar has
        /// been completed (100%) this method updates store with the sync progress completed flag to TRUE.
        /// </summary>
        public void CheckProgressValue(SyncProgressValueMessage obj)
        {
            // The result is computed from the view model's ProgressValue and MaximumProgressValue.
            // The flag is written only when it is not already true, so it changes once, and
            // nothing in this method sets it back to false.
            if (ProgressValue == MaximumProgressValue && !GlobalState.GetValue<bool>("/martiniweb/syncProgressCompleted"))
            {
                GlobalState.SetValue("/martiniweb/syncProgressCompleted", true);
            }
        }

        /// <summary>
        /// Apart from logging, nothing happens when eventArgs is null. The rest runs later through
        /// SmartDispatcher.BeginInvoke, and the branches are tested in order: failure without a hub
        /// download, hub download, full/Ultimate/Touch-Wi-Fi modes, then EHID.
        /// </summary>
        private void RemoteUpdateManager_OnFirmwareUpgradeCompleted(object sender, FirmwareEventArgs eventArgs)
        {
            ClientSideLogger.Log(TargetOperation.RemoteUpgrade, UserEventType.CompleteTask, TargetType.Firmware,
                SubType.Manual,
                new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel:RemoteUpdateManager_OnFirmwareUpgradeCompleted" });

            if (eventArgs != null)
            {
                SmartDispatcher.BeginInvoke(() =>
                {

                    //Ultimate Hub upgrade
                    if ((GlobalState.Product != null) &&
                        (GlobalState.ActiveRemote != null) &&
                        (GlobalState.ActiveRemote.Mode == (int)RemoteMode.EHID) &&
                        (RemoteInfoConstants.LE_TYPE_REMOTES.Contains(GlobalState.Product.ProductIdentifier)))
                    {
                        // For an EHID remote whose product identifier is in LE_TYPE_REMOTES,
                        // WifiConnected is cleared before the branches below and any later read of
                        // that key.
                        GlobalState.SetValue("martiniWeb/WifiConnected", false);
                    }
                    // A failed update counts as an error only when the hub firmware is not
                    // downloading. While the hub is downloading, the next branch runs whether the
                    // update succeeded or failed.
                    if (!eventArgs.FirmwareUpdateSuccess && !GlobalState.GetValue<bool>("/martiniweb/HubFirmwareDownloading"))
                    {
                        CreateHubDownloadContentDetail(true, false);
                        UpdateCurrentDownloadContentDetailStatus(ContentType.SoftwareImporterDownload,
                            DownloadContentStatus.Error);
                    }

                    // 345547 - [HTouch] Remote not activating after the upgrade.
                    else if (GlobalState.GetValue<bool>("/martiniweb/HubFirmwareDownloading"))
                    {
                        // Hub wifi - proceed with hub provisioning flow
                        ClientSideLogger.Log(TargetOperation.HubUpgrade, UserEventType.CompleteTask, TargetType.HarmonyHub,
                            SubType.Component,
                            new NameValuePair { Name = "Comment", Value = "RemoteSyncUserControlModel:Initiate Hub Provision as Extender" });
                        // Starts hub provisioning in HomeControl mode and subscribes to its
                        // completion first, so the re-provision handler runs when it ends. The
                        // return skips the status updates at the end of the lambda.
                        hbusCommunicator = GetHbusCommunicator();
                        hbusCommunicator.IsRFHotMode = false;
                        hbusCommunicator.OnHubProvisionCompleted += hbusCommunicator_OnHubReprovisionAfterFWUpgradeCompleted;
                        hbusCommunicator.InitiateHubProvision(RemoteMode.HomeControl, 10000);
                        return;
                    }

                    // Proceed with normal remote upgrade flow
                    else if (GlobalState.Account.ActiveRemote.Mode == (int)RemoteMode.EHIDFull || (GlobalState.Account.ActiveRemote.Mode == (int)RemoteMode.TouchHarmonyPlusHome &&
                             GlobalState.IsHarmonyUltimateConfiguration) || IsUpgradingHarmonyTouchWithWifi)
                    {
                        // The mode test reads as EHIDFull, or TouchHarmonyPlusHome under an
                        // Ultimate configuration, or a Touch upgrade over Wi-Fi. The
                        // latest-firmware check and the Downloading status apply only if a
                        // SoftwareImporterDownload entry already exists.
                        if (DownloadContentDetailList.Any(content => content.ContentType.Equals(ContentType.SoftwareImporterDownload)))
                        {
                            CheckRemoteLatestFirmwareAsUpdate();
                            UpdateContentStatus(ContentType.SoftwareImporterDownload, DownloadContentStatus.Downloading);
                        }

                        // Ultimate DFU case
                        if (GlobalState.GetValue<bool>("martiniWeb/IsSyncRecoveryFlow") &&
                            GlobalState.IsHarmonyUltimateConfiguration || IsUpgradingHarmonyTouchWithWifi)
                        {
                            // Because && binds tighter than ||, this runs for a sync-recovery flow
                            // under an Ultimate configuration, or for any Touch upgrade over
                            // Wi-Fi. It returns without the status updates at the end.
                            InitiateFirmwareUpdate();
                            return;
                        }

                        else if (GlobalState.GetValue<bool>("martiniWeb/WifiConnected"))
                        {
                            // ValidatePairedDevices is marked Completed up front only when neither
                            // a software-importer entry nor a sync-activities entry is listed.
                            if (!DownloadContentDetailList.Any(content =>
                                content.ContentType.Equals(ContentType.SoftwareImporterDownload) ||
                                content.ContentType.Equals(ContentType.SynchronizeActivities)))
                            {
                                UpdateCurrentDownloadContentDetailStatus(ContentType.ValidatePairedDevices,
                                    DownloadContentStatus.Completed);
                            }
                            // With Wi-Fi connected, paired-device validation takes over, and the
                            // return skips the final status updates.
                            ValidatePairedDevices();
                            return;
                        }
                    }

                    // Proceed with EHID Activate/Remote validation
                    else if (GlobalState.Account.ActiveRemote.Mode == (int)RemoteMode.EHID)
                    {
                        // An EHID remote only requests the latest firmware here, then goes on to
                        // the success check below.
                        CheckRemoteLatestFirmwareAsUpdate();
                    }

                    // Reached after the error branch, after an EHID check, or when no other branch
                    // returned. On success the importer entry is moved back to Downloading and the
                    // remote firmware entry to Completed.
                    if (eventArgs.FirmwareUpdateSuccess)
                    {
                        UpdateCurrentDownloadContentDetailStatus(ContentType.SoftwareImporterDownload, DownloadContentStatus.Downloading);
                        UpdateCurrentDownloadContentDetailStatus(ContentType.RemoteFirmware, DownloadContentStatus.Completed);
                    }
                });
            }

            
        }


        /// <summary>
        /// Both the request and its logging are queued through SmartDispatcher.BeginInvoke, so the
        /// method returns before any request is sent. The request URI is built from the active
        /// unit's firmware version, skin and guid for a FullFlash image, and the result goes to
        /// OnGetRemoteFirmwareVersionCompleted.
        /// </summary>
        private void CheckRemoteLatestFirmwareAsUpdate()
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                ClientSideLogger.Log(TargetOperation.InitializeAndHookRemoteEvents, UserEventType.CompleteTask, TargetType.Firmware, SubType.Manual,

                               new NameValuePair { Name = "Comment", Value = "RemtoeSyncUserControlModel.CheckRemoteLatestFirmwareAsUpdate" });


            // Any exception while building or sending the request is caught here and goes no
            // further.
            try
            {
                // If the communicator or its active unit is null, no request is made.
                if (RemoteCommunicator != null && RemoteCommunicator.ActiveUnit != null)
                {
                    string requestUri = RemoteUpdateManager.GetSUSFirmwareRequestURI(RemoteCommunicator.ActiveUnit.FirmwareVersion,
                        FirmwareImageType.FullFlash, RemoteCommunicator.ActiveUnit.Skin,
                        RemoteCommunicator.ActiveUnit.Guid, false, false, "", "");
                    RemoteUpdateManager.GetLatestFirmwareImageUpdate(requestUri, OnGetRemoteFirmwareVersionCompleted,false, null);
                }
            }
            catch
            {
            }
            });
        }

        /// <summary>
        /// GetLatestFirmwareImageUpdate calls this through CheckRemoteLatestFirmwareAsUpdate. It
        /// receives the fetched RemoteFirmware together with the request's ResponseData.
        /// </summary>
        public void OnGetRemoteFirmwareVersionCompleted(RemoteFirmware remoteFirmware, ResponseData responseData)
        {

        }

       
        #endregion
    }
}
