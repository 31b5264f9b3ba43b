/*
 * Backs the dashboard settings panel for the active remote and hub. It exposes bindable flags,
 * margins and resource strings that decide which settings links appear and where they sit, and it
 * runs the flows behind those links. Layout and link state come from GlobalState's product
 * identifier, capabilities and upgrade flags, and are set once in the constructor and again in
 * StateListChanged. The action flows chain asynchronous calls through RemoteCommunicator, a lazily
 * built HBusCommunicator, ProvisionController and the injected web managers; each completion
 * handler detaches itself and then picks the next request or a Navigate target. Requests that
 * would collide with a busy communicator are queued through DeferredExecutionManager, and the
 * navigation helpers cancel that queue before leaving. The remote settings and assistant popups
 * copy values out of GlobalState.RemoteSettings, write edits back into the same list and save it
 * through the user account director.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.Models.Messages;
using Calbelia.Harmony.Web.Library.Models.HBus;
using System.Windows.Browser;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels
{
    using Library.WFM.Silverlight.Views;
    using Ninject.Core;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    using Data = Calbelia.Harmony.Web.Data;
    using ApplicationException = Calbelia.Harmony.Web.Library.Common.CustomExceptions.ApplicationException;

    public class SettingsControlViewModel : Library.WFM.Silverlight.Views.ViewModel
    {
        /// <summary>
        /// Resolved from the service locator in RemoveAccountCallback and kept in a field so that
        /// profileController_OnUserProfileGetCompleted can read m_SelectedDevice and start the
        /// profile update on the same instance that raised the event.
        /// </summary>
        private FavoriteProfileController profileController;
        /// <summary>
        /// Backing field for the lazy HBusCommunicator property. HandleUnPairHubRequest and
        /// hBusCommunicator_OnGetHubRDeviceInfo flow assign fresh instances here directly, and the
        /// property then returns those instead of building one, so the RF hot mode choice made in
        /// the getter does not apply to them.
        /// </summary>
        private HBusCommunicator hBusCommunicator;
        private RemoteUpdateManager m_RemoteUpdateManager;
        private ProvisionController provisionController;

        private RemoteFirmware _remoteFirmware;

        const string POPUP_REMOTESETTING = "RemoteSettings";
        const string POPUP_REMOTEASSISTANT = "RemoteAssistant";
        const int CONTROLLER_WITH_EXTENDER = 1;
        const int HUB = 3;

        #region Protected Properties

        public HBusCommunicator HBusCommunicator
        {
            get
            {
                // The communicator is built once, on first read, around whatever
                // RemoteCommunicator holds at that moment, so RemoteCommunicator must already be
                // injected when any flow first touches this property.
                if (hBusCommunicator == null)
                {
                    hBusCommunicator = new HBusCommunicator(RemoteCommunicator);
                    // RF hot mode is switched off only when a product is known and it is not the
                    // Ultimate configuration; in every other case the new communicator keeps the
                    // mode it was constructed with.
                    if(null != GlobalState.Product && !GlobalState.IsHarmonyUltimateConfiguration)
                    {
                        hBusCommunicator.IsRFHotMode = false;
                    }
                    
                }

                return hBusCommunicator;
            }
        }


        /// <summary>
        /// This can be set using dependency injection
        /// </summary>
        [Inject]
        public IWebRemoteManager WebRemoteManager { get; set; }


        /// <summary>
        /// This can be set using dependency injection
        /// </summary>
        [Inject]
        public IWebAccountManager AccountManager { get; set; }
        [Inject]
        public Calbelia.Harmony.Web.Data.Access.Interfaces.IWebCompileManager WebCompileManager { get; set; }

        [Inject]
        public Calbelia.Harmony.Web.Data.Access.Interfaces.IWebUserAccountDirector UserAccountDirector { get; set; }

        /// <summary>
        /// Remote update manager
        /// </summary>
        protected RemoteUpdateManager RemoteUpdateManager
        {
            get
            {
                if (m_RemoteUpdateManager == null)
                {
                    // The injected managers are passed by value at first access, so they must be
                    // set before any firmware check runs; assigning a different manager to those
                    // properties afterwards does not reach the cached instance.
                    m_RemoteUpdateManager = new RemoteUpdateManager(RemoteCommunicator, this.State, WebRemoteManager, WebUserAccountDirector, WebCompileManager, AccountManager, false);
                }

                return m_RemoteUpdateManager;
            }
            set
            {
                m_RemoteUpdateManager = value;
            }
        }
        #endregion

        /// <summary>
        /// This can be set using dependency injection
        /// </summary>
        [Inject]
        public IWebAccountManager WebUserAccountManager { get; set; }

        /// <summary>
        /// This can be set using dependency injection
        /// </summary>
        [Inject]
        public IRemoteCommunicator RemoteCommunicator { get; set; }

        /// <summary>
        /// This can be set using dependency injection
        /// </summary>
        [Inject]
        public IWebUserAccountDirector WebUserAccountDirector { get; set; }
		
		/// <summary>
		/// Device index strings of the pairings that the unpair chain must release, filled by
		/// RemoteCommunicator_HubGetDeviceInfoCompleted from the "99" and "98" pairings. The value
		/// "0" means nothing is pending, and each slot is set back to "0" right after its unpair
		/// request has been sent.
		/// </summary>
		private string SpriteSlottoUnpair = "0";
        private string JRFSlottoUnpair = "0";

        #region Public Members

        /// <summary>
        ///  This value will be used to check if the Sprite has been removed or not.
        /// </summary>
        public bool IsRemoteConnected = true;  // Setting by default to connected for all other products.

        /// <summary>
        /// Pairing slot used when no separate slot strings are pending. It starts at 2 and is
        /// replaced by the index of the only pairing when the hub reports exactly one pairing and
        /// none of them maps to "98".
        /// </summary>
        private int deviceIndex = 2;

        #endregion

        #region Public Properties
        private string m_ImageMargin;
        public string ImageMargin
        {
            get { return m_ImageMargin; }
            set
            {
                m_ImageMargin = value;
                RaisePropertyChanged("ImageMargin");
            }
        }

        private bool m_IsHomeControlOrKeyboardSettings;
        public bool IsHomeControlOrKeyboardSettings
        {
            get { return m_IsHomeControlOrKeyboardSettings; }
            set
            {
                m_IsHomeControlOrKeyboardSettings = value;
                RaisePropertyChanged("IsHomeControlOrKeyboardSettings");
            }
        }



        /// <summary>
        /// For home control products the display name loses its first word before it is formatted
        /// into the resource. For example, "Alpha Beta Gamma" splits to "Alpha" of length 5, so
        /// Substring(6) yields "Beta Gamma". Every other product, or a missing product or name,
        /// gets the plain resource text.
        /// </summary>
        public string HarmonyAppText
        {
            get
            {
                if (GlobalState.Product != null && GlobalState.Product.DisplayName != null)
                {
                    if (GlobalState.IsHomeControlProduct)
                    {
                        var earbuds = String.Empty;
                        return String.Format(Resources.Tasks_Dashboard_Main_SettingsControl.HomeControlHarmonyAppText, GlobalState.Product.DisplayName.Substring(GlobalState.Product.DisplayName.Split(' ')[0].Length + 1), earbuds);
                    }
                }

                return Resources.Tasks_Dashboard_Main_SettingsControl.HarmonyAppText;
            }
        }

        private string m_LeftMargin;
        public string LeftMargin
        {
            get { return m_LeftMargin; }
            set
            {
                m_LeftMargin = value;
                RaisePropertyChanged("LeftMargin");
            }
        }

        private string m_OtherSettingsStackMargin;
        public string OtherSettingsStackMargin
        {
            get { return m_OtherSettingsStackMargin; }
            set
            {
                m_OtherSettingsStackMargin = value;
                RaisePropertyChanged("OtherSettingsStackMargin");
            }
        }

        private bool m_PimentoRenameLearnMore;
        public bool PimentoRenameLearnMore
        {
            get { return m_PimentoRenameLearnMore; }
            set
            {
                m_PimentoRenameLearnMore = value;
                RaisePropertyChanged("PimentoRenameLearnMore");
            }
        }

        private bool m_PimentoResetLearnMore;
        public bool PimentoResetLearnMore
        {
            get { return m_PimentoResetLearnMore; }
            set
            {
                m_PimentoResetLearnMore = value;
                RaisePropertyChanged("PimentoResetLearnMore");
            }
        }

        private string m_ChangeWiFiSettingLink;
        public string ChangeWiFiSettingLink
        {
            get { return m_ChangeWiFiSettingLink; }
            set
            {
                m_ChangeWiFiSettingLink = value;
                RaisePropertyChanged("ChangeWiFiSettingLink");
            }
        }



        private bool m_HasDevices;
        public bool HasDevices
        {
            get { return m_HasDevices; }
            set
            {
                m_HasDevices = value;
                RaisePropertyChanged("HasDevices");
            }
        }

        /// <summary>
        /// Reads GlobalState.Product without a null check, so it must only be bound while a product
        /// is loaded; it is true when the product has the advanced quick action folder but lacks
        /// the Touch Plus one.
        /// </summary>
        public bool IsHarmonyLink
        {
            get
            {
                return (GlobalState.Product.HasCapability(SupportedCapability.AdvancedRemoteQuickActionFolder)
                        && !GlobalState.Product.HasCapability(SupportedCapability.TouchPlusQuickActionFolder));
            }
        }

        public int DeviceIndex
        {
            get
            {
                return deviceIndex;
            }
            set
            {
                deviceIndex = value;
                RaisePropertyChanged("DeviceIndex");
            }
        }

        public string CancelText
        {
            get
            {
                return Resources.Tasks_Dashboard_Main_DashBoardView.CancelButtonText;
            }
        }

        public string SyncNowText
        {
            get
            {
                return Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources.Tasks_Dashboard_Main_RemoteToolbarUserControl.SyncRemote;
            }
        }
        public string RemoteFirmwareUpdateText
        {
            get
            {
                return String.Format(Resources.Tasks_Dashboard_Main_SettingsControl.RemoteFirmwareUpdateText, GlobalState.Product.DisplayName);
            }
        }
        /// <summary>
        /// Margin strings are handed to the view as-is, so their format must match what the binding
        /// expects; home control products get the tighter "10 0 0 10".
        /// </summary>
        public string HarmonyAppTextMargin
        {
            get
            {
                if (GlobalState.IsHomeControlProduct)
                {
                    return "10 0 0 10";
                }
                else
                {
                    return "10 25 0 50";
                }
            }
        }
        #endregion

        #region Construcor
        /// <summary>
        /// Runs all layout decisions against GlobalState.Product without null checks, so a product
        /// must be loaded before this view model is created; the activity subscription is made
        /// first so no change message is missed during setup.
        /// </summary>
        public SettingsControlViewModel()
            : base()
        {
            Messenger.Subscribe<ActivityCollectionChangedMessage>(GlobalActivitiesChanged);

            // The branches are tested in order and the first match wins. For example, product
            // "106.108" is not a Harmony 350, so it falls to the second test and gets "0,-40,0,0";
            // an identifier matching none of the tests gets a zero margin.
            if (GlobalState.IsActiveRemoteHarmony350())
            {
                RemoteImageMargin = "0,-30,0,0";
            }

            else if (GlobalState.Product.ProductIdentifier.Equals("105.106") || GlobalState.Product.ProductIdentifier.Equals("106.108"))
            {
                RemoteImageMargin = "0,-40,0,0";
            }
            else if (GlobalState.Product.ProductIdentifier.Equals("106") || GlobalState.Product.ProductIdentifier.Equals("106.107") || GlobalState.Product.ProductIdentifier.Equals("106.109"))
            {
                RemoteImageMargin = "0,-15,0,0";
            }
            else if (GlobalState.IsHomeControlProduct && GlobalState.IsHarmonyUltimateConfiguration)
            {
                RemoteImageMargin = "0,-30,0,0";
            }
            else
            {
                RemoteImageMargin = "0,0,0,0";
            }
            LeftMargin = "0,0,0,0";
            // Products with DisablePimento turn off both Pimento learn-more links and use the
            // hub-only assignment link text; all others get the combined remote-and-hub text.
            if (GlobalState.Product.HasCapability(SupportedCapability.DisablePimento))
            {
                PimentoRenameLearnMore = false;
                PimentoResetLearnMore = false;
                RemoteAndHubAssignmentLinkText = Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources.Tasks_Dashboard_Main_SettingsControl.HubAssignmentLink;
            }
            else
            {
                RemoteAndHubAssignmentLinkText = Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources.Tasks_Dashboard_Main_SettingsControl.RemoteAndHubAssignmentLink;
            }
            // True only when the device list exists and is either non-empty or the hub supports
            // automation discovery with at least one home automation device. For example, a null
            // Devices list gives false even when home automation devices are present, because the
            // first test short-circuits.
            HasDevices = (GlobalState.Account.Devices != null && (GlobalState.Account.Devices.Count() > 0 || ((GlobalState.IsHCCapabilitySupported(SupportedCapability.HubAutomationDeviceDiscovery) == true) && GlobalState.HomeAutomationDevices.Count > 0)));

            // Only the listed remote and hub combinations show the advanced settings entry. In
            // that case the advanced section also starts collapsed; the other branch leaves
            // IsAdvancedSettings at whatever value it already had.
            if (GlobalState.IsActiveRemoteHarmonyTouchAndHub() || GlobalState.IsActiveRemoteHarmonyTouchAndSmartControl()
                || GlobalState.IsActiveRemoteHarmonyUltimateOneAndHub() || GlobalState.IsActiveRemoteHarmonyUltimateOneAndSmartControl() ||
                 GlobalState.IsActiveRemoteHarmonyUltimateAndSmartControl() || (GlobalState.CosmoUpgradedProduct && GlobalState.IsActiveRemoteHarmonySmartControl()))
            {
                IsRemoteHavingAdvancedSettings = true;
                IsAdvancedSettings = false;
            }
            else
            {
                IsRemoteHavingAdvancedSettings = false;
            }
 
            // Three exclusive cases: Cosmo-upgraded "97.98" variants show the Cosmo remove link,
            // keyboard-upgraded "97.100.101" and "97.98.101" show neither remove link, and every
            // other product shows only the generic remove link.
            if (GlobalState.CosmoUpgradedProduct
                && (GlobalState.Product.ProductIdentifier.Equals("97.98.100") || GlobalState.Product.ProductIdentifier.Equals("97.98") || GlobalState.Product.ProductIdentifier.Equals("97.98.100.101")))
            {
                IsCosmoRemoveSupported = true;
                IsRemoveHubOrRemoteVisible = false;
            }
            else if (GlobalState.KeyboardUpgradedProduct
                && (GlobalState.Product.ProductIdentifier.Equals("97.100.101") || GlobalState.Product.ProductIdentifier.Equals("97.98.101")))
            {
                IsRemoveHubOrRemoteVisible = false;
                IsCosmoRemoveSupported = false;
            }
            else
            {
                IsRemoveHubOrRemoteVisible = true;
                IsCosmoRemoveSupported = false;
            }

            // Called last so that the replace option is decided after the other flags, from the
            // same product snapshot.
            ReplaceRemoteandHubOptions();
        }


        /// <summary>
        /// Only ever sets IsRepalceHubOrRemoteSupported to true, so for a product outside the
        /// listed identifiers and not in the Ultimate configuration the flag keeps its earlier
        /// value, false on a new instance. The Cosmo-upgraded condition applies only to "97.98.99"
        /// and "97.98.102"; the other identifiers qualify on their own.
        /// </summary>
        private void ReplaceRemoteandHubOptions()
        {
            if (GlobalState.Product != null)
            {
                if (GlobalState.Product.ProductIdentifier.Equals("97.99.101") || (GlobalState.CosmoUpgradedProduct && GlobalState.Product.ProductIdentifier.Equals("97.98.99"))
                                                                                                                 || GlobalState.Product.ProductIdentifier.Equals("97.98.99.101") || (GlobalState.CosmoUpgradedProduct && GlobalState.Product.ProductIdentifier.Equals("97.98.102"))
                                                                                                                 || GlobalState.Product.ProductIdentifier.Equals("97.101.102") || GlobalState.Product.ProductIdentifier.Equals("97.98.101.102")
                                                                                                                 || GlobalState.Product.ProductIdentifier.Equals("97.98.101")
                                                                                                                 || GlobalState.IsHarmonyUltimateConfiguration)
                {
                    IsRepalceHubOrRemoteSupported = true;
                }
            }
        }

        void RemoteCommunicator_UnitPlugged(object sender, RemotePluggedEventArgs e)
        {
            IsRemoteConnected = true;
            RemoteCommunicator.UnitInitialized += new EventHandler<RemotePluggedEventArgs>(RemoteCommunicator_UnitInitialized);
        }

        /// <summary>
        /// Subscribed in StateListChanged. Clearing the flag makes HandleRemoveRemoteClick and
        /// ChangeWiFiSettingsClick send the user to the connect or Wi-Fi view instead of querying
        /// the unit.
        /// </summary>
        void RemoteCommunicator_UnitUnPlugged(object sender, EventArgs e)
        {
            IsRemoteConnected = false;
        }

        /// <summary>
        /// Restores the flag only when the newly initialized unit is not a wrong remote. A wrong
        /// remote leaves the earlier value in place, so after an unplug the panel keeps treating
        /// the remote as disconnected.
        /// </summary>
        void RemoteCommunicator_UnitInitialized(object sender, RemotePluggedEventArgs e)
        {
            if (!GlobalState.IsWrongRemotePlugged(e.Unit))
            {
                IsRemoteConnected = true;
            }
        }
        /// <summary>
        /// Re-evaluated whenever the state list changes. The provisioning controller is resolved
        /// and given the current State here, so CheckAlreadyProvisioned depends on this method
        /// having run first.
        /// </summary>
        protected override void StateListChanged()
        {
            provisionController = (ProvisionController)Library.WFM.Silverlight.Data.ServiceLocator.GetInstance().Get(typeof(ProvisionController));
            provisionController.State = State;
            // Both pairing and provisioning flags are cleared before the base call, so values left
            // over from an earlier visit do not block NavigateFurther on this visit.
            GlobalState.SetValue<bool>("temp/ispairedhub", false);
            GlobalState.SetValue<bool>("/martiniWeb/isprovisionedhub", false);

            base.StateListChanged();

       
            // MoreDevicesAllowed is refreshed on every state change, because HasMaxDevices can
            // change as devices are added elsewhere.
            this.DefineIfMoreDevicesAreAllowed();

            this.HomeTitle = string.Format(Resources.Tasks_Dashboard_Main_HomeControl.Home, GlobalState.Product.DisplayName);

            // True only for "97.101" that has not been keyboard-upgraded; any other identifier, or
            // no product, gives false.
            IsHomeControlOrKeyboardSettings = (GlobalState.Product != null && GlobalState.Product.ProductIdentifier.Equals("97.101") && !GlobalState.KeyboardUpgradedProduct);

            // The SmartControl branch first picks margins per identifier and then lets later
            // checks override them. For example, Cosmo-upgraded "97.98" first gets LeftMargin
            // "30,-10,0,30" and is then overridden to "20,0,0,18".
            if (GlobalState.Product.HasCapability(SupportedCapability.SmartControl))
            {
                if (GlobalState.Product.ProductIdentifier == "97.98")
                {
                    OtherSettingsStackMargin = "0,0,0,10";
                    LeftMargin = "30,-10,0,30";

                    ImageMargin = "0";
                    IsSprite = false;

                }
                else if (GlobalState.Product.ProductIdentifier == "97")
                {
                    LeftMargin = "30,-10,0,30";
                    ImageMargin = "-10,-40,0,0";
                    IsSprite = false;
                   
                }
                else if(GlobalState.Product.ProductIdentifier.Equals("97.101"))
                {
                    ImageMargin = "0,-30,0,0";
                    LeftMargin = "30,-20,0,30";
                    IsSprite = false;
                }
                else if(GlobalState.Product.ProductIdentifier.Equals("106.107") || GlobalState.Product.ProductIdentifier.Equals("106.109"))
                {
                    ImageMargin = "0,-30,0,0";
                    LeftMargin = "30,-20,0,30";
                    IsSprite = false;
                }
                else
                {
                    ImageMargin = "0";
                    LeftMargin = "0,0,0,15";
                }

                // This runs after the identifier cascade, so "97.99" and "97.102" always end with
                // "0,0,0,15" whatever the cascade chose.
                if (GlobalState.Product.ProductIdentifier.Equals("97.99") || GlobalState.Product.ProductIdentifier.Equals("97.102"))
                {
                    LeftMargin = "0,0,0,15";
                }

                if (GlobalState.CosmoUpgradedProduct && GlobalState.Product.ProductIdentifier == "97.98")
                {
                    LeftMargin = "20,0,0,18";
                }
                // Runs last in the SmartControl branch, so home control products in the Ultimate
                // configuration always end with this image margin.
                if(GlobalState.IsHomeControlProduct && GlobalState.IsHarmonyUltimateConfiguration)
                {
                    ImageMargin = "0,-30,0,0";
                }

            }
            else
            {

                string productidentifier = string.Empty;

                // Products that are not SmartControl can still reach this point without a product
                // or identifier, so the identifier falls back to an empty string before the family
                // lookup.
                if (GlobalState.Product != null && !string.IsNullOrEmpty(GlobalState.Product.ProductIdentifier))
                {
                    productidentifier = GlobalState.Product.ProductIdentifier;

                }


                if (GlobalState.ProductIdentifierToProductFamily(productidentifier).Equals(RemoteInfoConstants.ProductFamily.Simpleset))
                {
                    LeftMargin = "30,0,0,30";
                }
                else
                {
                    LeftMargin = "0,0,0,15";
                }


            }

            // Both branches set the border flag to true, so only the help flag depends on whether
            // the active remote is an Olive.
            if (GlobalState.IsActiveRemoteOlive())
            {
                HelpDisableForNon_Olive = true;

                BorderDisableForNon_Olive = true;
            }
            else
            {
                HelpDisableForNon_Olive = false;

                BorderDisableForNon_Olive = true;
            }

            // With more than five links, only the first stack shows until MoreSettingsClick swaps
            // them. With fewer, both stacks show, and the second stack is indented unless the
            // active remote reports mode 0.
            if (IsMoreLink)
            {
                IsOtherSettingsStack1 = true;
                IsOtherSettingsStack2 = false;
            }
            else
            {
                IsOtherSettingsStack1 = true;
                IsOtherSettingsStack2 = true;

                if (GlobalState.Account.ActiveRemote != null && GlobalState.Account.ActiveRemote.Mode == 0)//if mode is 0 meaning hub with remote
                {
                    OtherSettingsStackMargin = "0,0,0,0";
                }
                else
                {
                    OtherSettingsStackMargin = "30,0,0,0";
                }

            }

            // A pending firmware update that was left while the remote was disconnected reopens
            // the firmware notice here. Deactivated clears IsRemoteDisconnected when the panel is
            // left.
            if(GlobalState.IsFirmwareUpdateRequired && GlobalState.IsRemoteDisconnected)
            {
                IsLatestFirmware = true;
            }

            // These handlers keep IsRemoteConnected current while the panel is active.
            // RemoveHubOrRemoteLinkClickAction detaches them before it moves to the remove view.
            RemoteCommunicator.UnitInitialized += new EventHandler<RemotePluggedEventArgs>(RemoteCommunicator_UnitInitialized);
            RemoteCommunicator.UnitUnPlugged += new EventHandler(RemoteCommunicator_UnitUnPlugged);
        }

        public void GlobalActivitiesChanged(ActivityCollectionChangedMessage obj)
        {
        }

        /// <summary>
        /// With no product loaded, more devices are allowed; otherwise the limit flag from
        /// GlobalState decides.
        /// </summary>
        private void DefineIfMoreDevicesAreAllowed()
        {
            this.MoreDevicesAllowed = GlobalState.Product == null || !GlobalState.HasMaxDevices;
        }

        private string m_HomeTitle;
        public string HomeTitle
        {
            get
            {
                return m_HomeTitle;
            }
            set
            {
                m_HomeTitle = value;
                RaisePropertyChanged("HomeTitle");
            }
        }

        private string m_ManageDeviceTitleText;
        public string ManageDeviceTitleText
        {
            get
            {
                return m_ManageDeviceTitleText;
            }
            set
            {
                m_ManageDeviceTitleText = value;
                RaisePropertyChanged("ManageDeviceTitleText");
            }
        }

        private bool m_ShowBlockMessageForPairedHub;
        public bool ShowBlockMessageForPairedHub
        {
            get
            {
                return m_ShowBlockMessageForPairedHub;
            }
            set
            {
                m_ShowBlockMessageForPairedHub = value;
                RaisePropertyChanged("ShowBlockMessageForPairedHub");
            }
        }

        private bool m_IsCosmoRemoveSupported;
        public bool IsCosmoRemoveSupported
        {
            get
            {
                return m_IsCosmoRemoveSupported;
            }
            set
            {
                m_IsCosmoRemoveSupported = value;
                RaisePropertyChanged("IsCosmoRemoveSupported");
            }
        }

        private bool m_IsRepalceHubOrRemoteSupported;
        public bool IsRepalceHubOrRemoteSupported
        {
            get
            {
                return m_IsRepalceHubOrRemoteSupported;
            }
            set
            {
                m_IsRepalceHubOrRemoteSupported = value;
                RaisePropertyChanged("IsRepalceHubOrRemoteSupported");
            }
        }

        private bool m_IsRemoveHubOrRemoteVisible;
        public bool IsRemoveHubOrRemoteVisible
        {
            get
            {
                return m_IsRemoveHubOrRemoteVisible;
            }
            set
            {
                m_IsRemoveHubOrRemoteVisible = value;
                RaisePropertyChanged("IsRemoveHubOrRemoteVisible");
            }
        }

        private bool m_ConfirmRemoveRemote;
        public bool ConfirmRemoveRemote
        {
            get
            {
                return m_ConfirmRemoveRemote;
            }
            set
            {
                m_ConfirmRemoveRemote = value;
                RaisePropertyChanged("ConfirmRemoveRemote");
            }
        }

        public bool IsLatestFirmware
        {
            get
            {
                return m_IsLatestFirmware;
            }
            set
            {
                m_IsLatestFirmware = value;
                RaisePropertyChanged("IsLatestFirmware");
            }
        }

        private bool m_IsLatestFirmware;

        public string m_RemoteImageMargin;
        public string RemoteImageMargin
        {
            get
            {
                return m_RemoteImageMargin;
            }
            set
            {
                m_RemoteImageMargin = value;
                RaisePropertyChanged("RemoteImageMargin");
            }
        }


        public bool m_IsOtherSettingsStack1;
        public bool IsOtherSettingsStack1
        {
            get
            {
                return m_IsOtherSettingsStack1;
            }
            set
            {
                m_IsOtherSettingsStack1 = value;
                RaisePropertyChanged("IsOtherSettingsStack1");
            }
        }

        public bool m_IsOtherSettingsStack2;
        public bool IsOtherSettingsStack2
        {
            get
            {
                return m_IsOtherSettingsStack2;
            }
            set
            {
                m_IsOtherSettingsStack2 = value;
                RaisePropertyChanged("IsOtherSettingsStack2");
            }
        }

        public bool m_IsMoreLink;
        /// <summary>
        /// The getter counts nine support flags as 1 or 0 and reports more than five. For example,
        /// six true flags give 6 &gt; 5, so the panel splits into two stacks with a More link. The
        /// getter reads none of the stored field.
        /// </summary>
        public bool IsMoreLink
        {
            get
            {
                return
                    (BoolToInt(IsRemoteLanguageSupport) +
                    BoolToInt(IsChangeWifiSettingsSupported) +
                    BoolToInt(IsFirmwareUpdateSupported) +
                    BoolToInt(IsRemoveHubOrRemoteSupported) +
                    BoolToInt(IsRemoveRemoteOptionEnabled) +
                    BoolToInt(IsRemoteAndHubAssignmentSupported) +
                    BoolToInt(IsDownloadHarmonyAppSupported) +
                    BoolToInt(IsBackgroundImageSupported) + BoolToInt(ShowRenameHubLink)) > 5;
            }
            set
            {
                m_IsMoreLink = value;
                RaisePropertyChanged("IsMoreLink");
            }
        }

        int BoolToInt(bool value)
        {
            try
            {

                return value ? 1 : 0;
            }
            catch 
            { }
            return 0;
        }

        /// <summary>
        /// Products "80" and "81" use the model name that includes the region. The image path is
        /// formatted from the asset path in global state and the model name with the suffix that
        /// ProImageString returns for the active remote.
        /// </summary>
        public string RemoteImagePath
        {
            get
            {
                string regionSpecificModel = GlobalState.Product.HarmonyModelName;

                if (GlobalState.Product != null)
                {
                    if (GlobalState.Product.ProductIdentifier == "81" || GlobalState.Product.ProductIdentifier == "80")
                    {
                        regionSpecificModel = GlobalState.Product.HarmonyModelNameWithRegion;
                    }
                }

                return string.Format(Resources.Tasks_Dashboard_Main_HomeControl.RemoteImagePath, GlobalState.GetValue<string>("/martiniWeb/assetPath"), regionSpecificModel + GlobalState.ProImageString(GlobalState.Account.ActiveRemote));
            }
        }

        private bool m_MoreDevicesAllowed;
        public bool MoreDevicesAllowed
        {
            get
            {
                return m_MoreDevicesAllowed;
            }

            set
            {
                m_MoreDevicesAllowed = value;
                RaisePropertyChanged("MoreDevicesAllowed");
            }
        }

        /// <summary>
        /// Only an active remote whose original identifier is "97" with a unit attached asks the
        /// hub for its pairings. Any other case goes straight to NavigateFurther(false) with no
        /// block.
        /// </summary>
        public void CheckForHubWithPairing()
        {
            if (RemoteCommunicator.ActiveUnit != null && GlobalState.Account != null && GlobalState.Account.ActiveRemote != null && GlobalState.Account.ActiveRemote.OriginalProductIdentifier == "97")
            {
                RemoteCommunicator.GetDeviceInfoCompleted += new EventHandler<Driver.DesktopServiceEventArgs>(RemoteCommunicator_HubGetDeviceInfoCompleted);
                RemoteCommunicator.BeginGetDeviceInfo();
            }
            else
            {
                NavigateFurther(false);
            }

        }

        /// <summary>
        /// The busy indicator is hidden before anything else, so every outcome below, including the
        /// thrown exception, leaves it off. The handler detaches itself first so a later device
        /// info request is not handled here again.
        /// </summary>
        void RemoteCommunicator_HubGetDeviceInfoCompleted(object sender, Driver.DesktopServiceEventArgs e)
        {
            UIStateHelper.HideBusy();

            RemoteCommunicator.GetDeviceInfoCompleted -= new EventHandler<Driver.DesktopServiceEventArgs>(RemoteCommunicator_HubGetDeviceInfoCompleted);

            if (e.Error == null)
            {
                // An empty response from the unit is treated as missing data and raised as an
                // ApplicationException with NULL_DATA instead of being parsed.
                if (string.IsNullOrEmpty(RemoteCommunicator.ActiveUnit.Properties["Response"]))
                {
                    var exception = new ApplicationException();
                    exception.ErrorCode = CustomErrorCodes.NULL_DATA;
                    throw exception;
                }
                else
                {
                    var deviceInfoResponse = JsonRemoteResponseParser.ParseJsonResponse<JsonDeviceInfoResponse>(RemoteCommunicator.ActiveUnit.Properties["Response"]);

                    if (deviceInfoResponse != null && deviceInfoResponse.Pairings != null && deviceInfoResponse.Pairings.Count > 0)
                    {
                        Pairing pair = null;
                        // EquadId is parsed with Int32.Parse, so a non-numeric id throws. The
                        // first pairing that maps to "99" supplies the slot that the unpair chain
                        // releases first.
                        pair = deviceInfoResponse.Pairings.FirstOrDefault(r => r != null && ModelNameUtil.ConvertEquadIdToProductIdentifier(Int32.Parse(r.EquadId)) == "99");

                        if (pair != null)
                        {
                            JRFSlottoUnpair = pair.DeviceIndex;
                        }

                        // The same pair variable is reused here, so from this point on it refers
                        // only to the "98" pairing and no longer to the "99" pairing.
                        pair = deviceInfoResponse.Pairings.FirstOrDefault(r => r != null && ModelNameUtil.ConvertEquadIdToProductIdentifier(Int32.Parse(r.EquadId)) == "98");

                        if (pair != null)
                        {
                            SpriteSlottoUnpair = pair.DeviceIndex;
                        }

                        // The single-pairing case needs the "98" search to have failed. For
                        // example, one pairing that maps to "99" with DeviceIndex "4" sets
                        // DeviceIndex to 4. If the account's original identifier is "97.99", it
                        // contains "99", so the flow goes to the repair view and stops here.
                        if ( pair == null && deviceInfoResponse.Pairings.Count == 1)
                        {
                            DeviceIndex = Convert.ToInt32(deviceInfoResponse.Pairings[0].DeviceIndex);

                            
                            // The test is a substring match on the account's original identifier,
                            // not an equality test.
                            if (GlobalState.Account.OriginalProductIdentifier.Contains(ModelNameUtil.ConvertEquadIdToProductIdentifier(Int32.Parse(deviceInfoResponse.Pairings[0].EquadId))))
                            {
                                NavigateRepair();
                                return;
                            }

                        }

                        // In the upgraded remove flow, a found "98" pairing clears both the
                        // paired-hub flag and the block. With no "98" pairing both are set, so
                        // NavigateFurther shows the blocking message instead of navigating.
                        if (GlobalState.IsUpgradedRemoveSmartControlRemoteFlow)
                        {
                            var isPairedHubFlag = false;
                            var isBlockNavigateFurther = false;

                            // Takes the slot of the "98" pairing found above. With none, the
                            // slot becomes "0".
                            SpriteSlottoUnpair = pair != null ? pair.DeviceIndex : "0"; 


                            if (SpriteSlottoUnpair != "0")
                            {
                                isPairedHubFlag = false;
                                isBlockNavigateFurther = false;
                            }
                            else
                            {
                                isPairedHubFlag = true;
                                isBlockNavigateFurther = true;
                            }

                            GlobalState.SetValue<bool>("temp/ispairedhub", isPairedHubFlag);
                            SmartDispatcher.BeginInvoke(delegate
                                                            {

                                                                NavigateFurther(isBlockNavigateFurther);
                                                            });
                            return;

                        }
                        else
                        {
                            // Outside the upgraded remove flow, any hub that reports pairings is
                            // marked as paired and navigation is blocked. The call is dispatched
                            // because this handler may run off the UI thread.
                            GlobalState.SetValue<bool>("temp/ispairedhub", true);
                            SmartDispatcher.BeginInvoke(delegate
                                                            {

                                                                NavigateFurther(true);
                                                            });
                            return;
                        }

                    }
                }
            }

            // Reached on a device info error, an unparsable response or an empty pairing list; all
            // three continue without a block.
            SmartDispatcher.BeginInvoke(delegate
                                            {

                                                NavigateFurther(false);
                                            });
        }



        /// <summary>
        /// The busy indicator is shown before navigating and is not hidden here. For DisablePimento
        /// products the target depends on whether a unit is attached: RepairStatus without one,
        /// wifiList with one. All other products go to Repair.
        /// </summary>
        public void NavigateRepair()
        {
            UIStateHelper.ShowBusy();

            if ((RemoteCommunicator.ActiveUnit == null) && GlobalState.Product.HasCapability(SupportedCapability.DisablePimento))
            {
                Navigate("RepairStatus");
            }
            else if (GlobalState.Product.HasCapability(SupportedCapability.DisablePimento))
            {
                Navigate("wifiList");
            }
            else
            {
                Navigate("Repair");
            }
     
        }


        public void NavigateRename()
        {
            Navigate("Rename");
        }

        /// <summary>
        /// Both flags are written before any branch is chosen, so every replace route, including
        /// the ones that end in RepairStatus, runs as an unguided replacement.
        /// </summary>
        public void ReplaceHub()
        {
            State[StateType.GlobalState].SetState("/martiniWeb/isGuided", false); //Replace hub flow cant be a guided flow
            State[StateType.GlobalState].SetState("/martiniWeb/isReplacementFlow", true); // Setting Replace Flow to true


            if (GlobalState.Product != null)
            {
                if (GlobalState.IsActiveRemoteHarmonyTouchAndHub() || GlobalState.IsActiveRemoteHarmonyTouchAndSmartControl() ||
                    GlobalState.IsActiveRemoteHarmonyUltimateOneAndSmartControl()
                    || GlobalState.IsActiveRemoteHarmonyUltimateOneAndHub() || GlobalState.IsActiveRemoteHarmonyUltimateAndSmartControl())
                {
                    Navigate("NavigateRecovery");
                }
                else if (GlobalState.Product.ProductIdentifier == "97" || GlobalState.Product.ProductIdentifier == "97.101")
                {
                    // Without an attached unit, "97" and "97.101" go to RepairStatus unless the
                    // account was originally "97.98". That case falls through to the provisioning
                    // check even though no unit is attached.
                    if ((RemoteCommunicator.ActiveUnit == null) && GlobalState.Account.OriginalProductIdentifier != "97.98")
                    {
                        Navigate("RepairStatus");
                    }
                    else
                    {
                        UIStateHelper.ShowBusy();

                        // The provisioning check runs at once only when the communicator is idle
                        // with no live subscribers. Otherwise it is queued and run when
                        // CanExecuteDeferredAction allows.
                        if (!RemoteCommunicator.Operating && !(RemoteCommunicator.HasLiveSubscribers()))
                        {
                            CheckAlreadyProvisioned();
                        }
                        else
                        {
                            DeferredExecutionManager.Execute(() =>
                            {
                                CheckAlreadyProvisioned();
                            }, CanExecuteDeferredAction, 1);
                        }
                    }
                }
                else
                {
                    Navigate("replacePimentoOverview");
                }
            }
        }

        public void HandleRemoveRemoteCancelClick()
        {
            ConfirmRemoveRemote = false;
        }


        public void HandleRemoveRemoteClick()
        {
			UIStateHelper.ShowBusy();
			ConfirmRemoveRemote = false;
            if (GlobalState.Product.ProductIdentifier == "97.98")
            {
                GlobalState.SetValue<bool>("martiniWeb/IsUpgradedRemoveSmartControlRemoteFlow", true);

                if (RemoteCommunicator.ActiveUnit == null)
                {
                    Navigate("RepairStatus");
                }
                else
                {
                    NavigateFurther(false);
                }
            }
            else if (GlobalState.Product.ProductIdentifier == "97.98.100"
                || GlobalState.Product.ProductIdentifier == "97.98.100.101")
            {
                GlobalState.SetValue<bool>("martiniWeb/IsUpgradedRemoveSmartControlRemoteFlow", true);

                if (GlobalState.Product.HasCapability(SupportedCapability.SmartControl))
                {
                    UIStateHelper.ShowBusy();

                    // A cleared connection flag, no unit, or a wrong remote plugged in all send
                    // the user to the connect view before any request is made to the unit.
                    if (!IsRemoteConnected || RemoteCommunicator.ActiveUnit == null || (RemoteCommunicator.ActiveUnit != null && GlobalState.IsWrongRemotePlugged(RemoteCommunicator.ActiveUnit)))
                    {
                        NavigateToConnectRemoteAndHubView();
                        return;
                    }

                    GetRemoteDeviceInfo();
                }
            }

        }
        public void HandleFirmwareUpdateClick()
        {
            IsLatestFirmware = false;
        }

        /// <summary>
        /// Closes the firmware notice and asks the sync conflict view to close with a sync-now
        /// decision; it does the same as FirmwareUpdateClick.
        /// </summary>
        public void HandleSyncFromFirmwareUpdateClick()
        {
            IsLatestFirmware = false;
            Messenger.Publish(new SyncConflictCheckViewCloseRequest(SyncConflictUserDecision.SyncNow));
        }

        /// <summary>
        /// Relies on provisionController having been set in StateListChanged. The
        /// "temp/checkforprovisioned" flag stays true until the completion handler clears it.
        /// </summary>
        private void CheckAlreadyProvisioned()
        {
            GlobalState.SetValue<bool>("temp/checkforprovisioned", true);
            // Removing the handler before adding it keeps exactly one subscription when this is
            // called again, so the completion never fires NavigateFurther twice.
            provisionController.GetProvisionInfoCompleted -= provisionController_ProvisionCompleted;
            provisionController.GetProvisionInfoCompleted += provisionController_ProvisionCompleted;
            provisionController.ValidateProvisioning(RemoteCommunicator);
        }

        /// <summary>
        /// Continues without a block here; NavigateFurther still shows the blocking message when
        /// "/martiniWeb/isprovisionedhub" is true in global state at that moment.
        /// </summary>
        private void provisionController_ProvisionCompleted(object sender, DSOperationCompletedEventArgs e)
        {
            GlobalState.SetValue<bool>("temp/checkforprovisioned", false);
            NavigateFurther(false);

        }

        /// <summary>
        /// Hides busy first, then either shows the paired-hub message (when asked to block or when
        /// the hub is marked provisioned) or routes by the active remote's original identifier:
        /// "97" goes to wifiList, anything else, or a missing account or remote, goes to
        /// replacePimentoOverview.
        /// </summary>
        public void NavigateFurther(bool blockNavigation)
        {
            UIStateHelper.HideBusy();
            if (blockNavigation || GlobalState.GetValue<bool>("/martiniWeb/isprovisionedhub"))
            {
                ShowBlockMessageForPairedHub = true;
            }
            else if (GlobalState.Account!=null && GlobalState.Account.ActiveRemote!=null && GlobalState.Account.ActiveRemote.OriginalProductIdentifier == "97")
            {
                Navigate("wifiList");

            }
            else
            {
                Navigate("replacePimentoOverview");
            }
        }

        /// <summary>
        /// Clears the guided flag before navigating, so pairing from settings never runs as part of
        /// guided setup.
        /// </summary>
        public void PairHub()
        {
            State[StateType.GlobalState].SetState("/martiniWeb/isGuided", false);
            Navigate("PairRemote");
        }

        public void HandleBlockRMAFlowClick()
        {
            ShowBlockMessageForPairedHub = false;
        }

        /// <summary>
        /// Closes the message and continues past the block. The route depends on the current
        /// product identifier, unlike NavigateFurther, which checks the active remote's original
        /// identifier.
        /// </summary>
        public void HandleAllowRMAFlowClick()
        {
            ShowBlockMessageForPairedHub = false;
            if (GlobalState.Product != null && GlobalState.Product.ProductIdentifier == "97")
            {
                Navigate("wifiList");
            }
            else
            {
                Navigate("replacePimentoOverview");   
            }
        }
        private void HandleUnPairHubRequest()
        {            
            ClientSideLogger.Log(TargetOperation.UnPairHubFlow, UserEventType.Start,
                TargetType.Hub, SubType.Action,
                new NameValuePair
                {
                    Name = "Comment",
                    Value = "RepairStatusViewModel: HandleAllowRMAFlowClick() -> HandleUnPairHubRequest"
                });

            try
            {
                hBusCommunicator = new HBusCommunicator(RemoteCommunicator);
                hBusCommunicator.IsRFHotMode = false;

                hBusCommunicator.OnInitiateRFUnPairingCompleted += OnInitiateRFUnPairingCompleted;
                // With both slot strings set, the "99" slot is released first and the "98" slot is
                // left for OnInitiateRFUnPairingCompleted. Otherwise a single request uses
                // DeviceIndex. Both requests pass "99" as the second argument.
                if(JRFSlottoUnpair != "0" && SpriteSlottoUnpair != "0")
                {
                    hBusCommunicator.InitiateRFUnPairing(Convert.ToInt32(JRFSlottoUnpair), "99");
                    JRFSlottoUnpair = "0";

                }
                else
                    hBusCommunicator.InitiateRFUnPairing(DeviceIndex, "99");
            }
            catch (Exception ex)
            {
                ClientSideLogger.Log(TargetOperation.UnPairHubFlow, UserEventType.Start,
                    TargetType.Hub, SubType.Action,
                    new NameValuePair
                    {
                        Name = "Comment",
                        Value = "RepairStatusViewModel: HandleAllowRMAFlowClick() -> RFUnPairing"
                    },
                    new NameValuePair
                    {
                        Name = "IsRemoteConnected",
                        Value = RemoteCommunicator.ActiveUnit != null ? "true" : "false"
                    },
                    new NameValuePair
                    {
                        Name = "Exception",
                        Value = ex.Message
                    },
                    new NameValuePair
                    {
                        Name = "Stack Trace",
                        Value = ex.StackTrace
                    });

                HBusCommunicator.OnInitiateRFUnPairingCompleted -= OnInitiateRFUnPairingCompleted;
            }
        }




        /// <summary>
        /// Completion of one unpair step. If the "98" slot is still pending, the handler
        /// re-subscribes, sends that request and clears the slot, so the chain stops after at most
        /// two requests. Only the final completion restores RF hot mode and checks the result.
        /// </summary>
        void OnInitiateRFUnPairingCompleted(object sender, JsonAbstractPostResponseEventArgs e)
        {
            HBusCommunicator.OnInitiateRFUnPairingCompleted -= OnInitiateRFUnPairingCompleted;

            // This means that the first Cosmo pairing finished
            if (SpriteSlottoUnpair != "0")
            {
                hBusCommunicator.OnInitiateRFUnPairingCompleted += OnInitiateRFUnPairingCompleted;
                hBusCommunicator.InitiateRFUnPairing(Convert.ToInt32(SpriteSlottoUnpair), "99");
                SpriteSlottoUnpair = "0";
            }
            else
            {
                hBusCommunicator.IsRFHotMode = true;
                if (e.ErrorCode == 200 && RemoteCommunicator.ActiveUnit != null)
                {
                    ClientSideLogger.Log(TargetOperation.RemoteSync,
                UserEventType.Start,
                TargetType.Hub,
                SubType.Request,
                new NameValuePair
                {
                    Name = "Comment",
                    Value = "RepairStatusViewModel: HandleAllowRMAFlowClick() : OnInitiateRFUnPairingCompleted"
                });

                    // After a successful unpair with a unit attached, an original "97" remote
                    // either finishes the upgraded remove flow by clearing its flag and logging,
                    // or goes to the Wi-Fi list. Other remotes go to the replace overview. A
                    // failure is only logged.
                    if (null != GlobalState.Account && GlobalState.Account.ActiveRemote != null && GlobalState.Account.ActiveRemote.OriginalProductIdentifier == "97")
                    {

                        if (GlobalState.IsUpgradedRemoveSmartControlRemoteFlow == true)
                        {
                            GlobalState.SetValue<bool>("martiniWeb/IsUpgradedRemoveSmartControlRemoteFlow", false);
                            UpdateLog();
                        }
                        else
                            Navigate("wifiList");
                    }
                    else
                    {
                        Navigate("replacePimentoOverview");
                    }
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.InitiateRFUnPairing,
                        UserEventType.Start,
                        TargetType.Remote,
                        SubType.Action,
                        new NameValuePair
                        {
                            Name = "comment",
                            Value = "RepairStatusViewModel: HandleAllowRMAFlowClick(): Initiate RF UnPairing Failed"
                        }
                    );
                }
            }
        }

        /// <summary>
        /// Sends one client log entry for the downgrade and navigates to remoteSync only when the
        /// submission completes, so the account is read from state at call time.
        /// </summary>
        public void UpdateLog()
        {
            var account = GetStateValue<Account>(StateType.GlobalState, "/martiniWeb/account");
            // A missing account, or an account with no id, is logged under id 0 instead of
            // failing.
            var accountId = new AccountId { Value = (account == null || account.Id == null) ? 0 : account.Id.Value };


            var logEntries = new ObservableCollection<ClientSideLogEntry>();

            logEntries.Add(new ClientSideLogEntry
            {
                UserTargetOperation = TargetOperation.RemoteSyncAndProvisioningValidation,
                UserEventType = UserEventType.Start,
                UserTargetType = TargetType.Hub,
                UserSubType = SubType.Action,
                Parameters = 
                { 
                    {"Comment:", "SettingsControlViewModel: Harmony Smart Control Remote-- Downgraded"},  
                    {"Product :", GlobalState.Product.DisplayName}
                }
            });

            this.WebUserAccountDirector.SubmitUserDataLogsAsync(accountId,
                   logEntries, ClientSideLogger.AccountEmail, 1, new Action<Data.Access.ResponseData>(
                   WebUserAccountDirector_SubmitUserDataLogsCompleted), null
                   );
        }

        protected void WebUserAccountDirector_SubmitUserDataLogsCompleted(Data.Access.ResponseData response)
        {
            UIStateHelper.HideBusy();
            Navigate("remoteSync");
        }

       /// <summary>
       /// Logs the unpair result without acting on it, so success and failure both continue. RF hot
       /// mode is turned back on whatever the error code.
       /// </summary>
       private void HBusCommunicator_OnInitiateRFUnPairingCompleted(object sender, JsonAbstractPostResponseEventArgs e)
        {
            HBusCommunicator.OnInitiateRFUnPairingCompleted -= HBusCommunicator_OnInitiateRFUnPairingCompleted;
            HBusCommunicator.IsRFHotMode = true;

            if (e.ErrorCode == 200)
            {
                Library.Common.ClientSideLogger.Log(TargetOperation.HubRFUnPairing,
			                UserEventType.Start,
			                TargetType.Remote,
			                SubType.Action,
			                new NameValuePair
			                {
			                    Name = "comment",
			                    Value = "SettingsControlViewModel : RFUnpairing completed successfully"
			                }
			            );
            }
            else
            {
                Library.Common.ClientSideLogger.Log(TargetOperation.HubRFUnPairing,
                            UserEventType.Start,
                            TargetType.Remote,
                            SubType.Action,
                            new NameValuePair
                            {
                                Name = "comment",
                                Value = "SettingsControlViewModel : RFUnpairing failed"
                            }
                        );
            }

            // In the upgraded remove flow the flag is cleared before UpdateLog, so a second
            // completion would not log again; UpdateLog's callback then moves to remoteSync.
            if (GlobalState.IsUpgradedRemoveSmartControlRemoteFlow == true)
            {
                GlobalState.SetValue<bool>("martiniWeb/IsUpgradedRemoveSmartControlRemoteFlow", false);
                UpdateLog();
            }

            UIStateHelper.HideBusy();

        }

        /// <summary>
        /// The account id is passed both as the target and as the user state; RemoveAccountDetails
        /// reads it back from UserState as an AccountId, so the third argument must stay the same
        /// AccountId.
        /// </summary>
        public void HandleDeleteRemoteClick()
        {
            UIStateHelper.ShowBusy();
            WebUserAccountManager.RemoveAccountFromHousehold(GlobalState.Account.Id, RemoveAccountCallback, GlobalState.Account.Id); 
        }

        /// <summary>
        /// The success flag is not checked, so the account is removed from the local list in every
        /// case. Touch remotes with a tuning default activity also refresh and update the user
        /// profile before returning to the gallery; every other case returns to the gallery at
        /// once.
        /// </summary>
        private void RemoveAccountCallback(bool success, Data.Access.ResponseData data)
        {
            if (GlobalState.IsActiveRemoteHarmonyTouch())
            {
                if (GlobalState.Account.Activities.Any(a => a.IsTuningDefault == true))
                {
                    RemoveAccountDetails(data);

                    profileController = (FavoriteProfileController)Library.WFM.Silverlight.Data.ServiceLocator.GetInstance().Get(typeof(FavoriteProfileController));
                    profileController.OnUserProfileGetCompleted += new EventHandler<ProfileEventArgs>(profileController_OnUserProfileGetCompleted);
                    profileController.GetUserProfile();
                    return;
                }
            }

            RemoveAccountDetails(data);
            Messenger.Publish(new RemoteGalleryNavigateRequest());
            UIStateHelper.HideBusy();
        }

        /// <summary>
        /// Removes the account whose id matches the one carried in UserState and writes the list
        /// back through the Accounts setter. First throws when no account matches, and a null
        /// UserState makes the id lookup throw.
        /// </summary>
        private static void RemoveAccountDetails(Data.Access.ResponseData data)
        {
            // remove this account from list of account and save 
            ICollection<Account> accounts = GlobalState.Accounts;
            var removedAccountId = data.UserState as AccountId;
            Account accountToDeleteFromList = accounts.Where<Account>(a => a.Id.Value == removedAccountId.Value).First();
            accounts.Remove(accountToDeleteFromList);
            GlobalState.Accounts = accounts;
            Messenger.Publish(new AccountListUpdatedMessage());
        }


        /// <summary>
        /// Detaches before acting, so the handler runs once per GetUserProfile call. A selected
        /// device means a tuning default exists and the profile must be updated before leaving;
        /// without one the gallery is opened right away.
        /// </summary>
        void profileController_OnUserProfileGetCompleted(object sender, ProfileEventArgs e)
        {
            profileController.OnUserProfileGetCompleted -= profileController_OnUserProfileGetCompleted;
            if (profileController.m_SelectedDevice != null) // Tuning Default activity exists
            {
                profileController.OnProfileUpdateCompleted += profileController_OnProfileUpdateCompleted;
                profileController.UpdateUserProfile();
            }
            else
            {
                Messenger.Publish(new RemoteGalleryNavigateRequest());
                UIStateHelper.HideBusy();
            }

        }
        /// <summary>
        /// The profile update may complete off the UI thread, so the gallery request and the busy
        /// reset are marshalled to the dispatcher.
        /// </summary>
        void profileController_OnProfileUpdateCompleted(object sender, EventArgs e)
        {
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                Messenger.Publish(new RemoteGalleryNavigateRequest());
                UIStateHelper.HideBusy();
            });
        }

        /// <summary>
        /// Shows busy and asks the navigation framework for the target view; nothing in this class
        /// hides the indicator on these paths. The same pattern is used for port assignment and the
        /// app download view.
        /// </summary>
        public void ChangeBackgroundImageClick()
        {
            UIStateHelper.ShowBusy();
            Messenger.Publish(new WFMNavigationRequest("backGroundImage"));
        }

        public void RemoteandHubAssignmentsClick()
        {
            UIStateHelper.ShowBusy();
            Messenger.Publish(new WFMNavigationRequest("portAssignment"));
        }


        public void DownloadHarmonyAppClick()
        {
            UIStateHelper.ShowBusy();
            Messenger.Publish(new WFMNavigationRequest("harmonyApp"));
        }

        /// <summary>
        /// Swaps the two stacks of links. BackLinkClick restores the first stack; the view only
        /// needs these two calls to move between pages of links.
        /// </summary>
        public void MoreSettingsClick()
        {
            IsOtherSettingsStack1 = false;
            IsOtherSettingsStack2 = true;
        }

        public void BackLinkClick()
        {
            IsOtherSettingsStack2 = false;
            IsOtherSettingsStack1 = true;
        }


        /// <summary>
        /// Resets the repair, recovery, Wi-Fi and keyboard upgrade flags before any routing, so the
        /// Wi-Fi views opened from here never inherit an earlier flow. Products without
        /// SmartControl are only logged and flags reset; nothing else happens.
        /// </summary>
        public void ChangeWiFiSettingsClick()
        {
            ClientSideLogger.Log(TargetOperation.RemoteSync,
                                        UserEventType.Start,
                                        TargetType.None,
                                        SubType.Request,
                                        new NameValuePair
                                        {
                                            Name = "Comment",
                                            Value = "DashBoardViewModel: ChangeWiFiSettingsClick"
                                        });

            GlobalState.SetValue<bool>("martiniWeb/IsSyncRepairFlow", (false));
            GlobalState.SetValue<bool>("martiniWeb/IsSyncRecoveryFlow",(false));
            GlobalState.SetValue<bool>("martiniWeb/WifiConnected" , false); // To prevent WifiList from navigating back to ReplaceNavigation View.  
			GlobalState.SetValue<bool>("martiniWeb/IsSmartKeyboardUpgradeFlow", false);  //Reset smart keyboard upgrade flow flag.

            if (GlobalState.Product.HasCapability(SupportedCapability.SmartControl))
            {

                UIStateHelper.ShowBusy();

                // With no usable unit, DisablePimento products can still change Wi-Fi directly,
                // while others must first connect the remote and hub.
                if (!IsRemoteConnected || RemoteCommunicator.ActiveUnit == null || (RemoteCommunicator.ActiveUnit != null && GlobalState.IsWrongRemotePlugged(RemoteCommunicator.ActiveUnit)))
                {
                    if (GlobalState.Product.HasCapability(SupportedCapability.DisablePimento))
                    {
                        NavigateToWifi();
                    }
                    else
                    {
                        NavigateToConnectRemoteAndHubView();
                    }
                    return;
                }

                if (GlobalState.Product != null)
                {
                    // && binds tighter than ||, so this reads ("97.101" and not keyboard-upgraded)
                    // or "106.107" or "106.109" or "106". Those products skip the device info
                    // query and open the Wi-Fi list directly.
                    if (GlobalState.Product.ProductIdentifier.Equals("97.101")
                    && !GlobalState.KeyboardUpgradedProduct
                    || GlobalState.Product.ProductIdentifier.Equals("106.107")
                    || GlobalState.Product.ProductIdentifier.Equals("106.109")
                    || GlobalState.Product.ProductIdentifier.Equals("106"))
                    {
                        NavigateToWifi();
                        return;
                    }
                }

                GetRemoteDeviceInfo();
            }
        }

        /// <summary>
        /// Records the dashboard as the picker's origin before navigating, so the picker can tell
        /// which view opened it.
        /// </summary>
        public void PopupLanguagePicker()
        {

            GlobalState.SetValue<RemoteLanguagePickerState>("martiniWeb/NavigatedFromLanguagePicker", RemoteLanguagePickerState.Dashboard);
            Navigate("LanguagePicker");

        }

        public void HandleTimeZonePicker()
        {
            Navigate("timezonepicker");
        }





        /// <summary>
        /// Detaches the plug handlers and cancels queued requests before leaving, so nothing
        /// started from this panel runs against the remove view.
        /// </summary>
        public void RemoveHubOrRemoteLinkClickAction()
        {
            RemoteCommunicator.UnitInitialized -= RemoteCommunicator_UnitInitialized;
            RemoteCommunicator.UnitUnPlugged -= RemoteCommunicator_UnitUnPlugged;
            RemoteCommunicator.UnitPlugged -= RemoteCommunicator_UnitPlugged;

            DeferredExecutionManager.CancelAllDeferredActions();
            Navigate("removeHubOrRemoteView");
        }

        /// <summary>
        /// Same as HandleSyncFromFirmwareUpdateClick: closes the notice and publishes a sync-now
        /// close request.
        /// </summary>
        public void FirmwareUpdateClick()
        {
            IsLatestFirmware = false;
            Messenger.Publish(new SyncConflictCheckViewCloseRequest(SyncConflictUserDecision.SyncNow));                        

        }

        /// <summary>
        /// DisablePimento products have RF hot mode turned off for the status request; the
        /// completion handler always turns it back on. 180000 is passed through as the status
        /// request's timeout argument.
        /// </summary>
        private void BeginGetWifiNetworkStatus()
        {
            ClientSideLogger.Log(TargetOperation.HubGetWifiNetworkStatus, UserEventType.Start,
                           TargetType.Hub, SubType.Action, new NameValuePair
                           {
                               Name = "Comment",
                               Value = "SettingsControlViewModel: RemoteCommunicator_GetWifiStatusCompleted"
                           });
            if (GlobalState.Product.HasCapability(SupportedCapability.DisablePimento))
            {
                HBusCommunicator.IsRFHotMode = false;
            }
            UIStateHelper.ShowBusy();
            HBusCommunicator.OnGetWifiNetworkStatusCompleted += HBusCommunicator_OnGetWifiNetworkStatusCompleted;
            HBusCommunicator.GetWifiNetworkStatus(180000);
        }

        /// <summary>
        /// Detaches before branching. A connected hub continues to the remote firmware check; the
        /// three hub error codes mean the hub cannot be reached and lead to the connect view; any
        /// other result opens the Wi-Fi network list.
        /// </summary>
        private void HBusCommunicator_OnGetWifiNetworkStatusCompleted(object sender, JsonPostResponseEventArgs<JsonNetworkStatus> e)
        {
            HBusCommunicator.IsRFHotMode = true;
            HBusCommunicator.OnGetWifiNetworkStatusCompleted -= HBusCommunicator_OnGetWifiNetworkStatusCompleted;

            var isWifiConnected = IsWiFiConnected(e);
            ClientSideLogger.Log(TargetOperation.HubGetWifiNetworkStatus, UserEventType.Start, TargetType.Hub, SubType.Response, new NameValuePair { Name = "Comment", Value = "SettingsControlViewModel: HBusCommunicator_OnGetWifiNetworkStatusCompleted" },
                new NameValuePair { Name = "Comment", Value = "IsWiFiConnected(e) = " + isWifiConnected });

            if (isWifiConnected)
            {
                this.CheckRemoteLatestFirmware();
            }
            else if (e.ErrorCode == HBusErrorCodes.UNREACHABLE_HUB || e.ErrorCode == HBusErrorCodes.HBUS_TIMEOUT || e.ErrorCode == HBusErrorCodes.HBUS_ERROR)
            {
                ClientSideLogger.Log(TargetOperation.HubGetWifiNetworkStatus, UserEventType.Start, TargetType.Hub, SubType.Response, new NameValuePair { Name = "Comment", Value = "SettingsControlViewModel: UNREACHABLE_HUB - Navigating to ConnectRemoteAsndHubInfoView" },
                    new NameValuePair { Name = "Log", Value = "IsWiFiConnected(e) = " + isWifiConnected });

                NavigateToConnectRemoteAndHubView();
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.HubGetWifiNetworkStatus, UserEventType.Start, TargetType.Hub, SubType.Response, new NameValuePair { Name = "Comment", Value = "SettingsControlViewModel: Navigating to WifiNetworksListView" },
                    new NameValuePair { Name = "Log", Value = "IsWiFiConnected(e) = " + isWifiConnected });

                NavigateToWifiNetworksListView();
            }
        }

        /// <summary>
        /// Runs on the dispatcher. With no communicator or unit the user is sent to the connect
        /// view; otherwise the firmware request URI is built from the unit's firmware version, skin
        /// and guid, and the result goes to OnGetRemoteFirmwareVersionCompleted.
        /// </summary>
        private void CheckRemoteLatestFirmware()
        {
            SmartDispatcher.BeginInvoke(() =>
                {
                    ClientSideLogger.Log(TargetOperation.HubGetRFConnectivity, UserEventType.Start, TargetType.Hub, SubType.Response, new NameValuePair { Name = "Comment", Value = "SettingsControlViewModel: GetLatestFirmwareImageUpdate" });
                    if (this.RemoteCommunicator != null && this.RemoteCommunicator.ActiveUnit != null)
                    {
                        string remoteFirmwareURI = this.RemoteUpdateManager.GetSUSFirmwareRequestURI(this.RemoteCommunicator.ActiveUnit.FirmwareVersion, FirmwareImageType.Firmware, this.RemoteCommunicator.ActiveUnit.Skin, this.RemoteCommunicator.ActiveUnit.Guid, false, false, string.Empty, string.Empty);
                        this.RemoteUpdateManager.GetLatestFirmwareImageUpdate(remoteFirmwareURI, OnGetRemoteFirmwareVersionCompleted, false, null);
                    }
                    else
                    {
                        this.NavigateToConnectRemoteAndHubView();
                    }
                });
        }

        /// <summary>
        /// Navigation from Dashboard ActiveRemote menu
        /// </summary>
        private void CheckForHubFirmwareUpdate()
        {
            if (this.RemoteCommunicator.ActiveUnit != null)
            {
                if (!RemoteCommunicator.Operating)
                {
                    RemoteUpdateManager.OnFirmwareVersionCheckCompleted += OnFirmwareVersionCheckCompleted;
                    RemoteUpdateManager.CheckHubFirmwareUpdate();
                }
                else
                {
                    DeferredExecutionManager.Execute(() =>
                    {
                        CheckForHubFirmwareUpdate();
                    }, CanExecuteDeferredAction, 2);
                }
            }
        }

        /// <summary>
        /// Only a 200 result acts, on the dispatcher. A required hub update starts first; otherwise
        /// the firmware view opens only when a remote firmware image was found earlier. Any other
        /// code does nothing further.
        /// </summary>
        private void OnFirmwareVersionCheckCompleted(object sender, Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations.FirmwareEventArgs args)
        {
            RemoteUpdateManager.OnFirmwareVersionCheckCompleted -= OnFirmwareVersionCheckCompleted;
            if (args.ErrorCode == 200)
            {
                var t = Deployment.Current.Dispatcher.BeginInvoke(() =>
                {
                    if (args.FirmwareUpdateRequired)
                    {
                        this.StartHubFirmwareUpdate();
                    }
                    else
                    {
                        if (null != this._remoteFirmware)
                        {
                            UIStateHelper.HideBusy();
                            Navigate("firmwareUpgrade");
                        }
                    }
                });

            }
        }

        /// <summary>
        /// Subscribes before starting the update so the completion cannot be missed; false is
        /// passed through unchanged to InitiateHubFirmwareUpdate.
        /// </summary>
        private void StartHubFirmwareUpdate()
        {

            ClientSideLogger.Log(TargetOperation.HubFirmwareUpdate,

                                        UserEventType.Start,

                                        TargetType.Remote,

                                        SubType.Action,

                                        new NameValuePair

                                        {

                                            Name = "comment",

                                            Value = "FirmwareUpgradeViewModel:InitiateHubFirmwareUpdate"

                                        });

            HBusCommunicator.OnInitateHubFirmwareUpdateCompleted += HBusCommunicator_OnInitateHubFirmwareUpdateCompleted;

            HBusCommunicator.InitiateHubFirmwareUpdate(false);
        }

        /// <summary>
        /// Detaches and hides busy whatever the result, then opens the firmware view only if a
        /// remote image was stored by OnGetRemoteFirmwareVersionCompleted.
        /// </summary>
        void HBusCommunicator_OnInitateHubFirmwareUpdateCompleted(object sender, JsonPostResponseEventArgs<FirmwareUpdateDetail> e)
        {
            HBusCommunicator.OnInitateHubFirmwareUpdateCompleted -= HBusCommunicator_OnInitateHubFirmwareUpdateCompleted;
            UIStateHelper.HideBusy();

            if (null != _remoteFirmware)
            {
                Navigate("firmwareUpgrade");
            }
        }

        /// <summary>
        /// Stores the result for the hub firmware handlers. A non-null image opens the firmware
        /// upgrade view; null, whether the firmware is current or no response came back, shows the
        /// latest-firmware notice instead.
        /// </summary>
        public void OnGetRemoteFirmwareVersionCompleted(RemoteFirmware remoteFirmware, ResponseData responseData)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                ClientSideLogger.Log(TargetOperation.GetRemoteFirmwareVersion, UserEventType.Start, TargetType.Hub, SubType.Response, new NameValuePair { Name = "Comment", Value = "SettingsControlViewModel: OnGetRemoteFirmwareVersionCompleted" },
                    new NameValuePair { Name = "IsRemoteFirmwareUpdateRequired", Value = (remoteFirmware != null).ToString() });

                this._remoteFirmware = remoteFirmware;

                // Remote firmware image available to Update
                if (remoteFirmware != null)
                {
                    UIStateHelper.HideBusy();
                    Navigate("firmwareUpgrade");

                }
                // Remote firmware up-to-date or no response
                else
                {
                    UIStateHelper.HideBusy();
                    IsLatestFirmware = true;
                }
            });
        }





        /// <summary>
        /// Cancels queued requests before leaving so none of them runs against the Wi-Fi list.
        /// </summary>
        private void NavigateToWifiNetworksListView()
        {
            ClientSideLogger.Log(TargetOperation.WifiListNavigation, UserEventType.Start, TargetType.Hub, SubType.Request,
                       new NameValuePair { Name = "Comment", Value = "SettingsControlViewModel: NavigateToWifiNetworksListView" });
            UIStateHelper.HideBusy();
            DeferredExecutionManager.CancelAllDeferredActions();
            Navigate("wifiList");
        }

        /// <summary>
        /// All four checks must pass, and the status test is exact and case-sensitive: for example
        /// "Connected" with code 200 still gives false.
        /// </summary>
        private static bool IsWiFiConnected(JsonPostResponseEventArgs<JsonNetworkStatus> e)
        {
            return e.ErrorCode == 200 && e.Data != null && e.Data.ClientNetwork != null && e.Data.ClientNetwork.Status == "connected";
        }

        /// <summary>
        /// Only opens the confirmation; HandleRemoveRemoteClick or HandleRemoveRemoteCancelClick
        /// closes it again.
        /// </summary>
        public void RemoveSmartControlLinkClickAction()
        {
            ConfirmRemoveRemote = true;
        }

        /// <summary>
        /// Queries the unit at once when it is idle with no live subscribers; otherwise the same
        /// request is queued and gated by CanExecuteDeferredAction. Both paths subscribe just
        /// before they start, so the handler is attached only while a request is in flight.
        /// </summary>
        private void GetRemoteDeviceInfo()
        {
            // Verify command can currently execute
            if (!RemoteCommunicator.Operating && !RemoteCommunicator.HasLiveSubscribers())
            {
                ClientSideLogger.Log(TargetOperation.RFUnPairing, UserEventType.Start, TargetType.Remote, SubType.Action, new NameValuePair { Name = "Comment", Value = "DashBoardViewModel: GetRemoteDeviceInfo" });
                // Notify outside world that this command is executing at this moment
                RemoteCommunicator.GetDeviceInfoCompleted += RemoteCommunicator_GetDeviceInfoCompleted;

                // Start execution of async command
                RemoteCommunicator.BeginGetDeviceInfo();
            }

            // Active action active, register it as deferred ...
            else
            {
                ClientSideLogger.Log(TargetOperation.RFUnPairing, UserEventType.Start, TargetType.Remote, SubType.Action, new NameValuePair { Name = "Comment", Value = "DashBoardViewModel: GetRemoteDeviceInfo deferred execution" });
                // ... but only execute command if remote message factory is not busy with and internal remote communication
                DeferredExecutionManager.Execute(() => {
                    ClientSideLogger.Log(TargetOperation.RFUnPairing, UserEventType.Start, TargetType.Remote, SubType.Action, new NameValuePair { Name = "Comment", Value = "DashBoardViewModel: GetRemoteDeviceInfo" });
                    // Notify outside world that this command is executing at this moment
                    RemoteCommunicator.GetDeviceInfoCompleted += RemoteCommunicator_GetDeviceInfoCompleted;

                    // Start execution of async command
                    RemoteCommunicator.BeginGetDeviceInfo();
                    
                }, CanExecuteDeferredAction, 3);
            }
        }


        /// <summary>
        /// A queued action may run only when a unit is attached, it is not a wrong remote, and the
        /// communicator is neither operating nor has live subscribers. Failing any one keeps the
        /// action waiting.
        /// </summary>
        bool CanExecuteDeferredAction()
        {
            return RemoteCommunicator.ActiveUnit != null &&
                   GlobalState.IsWrongRemotePlugged(RemoteCommunicator.ActiveUnit) == false &&
                   RemoteCommunicator.Operating == false &&
                   RemoteCommunicator.HasLiveSubscribers() == false;
        }

        /// <summary>
        /// A device info error only hides busy and stays on the panel; an empty response throws
        /// with NULL_DATA, as in the hub pairing handler.
        /// </summary>
        public void RemoteCommunicator_GetDeviceInfoCompleted(object sender, Driver.DesktopServiceEventArgs e)
        {
            RemoteCommunicator.GetDeviceInfoCompleted -= RemoteCommunicator_GetDeviceInfoCompleted;
            ClientSideLogger.Log(TargetOperation.RFUnPairing, UserEventType.Start, TargetType.Remote, SubType.Response, new NameValuePair { Name = "Comment", Value = "DashBoardViewModel: GetRemoteDeviceInfo" });

            if (e.Error == null)
            {
                if (string.IsNullOrEmpty(RemoteCommunicator.ActiveUnit.Properties["Response"]))
                {
                    var exception = new ApplicationException();
                    exception.ErrorCode = CustomErrorCodes.NULL_DATA;
                    throw exception;
                }
                else
                {
                    var deviceInfoResponse = JsonRemoteResponseParser.ParseJsonResponse<JsonDeviceInfoResponse>(RemoteCommunicator.ActiveUnit.Properties["Response"]);

                    // A response with a count of zero has nothing paired, so the user is sent to
                    // the no-pair view; otherwise the hub's RF connectivity is checked next.
                    if (deviceInfoResponse.Count == 0)
                    {
                        this.NavigateToNoPairView();
                    }
                    else
                    {
                        this.GetRFConnectivityStatus();
                    }
                }
            }
            else
            {
                UIStateHelper.HideBusy();
            }
        }

        private void NavigateToNoPairView()
        {
            DeferredExecutionManager.CancelAllDeferredActions();
            Navigate("noPair");
        }

        /// <summary>
        /// Requires a correct unit; without one the user goes to the connect view. When the
        /// communicator is busy the request is queued with a plain count argument instead of the
        /// CanExecuteDeferredAction predicate.
        /// </summary>
        private void GetRFConnectivityStatus()
        {
            if (RemoteCommunicator.ActiveUnit == null || (RemoteCommunicator.ActiveUnit != null && GlobalState.IsWrongRemotePlugged(RemoteCommunicator.ActiveUnit)))
            {
                NavigateToConnectRemoteAndHubView();
            }
            else
            {
                // Verify command can currently execute
                if (!RemoteCommunicator.Operating)
                {
                    // Notify outside world that this command is executing at this moment
                    ClientSideLogger.Log(TargetOperation.HubGetRFConnectivity, UserEventType.Start, TargetType.Remote, SubType.Action, new NameValuePair { Name = "Comment", Value = "DashBoardViewModel: GetHubRFConnectivityStatus" });
                    HBusCommunicator.OnGetHubRFConnectivityStatusCompleted += hBusCommunicator_OnGetHubRFConnectivityStatusCompleted;
                    HBusCommunicator.OnError += hBusCommunicator_OnError;
                    // Start execution of async command
                    HBusCommunicator.GetHubRFConnectivityStatus();
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.HubGetRFConnectivity, UserEventType.Start, TargetType.Remote, SubType.Action, new NameValuePair { Name = "Comment", Value = "DashBoardViewModel: GetHubRFConnectivityStatus deferred execution" });
                    // Re-subscribes inside the queued action, so the handlers are attached only
                    // when the request is actually sent.
                    DeferredExecutionManager.Execute(() => {
                        ClientSideLogger.Log(TargetOperation.HubGetRFConnectivity, UserEventType.Start, TargetType.Remote, SubType.Action, new NameValuePair { Name = "Comment", Value = "DashBoardViewModel: GetHubRFConnectivityStatus" });
                        // Notify outside world that this command is executing at this moment
                        HBusCommunicator.OnGetHubRFConnectivityStatusCompleted += hBusCommunicator_OnGetHubRFConnectivityStatusCompleted;
                        HBusCommunicator.OnError += hBusCommunicator_OnError;
                        // Start execution of async command
                        HBusCommunicator.GetHubRFConnectivityStatus();
                        
                    }, 3);
                }
            }
        }

        /// <summary>
        /// Cancels every queued request before leaving, so a deferred device info or connectivity
        /// request cannot fire after the user reaches the connect view.
        /// </summary>
        private void NavigateToConnectRemoteAndHubView()
        {
            DeferredExecutionManager.CancelAllDeferredActions();
            Navigate("connectHubAndRemote");
        }

        private void NavigateToWifi()
        {
            DeferredExecutionManager.CancelAllDeferredActions();
            Navigate("wifiList");

        }

        /// <summary>
        /// Detaches both the error and the completion handler, so a late completion after an error
        /// is ignored, then sends the user to connect the remote and hub.
        /// </summary>
        private void hBusCommunicator_OnError(object sender, JsonPostResponseEventArgs<JsonPostResponseError> e)
        {
            HBusCommunicator.OnError -= hBusCommunicator_OnError;
            HBusCommunicator.OnGetHubRFConnectivityStatusCompleted -= hBusCommunicator_OnGetHubRFConnectivityStatusCompleted;
            this.NavigateToConnectRemoteAndHubView();
        }

        /// <summary>
        /// A non-200 result means the hub cannot reach the remote over RF and leads to the connect
        /// view. On success queued requests are cancelled and busy is shown for the next step.
        /// </summary>
        private void hBusCommunicator_OnGetHubRFConnectivityStatusCompleted(object sender, JsonAbstractPostResponseEventArgs e)
        {
            HBusCommunicator.OnGetHubRFConnectivityStatusCompleted -= hBusCommunicator_OnGetHubRFConnectivityStatusCompleted;
            ClientSideLogger.Log(TargetOperation.HubGetRFConnectivity, UserEventType.Start, TargetType.Remote, SubType.Response, new NameValuePair { Name = "Comment", Value = "DashBoardViewModel: OnGetHubRFConnectivityStatusCompleted" });

            if (e.ErrorCode != 200)
            {
                this.NavigateToConnectRemoteAndHubView();
            }
            else
            {
                DeferredExecutionManager.CancelAllDeferredActions();
                UIStateHelper.ShowBusy();
                if (GlobalState.IsUpgradedRemoveSmartControlRemoteFlow)
                {
                    // The upgraded remove flow replaces the cached communicator with a new one, so
                    // the RF hot mode choice made in the lazy getter does not apply to it; every
                    // later use of the HBusCommunicator property sees this instance.
                    hBusCommunicator = new HBusCommunicator(RemoteCommunicator);
                    this.hBusCommunicator.OnGetHubDeviceInfoCompleted += hBusCommunicator_OnGetHubDeviceInfoCompleted;
                    this.hBusCommunicator.GetHubDeviceInfo();
                }
                else
                {
                    Navigate("wifiList");
                }
            }
        }

        /// <summary>
        /// Requires a 200 result with at least one device. The unpair of the first device that maps
        /// to "98" is dispatched, and its handler finishes the upgraded remove flow; with no such
        /// device nothing is unpaired.
        /// </summary>
        private void hBusCommunicator_OnGetHubDeviceInfoCompleted(object sender, JsonPostResponseEventArgs<JsonDeviceInfo> e)
        {
            this.hBusCommunicator.OnGetHubDeviceInfoCompleted -= hBusCommunicator_OnGetHubDeviceInfoCompleted;

            if (e.ErrorCode == 200 && e.Data.Devices.Count > 0)
            {
                var newCosmo = e.Data.Devices.Where(rr => ModelNameUtil.ConvertEquadIdToProductIdentifier(Int32.Parse(rr.EquadID)) == "98").FirstOrDefault();
               
                if (newCosmo != null)
                {
                    SmartDispatcher.BeginInvoke(
                       delegate(){
                            UIStateHelper.ShowBusy();
                            hBusCommunicator.OnInitiateRFUnPairingCompleted += HBusCommunicator_OnInitiateRFUnPairingCompleted;
                            hBusCommunicator.InitiateRFUnPairing(newCosmo.DeviceIndex, "98");
                        }
                   );
                }

            }

            // Runs right after the unpair is scheduled, so busy is briefly hidden; the dispatched
            // delegate shows it again before sending the request.
            UIStateHelper.HideBusy();

        }

        

        #endregion
        #region View Helper

        /// <summary>
        /// True when at least one known account has an active remote, whatever product is loaded.
        /// </summary>
        public bool IsRemoveRemoteOptionEnabled
        {
            get
            {
                return GlobalState.Accounts.Count(tt => tt.ActiveRemote != null) >= 1;
            }
        }

        public bool IsRemoteLanguageSupport
        {
            get
            {
                return GlobalState.ProductSupportsLanguagePicker;
            }
        }

        /// <summary>
        /// Reads GlobalState.ActiveRemote without a null check; true only for mode 3 remotes whose
        /// product supports the world clock capability.
        /// </summary>
        public bool IsRemoteTimeZoneSupport
        {
            get
            {
                return ( GlobalState.ActiveRemote.Mode == 3 && GlobalState.Product.HasCapability(SupportedCapability.RemoteWorldClock));
            }
        }

        /// <summary>
        /// True for "97.101", home control products, the Extender or Ultimate configurations, or
        /// any product with RemoteWifiConfig. The last test reads GlobalState.Product without a
        /// null check.
        /// </summary>
        public bool IsChangeWifiSettingsSupported
        {
            get
            {
                return ( GlobalState.Product != null && ( GlobalState.Product.ProductIdentifier.Equals("97.101") ||  GlobalState.IsHomeControlProduct) )
                    || ( GlobalState.IsHarmonyExtenderConfiguration || GlobalState.IsHarmonyUltimateConfiguration ) || GlobalState.Product.HasCapability(SupportedCapability.RemoteWifiConfig);
            }
        }

        /// <summary>
        /// True for exactly four identifiers: "97.99", "97.98.99", "97.102" and "97.98.102".
        /// </summary>
        public bool IsRemoveHubOrRemoteSupported
        {
            get
            {
                var bol1 = GlobalState.Product.ProductIdentifier.Equals("97.99") ||
                        GlobalState.Product.ProductIdentifier.Equals("97.98.99");

                var bol2 = GlobalState.Product.ProductIdentifier.Equals("97.102") ||
                        GlobalState.Product.ProductIdentifier.Equals("97.98.102");

                return bol1 || bol2;
            }
        }

        /// <summary>
        /// A "97.101" product that is not keyboard-upgraded never shows the assignment link;
        /// otherwise either Wi-Fi config or DisablePimento capability, or a Touch Plus, enables it.
        /// </summary>
        public bool IsRemoteAndHubAssignmentSupported
        {
            get
            {

                if (GlobalState.Product != null && GlobalState.Product.ProductIdentifier.Equals("97.101") 
                    && !GlobalState.KeyboardUpgradedProduct)
                {
                    return false;
                }

                return (GlobalState.Product.HasCapability(SupportedCapability.RemoteWifiConfig) || GlobalState.Product.HasCapability(SupportedCapability.DisablePimento)) || GlobalState.IsHarmonyTouchPlus();
            }
        }
        public bool IsBackgroundImageSupported
        {
            get
            {
                return GlobalState.Product.HasCapability(SupportedCapability.RemoteBackgroundSelect);
            }
        }
        /// <summary>
        /// Needs certificate activation support and an active remote in mode 3; with no active
        /// remote it is false.
        /// </summary>
        public bool IsFirmwareUpdateSupported
        {
            get
            {
                return GlobalState.ProductSupportsCertificateActivation && GlobalState.ActiveRemote != null && GlobalState.ActiveRemote.Mode == 3;
            }
        }

        public bool IsDownloadHarmonyAppSupported
        {
            get
            {
                return (GlobalState.IsHarmonyUltimateConfiguration) || (GlobalState.IsHarmonyExtenderConfiguration || GlobalState.Product.HasCapability(SupportedCapability.DisablePimento));
            }
        }

        /// <summary>
        /// Reads ActiveRemote.Mode without a null check, but only after the touch-type test, so a
        /// false first test never touches ActiveRemote.
        /// </summary>
        public bool ShowTroubleshootingLink
        {
            get
            {
                return GlobalState.OnlyTouchTypeRemoteAvailable && GlobalState.ActiveRemote.Mode == 3;
            }
        }

        /// <summary>
        /// Remotes listed in LE_TYPE_REMOTES never show the rename link. Otherwise, since
        /// &amp;&amp; binds tighter than ||, the link shows for the advanced quick action folder,
        /// for hub plus Touch Plus folder, or for the Ultimate or Extender configurations.
        /// </summary>
        public bool ShowRenameHubLink
        {
            get
            {
                if (RemoteInfoConstants.LE_TYPE_REMOTES.Contains(GlobalState.Product.ProductIdentifier))
                {
                    return false;
                }
                
                if (GlobalState.Product.HasCapability(SupportedCapability.AdvancedRemoteQuickActionFolder)
                    || GlobalState.Product.HasCapability(SupportedCapability.Hub) && GlobalState.Product.HasCapability(SupportedCapability.TouchPlusQuickActionFolder) ||
                    GlobalState.IsHarmonyUltimateConfiguration || GlobalState.IsHarmonyExtenderConfiguration)
                {
                    return true;
                }

                return false;
            }
        }

        public bool IsPairingSupported
        {
            get
            {
                return GlobalState.Product.HasCapability(SupportedCapability.RemoteRFPair);
            }
        }

        /// <summary>
        /// Backs the help flag; unlike most setters here it raises a change notice only when the
        /// value actually changes.
        /// </summary>
        private bool m_HelpDisableForNon_Olive;
        /// <summary>
        /// gets or sets the property for the help option of the remote
        /// </summary>
        public bool HelpDisableForNon_Olive
        {
            get
            {
                return m_HelpDisableForNon_Olive;
            }
            set
            {
                if (this.m_HelpDisableForNon_Olive != value)
                {
                    this.m_HelpDisableForNon_Olive = value;
                    this.RaisePropertyChanged("HelpDisableForNon_Olive");
                }
            }
        }

        private bool m_IsSprite;
        public bool IsSprite
        {
            get
            {
               return m_IsSprite;
            }
            set
            {
                m_IsSprite = value;
                RaisePropertyChanged("IsSprite");
            }
        }
        private bool m_IsRemoteHavingAdvancedSettings;
        public bool IsRemoteHavingAdvancedSettings
        {
            get
            {
                return m_IsRemoteHavingAdvancedSettings;
            }
            set
            {
                m_IsRemoteHavingAdvancedSettings = value;
                RaisePropertyChanged("IsRemoteHavingAdvancedSettings");
            }
        }

        private bool m_IsAdvancedSettings;

        public bool IsAdvancedSettings
        {
            get
            {
                return m_IsAdvancedSettings;
            }
            set
            {
                m_IsAdvancedSettings = value;
                RaisePropertyChanged("IsAdvancedSettings");
            }
        }

        private string m_RemoteAndHubAssignmentLinkText;

        public string RemoteAndHubAssignmentLinkText
        {
            get
            {
                return m_RemoteAndHubAssignmentLinkText;
            }
            set
            {
                m_RemoteAndHubAssignmentLinkText = value;
                RaisePropertyChanged("RemoteAndHubAssignmentLinkText");
            }
        }

        private bool m_BorderDisableForNon_Olive;
        /// <summary>
        /// gets or sets the property for the border option of the remote 
        /// </summary>
        public bool BorderDisableForNon_Olive
        {
            get
            {
                return m_BorderDisableForNon_Olive;
            }
            set
            {
                if (this.m_BorderDisableForNon_Olive != value)
                {
                    this.m_BorderDisableForNon_Olive = value;
                    this.RaisePropertyChanged("BorderDisableForNon_Olive");
                }
            }
        }

        /// <summary>
        /// Every formatted link text below reads the display name through this property, so all of
        /// them need a loaded product.
        /// </summary>
        public string RemoteName
        {
            get
            {
                return GlobalState.Product.DisplayName;
            }
        }

        public string RemoveRemoteLinkText
        {
            get
            {
                return string.Format(Resources.Tasks_Dashboard_Main_SettingsControl.RemoveRemoteLink, RemoteName);
            }
        }

        public string RemoveRemoteLinkTextForUpgrade
        {
            get
            {
                return string.Format(Resources.Tasks_Dashboard_Main_SettingsControl.RemoveRemoteLinkforupgrade, RemoteName);
            }
        }

        public string SetRemoteLanguageLinkText
        {
            get
            {
                return string.Format(Resources.Tasks_Dashboard_Main_SettingsControl.SetRemoteLanguageLinkText, RemoteName);
            }
        }

        public string SetRemoteLanguageLinkDescText
        {
            get
            {
                return string.Format(Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources.Tasks_Dashboard_Main_SettingsControl.SetRemoteLanguageLinkDescText, RemoteName);
            }
        }

        public string SetTimeZoneLinkText
        {
            get
            {
                return string.Format(Resources.Tasks_Dashboard_Main_SettingsControl.SetTimeZoneLinkText, RemoteName);
            }
        }

        public string SetRemoteTimeZoneLinkDescText
        {
            get
            {
                return string.Format(Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources.Tasks_Dashboard_Main_SettingsControl.SetRemoteTimeZoneLinkDescText, RemoteName);
            }
        }

        /// <summary>
        /// Only DisablePimento products vary the description: original "97" and "97.101" remotes
        /// use the standard text, non-home-control products get the hub-specific text, and home
        /// control products fall through to the standard text.
        /// </summary>
        public string RemoveRemoteLinkDescText
        {
            get
            {
               if(GlobalState.Product.HasCapability(SupportedCapability.DisablePimento))
               {
                   if (GlobalState.Account != null && GlobalState.Account.ActiveRemote != null && GlobalState.Account.ActiveRemote.OriginalProductIdentifier == "97")
                   {
                       return string.Format(Resources.Tasks_Dashboard_Main_SettingsControl.RemoveRemoteLinkDesc, RemoteName);
                   }

                   if (GlobalState.Account != null && GlobalState.Account.ActiveRemote != null && GlobalState.Account.ActiveRemote.OriginalProductIdentifier == "97.101")
                   {
                       return string.Format(Resources.Tasks_Dashboard_Main_SettingsControl.RemoveRemoteLinkDesc, RemoteName);
                   }

                   if (!GlobalState.IsHomeControlProduct)
                   {
                       return Resources.Tasks_Dashboard_Main_SettingsControl.RemoveHubFromAccountInfoForSprite;
                   }
                }

                return string.Format(Resources.Tasks_Dashboard_Main_SettingsControl.RemoveRemoteLinkDesc, RemoteName);
            }
        }

        public string DeleteRemoteTitleText
        {
            get
            {
                return string.Format(Resources.Tasks_Dashboard_Main_SettingsControl.DeleteRemoteTitleText, RemoteName);
            }
        }

        public string DeleteRemoteHeader
        {
            get
            {
                return string.Format(Resources.Tasks_Dashboard_Main_SettingsControl.DeleteRemoteHeader, RemoteName);
            }
        }

        public string DeleteConfirmationTitleText
        {
            get
            {
                return string.Format(Resources.Tasks_Dashboard_Main_SettingsControl.DeleteConfirmationTitle, RemoteName);
            }
        }

        /// <summary>
        /// DisablePimento products and Touch Plus remotes show the change-room link; every other
        /// product gets the rename text formatted with its display name.
        /// </summary>
        public string RenameYourHarmonyLink
        {
            get
            {
                if (GlobalState.Product.HasCapability(SupportedCapability.DisablePimento) || GlobalState.IsHarmonyTouchPlus())
                {
                    return Resources.Tasks_Dashboard_Main_SettingsControl.ChangeRoomLinkForSprite;
                }

                return string.Format(Resources.Tasks_Dashboard_Main_SettingsControl.RenameYourHarmonyLink, RemoteName);
            }
        }

        public string RenameYourHarmonyLinkDesc
        {
            get
            {
                if (GlobalState.Product.HasCapability(SupportedCapability.DisablePimento))
                {
                    return Resources.Tasks_Dashboard_Main_SettingsControl.ChangeRoomInfoForSprite;
                }

                return string.Format(Resources.Tasks_Dashboard_Main_SettingsControl.RenameYourHarmonyLinkDesc, RemoteName);
            }
        }

        public string RepairYourHarmonyLink
        {
            get
            {
                if(GlobalState.Product.HasCapability(SupportedCapability.DisablePimento))
                {
                    return Resources.Tasks_Dashboard_Main_SettingsControl.ChangeWiFiForSprite;
                }

                return string.Format(Resources.Tasks_Dashboard_Main_SettingsControl.RepairYourHarmonyLink, RemoteName);
            }
        }

        public string RepairYourHubDesc
        {
            get
            {
                if (GlobalState.Product.HasCapability(SupportedCapability.DisablePimento))
                {
                    return Resources.Tasks_Dashboard_Main_SettingsControl.ChangeWiFiInfoForSprite;
                }

                return Resources.Tasks_Dashboard_Main_SettingsControl.RepairYourHarmonyLinkDesc;
            }
        }

        /// <summary>
        /// DisablePimento products pick between the standalone and the hub replace text by
        /// identifier, "97" or "97.101" being standalone; other products get the formatted replace
        /// text.
        /// </summary>
        public string ReplaceYourPimento
        {
            get
            {
                if(GlobalState.Product.HasCapability(SupportedCapability.DisablePimento))
                {
                    if ((GlobalState.Product.ProductIdentifier == "97") || (GlobalState.Product.ProductIdentifier == "97.101"))
                    {
                        return Resources.Tasks_Dashboard_Main_SettingsControl.ReplaceLinkForStandalonePimento;
                    }
                    return Resources.Tasks_Dashboard_Main_SettingsControl.ReplaceLinkForSprite;
                }

                return string.Format(Resources.Tasks_Dashboard_Main_SettingsControl.ReplaceYourPimento, RemoteName);
            }
        }

        public Boolean IsReplaceSmartRemoteAddOn
        {
            get
            {
                
               return GlobalState.CosmoUpgradedProduct;

            }
        }

        /// <summary>
        /// Sets the replace flag before navigating, so the pairing view can tell a replacement from
        /// a first-time pairing.
        /// </summary>
        public void HandleReplaceSmartRemoteAddOnClick()
        {
            GlobalState.SetValue<bool>("temp/replacespriteflow", true);
            Navigate("paircontroller");
        }

        public string ReplaceYourPimentoLinkDesc
        {
            get
            {
                if (GlobalState.Product.HasCapability(SupportedCapability.DisablePimento))
                {
                    if(GlobalState.Product.ProductIdentifier == "97")
                    {
                        return Resources.Tasks_Dashboard_Main_SettingsControl.ReplaceLinkForStandalonePimentoDesc;
                    }
                    return Resources.Tasks_Dashboard_Main_SettingsControl.ReplaceLinkInforForSprite;
                }

                return string.Format(Resources.Tasks_Dashboard_Main_SettingsControl.ReplaceYourPimentoLinkDesc, RemoteName);
            }
        }

        public string PairYourRemoteText
        {
            get
            {
                if (GlobalState.Product.HasCapability(SupportedCapability.DisablePimento))
                {
                    return Resources.Tasks_Dashboard_Main_SettingsControl.PairingLinkForSprite;
                }
                return Resources.Tasks_Dashboard_Main_SettingsControl.PairYourRemote;

            }
        }

        public string PairYourRemoteLinkDescText
        {
            get
            {
                if (GlobalState.Product.HasCapability(SupportedCapability.DisablePimento))
                {
                    return Resources.Tasks_Dashboard_Main_SettingsControl.PairingInforForSprite;
                }
                return Resources.Tasks_Dashboard_Main_SettingsControl.PairYourRemoteLinkDesc;

            }
        }

        public string DownloadHarmonyAppDescText
        {
            get
            {
                if (GlobalState.Product.HasCapability(SupportedCapability.DisablePimento))
                {
                    return Resources.Tasks_Dashboard_Main_SettingsControl.DownloadAppInfoForSprite;
                }
                return Resources.Tasks_Dashboard_Main_SettingsControl.DownloadHarmonyAppDesc;
            }
        }
        #endregion

        /// <summary>
        /// Navigation from page
        /// </summary>
        protected override void Deactivated()
        {
            // The assistant popup is closed before the base deactivation, and the disconnected
            // flag is cleared afterwards, so StateListChanged does not reopen the firmware notice
            // on the next visit.
            RemoteAssistantPopup = false;
            base.Deactivated();
            GlobalState.IsRemoteDisconnected = false;
        }

        #region Remote Settings

        /// <summary>
        /// True when any capability with id 4 is present and not marked disabled. The status test
        /// ignores case, and a null status counts as enabled.
        /// </summary>
        public bool IsRemoteSettings
        {
            get
            {
                if (GlobalState.Product != null && GlobalState.Product.SupportedCapabilities != null)
                {
                    return GlobalState.Product.SupportedCapabilities.Any(cap =>
                    {
                        if (cap != null)
                        {
                            return (cap.Status ?? string.Empty).Equals("disabled", StringComparison.OrdinalIgnoreCase) == false && cap.CapabilityId == 4;
                        }

                        return false;
                    });
                }

                return false;
            }


        }

        private bool m_RemoteAssistantPopup;

        public bool RemoteAssistantPopup
        {
            get
            {
                return m_RemoteAssistantPopup;
            }
            set
            {
                if (m_RemoteAssistantPopup != value)
                {
                    m_RemoteAssistantPopup = value;
                    RaisePropertyChanged("RemoteAssistantPopup");
                }
            }
        }

        private bool m_RemoteSettingsPopup;

        public bool RemoteSettingsPopup
        {
            get
            {
                return m_RemoteSettingsPopup;
            }
            set
            {
                if (m_RemoteSettingsPopup != value)
                {
                    m_RemoteSettingsPopup = value;
                    RaisePropertyChanged("RemoteSettingsPopup");
                }
            }
        }

        private bool m_RemoteAssistantEnabled;
        /// <summary>
        /// A nullable facade over a plain bool: the getter never returns null, and setting null
        /// stores false. The disabled counterpart is notified too, so both radio bindings stay in
        /// step.
        /// </summary>
        public bool? RemoteAssistantEnabled
        {
            get { return m_RemoteAssistantEnabled; }
            set
            {
                if (m_RemoteAssistantEnabled != value)
                {
                    this.m_RemoteAssistantEnabled = value ?? false;
                    RaisePropertyChanged("RemoteAssistantEnabled");
                    RaisePropertyChanged("RemoteAssistantDisabled");
                }
            }
        }

        /// <summary>
        /// Always has a value because RemoteAssistantEnabled never returns null; the setter only
        /// raises a change notice and does not change the stored state.
        /// </summary>
        public bool? RemoteAssistantDisabled
        {
            get
            {
                return RemoteAssistantEnabled.HasValue ? !RemoteAssistantEnabled.Value : default(bool?);
            }
            set
            {
                RaisePropertyChanged("RemoteAssistantDisabled");
            }
        }
        /// <summary>
        /// Starts at 5 until values are loaded. SetDefaultRemoteSettingsValue uses 20 when the
        /// settings list has no default for the glow time.
        /// </summary>
        private int m_RemoteGlowTime = 5;
        public int RemoteGlowTime
        {
            get { return m_RemoteGlowTime; }
            set
            {
                m_RemoteGlowTime = value;
                RaisePropertyChanged("RemoteGlowTime");
            }
        }

        private bool m_RemoteTiltSensorEnabled;
        /// <summary>
        /// Same pattern as RemoteAssistantEnabled: null is stored as false, and both tilt sensor
        /// bindings are notified on a change.
        /// </summary>
        public bool? RemoteTiltSensorEnabled
        {
            get
            {
                return m_RemoteTiltSensorEnabled;
            }
            set
            {
                if (m_RemoteTiltSensorEnabled != value)
                {
                    this.m_RemoteTiltSensorEnabled = value ?? false;
                    RaisePropertyChanged("RemoteTiltSensorEnabled");
                    RaisePropertyChanged("RemoteTiltSensorDisabled");
                }
            }
        }

        public bool? RemoteTiltSensorDisabled
        {
            get
            {
                return RemoteTiltSensorEnabled.HasValue ? !RemoteTiltSensorEnabled.Value : default(bool?);
            }
            set
            {
                RaisePropertyChanged("RemoteTiltSensorDisabled");
            }
        }

        /// <summary>
        /// Values are loaded from the stored settings before the popup opens, so the popup always
        /// starts from the saved values and not from earlier unsaved edits.
        /// </summary>
        public void HandleShowRemoteSettings()
        {
            SetRemoteSettingsValue(POPUP_REMOTESETTING);
            RemoteSettingsPopup = true;
        }

        public void HandleCancelRemoteSettingsClick()
        {
            RemoteSettingsPopup = false;
        }

        public void HandleRestoreRemoteSettingsClick()
        {
            SetDefaultRemoteSettingsValue();
        }

        public void HandleSaveRemoteSettingsClick()
        {
            SaveRemoteSettings(POPUP_REMOTESETTING);
        }

        public void HandleShowRemoteAssistant()
        {
            SetRemoteSettingsValue(POPUP_REMOTEASSISTANT);
            RemoteAssistantPopup = true;
        }

        public void HandleSaveRemoteAssistantClick()
        {
            SaveRemoteSettings(POPUP_REMOTEASSISTANT);
        }

        public void HandleCancelRemoteAssistantClick()
        {
            RemoteAssistantPopup = false;
        }

        /// <summary>
        /// Hard-coded defaults are set first and then replaced by each setting's DefaultValue when
        /// one is present. For example, a GlowTime default of "10" yields 10; a missing or empty
        /// default leaves 20. Int32.Parse throws on a non-numeric default.
        /// </summary>
        public void SetDefaultRemoteSettingsValue()
        {
            RemoteGlowTime = 20;
            RemoteTiltSensorEnabled = true;

            var glowTimeSetting = GlobalState.RemoteSettings.Settings.FirstOrDefault(r => r.Name == "GlowTime");
            var tiltSensorSetting = GlobalState.RemoteSettings.Settings.FirstOrDefault(r => r.Name == "TiltSensor");

            if (glowTimeSetting != null && !string.IsNullOrEmpty(glowTimeSetting.DefaultValue))
            {
                RemoteGlowTime = Int32.Parse(glowTimeSetting.DefaultValue);
            }

            if (tiltSensorSetting != null && !string.IsNullOrEmpty(tiltSensorSetting.DefaultValue))
            {
                RemoteTiltSensorEnabled = tiltSensorSetting.DefaultValue.Equals("true", StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Any argument other than POPUP_REMOTESETTING is treated as the assistant popup. A setting
        /// missing from the list, or one whose first value is empty, leaves the matching property
        /// unchanged.
        /// </summary>
        public void SetRemoteSettingsValue(string InvokeFrom)
        {
            if (InvokeFrom.Equals(POPUP_REMOTESETTING))
            {
                var glowTimeSetting = GlobalState.RemoteSettings.Settings.FirstOrDefault(r => r.Name == "GlowTime");
                var tiltSensorSetting = GlobalState.RemoteSettings.Settings.FirstOrDefault(r => r.Name == "TiltSensor");

                if (glowTimeSetting != null && glowTimeSetting.Values != null && !string.IsNullOrEmpty(glowTimeSetting.Values.FirstOrDefault()))
                {
                    // The first value is parsed with Int32.Parse, so a non-numeric stored glow
                    // time throws.
                    RemoteGlowTime = Int32.Parse(glowTimeSetting.Values[0]);
                }

                if (tiltSensorSetting != null && tiltSensorSetting.Values != null && !string.IsNullOrEmpty(tiltSensorSetting.Values.FirstOrDefault()))
                {
                    RemoteTiltSensorEnabled = tiltSensorSetting.Values[0].Equals("true", StringComparison.OrdinalIgnoreCase);
                }
            }

            else
            {
                var remoteAssistantSetting = GlobalState.RemoteSettings.Settings.FirstOrDefault(r => r.Name == POPUP_REMOTEASSISTANT);

                if (remoteAssistantSetting != null && remoteAssistantSetting.Values != null && !string.IsNullOrEmpty(remoteAssistantSetting.Values.FirstOrDefault()))
                {
                    RemoteAssistantEnabled = remoteAssistantSetting.Values[0].Equals("true", StringComparison.OrdinalIgnoreCase);
                }
            }

        }

        /// <summary>
        /// Edits are written back into the shared GlobalState.RemoteSettings list in place, and the
        /// whole list is saved. InvokeFrom goes along as user state so the completion closes the
        /// matching popup.
        /// </summary>
        public void SaveRemoteSettings(string InvokeFrom)
        {
            UIStateHelper.ShowBusy();

            if (InvokeFrom.Equals(POPUP_REMOTESETTING))
            {
                var glowTimeSetting = GlobalState.RemoteSettings.Settings.FirstOrDefault(r => r.Name == "GlowTime");
                var tiltSensorSetting = GlobalState.RemoteSettings.Settings.FirstOrDefault(r => r.Name == "TiltSensor");

                if (glowTimeSetting != null && glowTimeSetting.Values != null && !string.IsNullOrEmpty(glowTimeSetting.Values.FirstOrDefault()))
                {
                    // A value is overwritten only when the setting already has a non-empty first
                    // value; a setting with no values is left out of the update.
                    glowTimeSetting.Values[0] = RemoteGlowTime.ToString();
                }
                if (tiltSensorSetting != null && tiltSensorSetting.Values != null && !string.IsNullOrEmpty(tiltSensorSetting.Values.FirstOrDefault()))
                {
                    // Booleans are stored lowercase, as "true" or "false", matching the
                    // case-insensitive comparison used when they are read back.
                    tiltSensorSetting.Values[0] = RemoteTiltSensorEnabled.GetValueOrDefault(false).ToString().ToLower();
                }
            } else if (InvokeFrom.Equals(POPUP_REMOTEASSISTANT))
            {
                var remoteAssistantSetting = GlobalState.RemoteSettings.Settings.FirstOrDefault(r => r.Name == POPUP_REMOTEASSISTANT);

                if (remoteAssistantSetting != null && remoteAssistantSetting.Values != null && !string.IsNullOrEmpty(remoteAssistantSetting.Values.FirstOrDefault()))
                {
                    remoteAssistantSetting.Values[0] = RemoteAssistantEnabled.GetValueOrDefault(false).ToString().ToLower();
                }
            }

            ClientSideLogger.Log(TargetOperation.SaveRemoteSettings,
                        UserEventType.Start, TargetType.Settings, SubType.Action,
                        new NameValuePair { Name = "comment", Value = "WiFiNetworksListViewModel: SaveRemoteSettings" });

            // Reads Account.Id and ActiveRemote.Id without null checks, so both must be set before
            // saving.
            this.UserAccountDirector.SaveRemoteSettingsAsync(
                GlobalState.Account.Id,
                GlobalState.ActiveRemote.Id,
                GlobalState.RemoteSettings.Settings,
                SaveRemoteSettingsCompleted, InvokeFrom);
        }

        /// <summary>
        /// A save error hides busy, logs the message and stack trace, then throws, so the popup
        /// stays open and no sync flag is set.
        /// </summary>
        private void SaveRemoteSettingsCompleted(Data.Access.ResponseData responseData)
        {
            if (responseData.Error != null)
            {
                UIStateHelper.HideBusy();
                ClientSideLogger.Log(TargetOperation.SaveRemoteSettings, UserEventType.Start, TargetType.Settings, SubType.Response,
                    new NameValuePair { Name = "comment", Value = "WiFiNetworksListViewModel: SaveRemoteSettings" },
                    new NameValuePair { Name = "Exception", Value = responseData.Error.Message },
                    new NameValuePair { Name = "Stack Trace", Value = responseData.Error.StackTrace });

                throw new ArgumentNullException("SettingsControlViewModel : SaveRemoteSettings operation failed !");
            }

            // A cancelled save is logged but does not stop the rest, so the popup still closes and
            // the account is still marked for sync.
            if (responseData.Cancelled)
            {
                ClientSideLogger.Log(TargetOperation.SaveRemoteSettings, UserEventType.Start, TargetType.Settings, SubType.Response,
                    new NameValuePair { Name = "comment", Value = "SettingsControlViewModel: SaveRemoteSettings operation is cancelled" });
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.SaveRemoteSettings, UserEventType.Start, TargetType.Settings, SubType.Response,
                     new NameValuePair { Name = "comment", Value = "SettingsControlViewModel: Saved WiFiConfiguration Status to RemoteSettings successfully !" });
            }


            // The user state echoes the popup name passed to SaveRemoteSettings, so only the popup
            // that started the save is closed.
            if (responseData.UserState != null && responseData.UserState.ToString().Equals(POPUP_REMOTEASSISTANT))
            {
                    RemoteAssistantPopup = false;
            }
            else if(responseData.UserState != null && responseData.UserState.ToString().Equals(POPUP_REMOTESETTING))
            {
                RemoteSettingsPopup = false;
            }
            // The saved settings reach the remote only through a later sync, so the account is
            // marked as needing one after every completed save.
            Account.SetAccountSyncRequired(true, true);

            UIStateHelper.HideBusy();
        }
        #endregion
    }
}
