#region Usings

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.Models.HBus;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Newtonsoft.Json.Linq;
using Icon = Calbelia.Harmony.Web.Data.Web.Icon;
using SupportedCapability = Calbelia.Harmony.Web.Data.Web.SupportedCapability;
using AutomationConfig = Calbelia.Harmony.Web.Data.Web.AutomationConfig;

#endregion Usings

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;

    /// <summary>
    /// Group Control View Model
    /// </summary>
    public class GroupsControlViewModel : ViewModel
    {
        public EventHandler ColumnVisibilityEvent;

    /// <summary>
    /// Gets or sets the remote communicator.
    /// </summary>
    /// <value>
    /// The remote communicator.
    /// </value>
    [Ninject.Core.Inject]
    public IRemoteCommunicator RemoteCommunicator { get; set; }   

        #region Fields

        /// <summary>
        /// The m_ h bus communicator
        /// </summary>
        HBusCommunicator m_HBusCommunicator;

        /// <summary>
        /// The M_ selected group
        /// </summary>
        private Device m_SelectedGroup;

        /// <summary>
        /// The m_ system group names
        /// </summary>
        private string[] m_SystemGroupNames = new string[] {  "LIGHTS",
                                                            "PLUGS",
                                                            "BLINDS",
                                                            "THERMOSTATS",
                                                            "LOCKS"
                                                           };

        /// <summary>
        /// The m_ Tab selected tab index
        /// </summary>
        private int m_TabSelectedTabIndex;

        /// <summary>
        /// The m_ add edit view popup visible
        /// </summary>
        private bool m_AddEditViewPopupVisible;

        /// <summary>
        /// The m_ m_ is add group
        /// </summary>
        private bool m_IsAddGroup;

        /// <summary>
        /// The m_ m_ is view group
        /// </summary>
        private bool m_IsViewGroup;

        /// <summary>
        /// The m_ show delete popup
        /// </summary>
        private bool m_ShowDeletePopup;

        /// <summary>
        /// The m_ devices in group
        /// </summary>
        private ObservableCollection<Device> m_DevicesInGroup;

        /// <summary>
        /// The m_ light groups
        /// </summary>
        private ObservableCollection<Device> m_LightGroups = new ObservableCollection<Device>();

        /// <summary>
        /// The m_ plug groups
        /// </summary>
        private ObservableCollection<Device> m_PlugGroups = new ObservableCollection<Device>();

        /// <summary>
        /// The m_ blind groups
        /// </summary>
        private ObservableCollection<Device> m_BlindGroups = new ObservableCollection<Device>();

        /// <summary>
        /// The m_ group name
        /// </summary>
        private string m_GroupName;

        /// <summary>
        /// The m_ group name error message text
        /// </summary>
        private string m_GroupNameErrorMessageText;

        /// <summary>
        /// The m_ delete group in progress
        /// </summary>
        private bool m_DeleteGroupInProgress;

        /// <summary>
        /// The m_ edit save in progress
        /// </summary>
        public bool m_EditSaveInProgress;


        /// <summary>
        /// Lock object
        /// </summary>
        private object lockObject = new object();


        #endregion Fields

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupsControlViewModel"/> class.
        /// </summary>
        public GroupsControlViewModel()
        {
            // This loads from global state only, so it does not depend on RemoteCommunicator,
            // which is injected after construction.
            RefreshGroups();
        }

        /// <summary>
        /// Refreshes the groups.
        /// </summary>
        public void RefreshGroups()
        {
            // Each setter raises its matching visibility flag, so tabs with no groups are hidden.
            LightGroups = GlobalState.GetGroups(Icon.Lamp);
            PlugGroups = GlobalState.GetGroups(Icon.Plug);
            BlindGroups = GlobalState.GetGroups(Icon.BLIND);
        }

        #endregion Constructors and Destructors

        #region Properties

        /// <summary>
        /// Gets the h bus communicator.
        /// </summary>
        /// <value>
        /// The h bus communicator.
        /// </value>
        public HBusCommunicator HBusCommunicator
        {
            // Created on first use from the injected communicator. The first access must come
            // after property injection, or it will capture a null communicator.
            get { return m_HBusCommunicator ?? (m_HBusCommunicator = new HBusCommunicator(RemoteCommunicator)); }
        }

        /// <summary>
        /// Gets or sets the light groups.
        /// </summary>
        /// <value>
        /// The light groups.
        /// </value>
        public ObservableCollection<Device> LightGroups
        {
            get { return m_LightGroups; }
            set
            {
                m_LightGroups = value;
                RaisePropertyChanged(() => LightsVisible);
                RaisePropertyChanged(() => LightGroups);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [lights visible].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [lights visible]; otherwise, <c>false</c>.
        /// </value>
        public bool LightsVisible
        {
            // False for both a null list and an empty list.
            get { return LightGroups != null && LightGroups.Count > 0; }
        }

        /// <summary>
        /// Gets a value indicating whether [plugs visible].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [plugs visible]; otherwise, <c>false</c>.
        /// </value>
        public bool PlugsVisible
        {
            get { return PlugGroups != null && PlugGroups.Count > 0; }
        }

        /// <summary>
        /// Gets a value indicating whether [blinds visible].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [blinds visible]; otherwise, <c>false</c>.
        /// </value>
        public bool BlindsVisible
        {
            get { return BlindGroups != null && BlindGroups.Count > 0; }
        }

        /// <summary>
        /// Gets a value indicating whether [lights group add enable].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [lights group add enable]; otherwise, <c>false</c>.
        /// </value>
        public bool LightsGroupAddEnable
        {
            get
            {
                // Adding needs at least two devices of the type, matching the two-device minimum
                // for Done.
                return (GlobalState.GetDevicesOfType(Icon.Lamp).Count > 1);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [plugs group add enable].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [plugs group add enable]; otherwise, <c>false</c>.
        /// </value>
        public bool PlugsGroupAddEnable
        {
            get
            {
                return (GlobalState.GetDevicesOfType(Icon.Plug).Count > 1);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [blinds group add enable].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [blinds group add enable]; otherwise, <c>false</c>.
        /// </value>
        public bool BlindsGroupAddEnable
        {
            get
            {
                return (GlobalState.GetDevicesOfType(Icon.BLIND).Count > 1);
            }
        }


        /// <summary>
        /// Gets a value indicating whether [show troubleshooting link].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show troubleshooting link]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowTroubleshootingLink
        {
            get
            {
                return GlobalState.OnlyTouchTypeRemoteAvailable && GlobalState.ActiveRemote.Mode == (int)Calbelia.Harmony.Web.Data.Web.RemoteInfoConstants.ActiveRemoteMode.Hub;
            }
        }


        /// <summary>
        /// Gets or sets the plug groups.
        /// </summary>
        /// <value>
        /// The plug groups.
        /// </value>
        public ObservableCollection<Device> PlugGroups
        {
            get { return m_PlugGroups; }
            set
            {
                m_PlugGroups = value;
                RaisePropertyChanged(() => PlugsVisible);
                RaisePropertyChanged(() => PlugGroups);
            }
        }

        /// <summary>
        /// Gets or sets the blind groups.
        /// </summary>
        /// <value>
        /// The blind groups.
        /// </value>
        public ObservableCollection<Device> BlindGroups
        {
            get { return m_BlindGroups; }
            set
            {
                m_BlindGroups = value;
                RaisePropertyChanged(() => BlindsVisible);
                RaisePropertyChanged(() => BlindGroups);
            }
        }

        /// <summary>
        /// Gets or sets the selected group.
        /// </summary>
        /// <value>
        /// The selected group.
        /// </value>
        public Device SelectedGroup
        {
            get { return m_SelectedGroup; }
            set
            {
                m_SelectedGroup = value;
                RaisePropertyChanged(() => DeleteGroupTitle);
                RaisePropertyChanged(() => SelectedGroup);
                RaisePropertyChanged(() => LinksVisible);
                RaisePropertyChanged(() => ViewGroupVisible);
                RaisePropertyChanged(() => ViewGroupText);
            }
        }

        /// <summary>
        /// Gets the view group text.
        /// </summary>
        /// <value>
        /// The view group text.
        /// </value>
        public string ViewGroupText
        {
            get
            {
                if (SelectedGroup == null)
                {
                    return "";
                }
                else
                {
                    return string.Format(GroupControl.ViewGroupText, SelectedGroup.Name);
                }
            }
        }

        /// <summary>
        /// Gets the lights tab icon path.
        /// </summary>
        /// <value>
        /// The lights tab icon path.
        /// </value>
        public string LightsTabIconPath
        {
            get
            {
                // Example: on tab 0 this gives the asset path followed by
                // "icon_Lights_selected.png". On other tabs it gives "icon_Lights.png".
                var icon = GlobalState.GetValue<string>("/martiniWeb/ImageAssetPath") + "icon_Lights";
                if (TabSelectedTabIndex == 0)
                {
                    icon += "_selected.png";
                }
                else
                {
                    icon += ".png";
                }
                return icon;
            }
        }

        /// <summary>
        /// Gets the plugs tab icon path.
        /// </summary>
        /// <value>
        /// The plugs tab icon path.
        /// </value>
        public string PlugsTabIconPath
        {
            get
            {
                var icon = GlobalState.GetValue<string>("/martiniWeb/ImageAssetPath") + "icon_Plugs";
                if (TabSelectedTabIndex == 1)
                {
                    icon += "_selected.png";
                }
                else
                {
                    icon += ".png";
                }
                return icon;
            }
        }

        /// <summary>
        /// Gets the blinds tab icon path.
        /// </summary>
        /// <value>
        /// The blinds tab icon path.
        /// </value>
        public string BlindsTabIconPath
        {
            get
            {
                var icon = GlobalState.GetValue<string>("/martiniWeb/ImageAssetPath") + "icon_Blinds";
                if (TabSelectedTabIndex == 2)
                {
                    icon += "_selected.png";
                }
                else
                {
                    icon += ".png";
                }
                return icon;
            }
        }

        /// <summary>
        /// Gets or sets the index of the tab selected tab.
        /// </summary>
        /// <value>
        /// The index of the tab selected tab.
        /// </value>
        public int TabSelectedTabIndex
        {
            get { return m_TabSelectedTabIndex; }
            set
            {
                m_TabSelectedTabIndex = value;
                // A tab switch clears the selection, which hides the group links and resets the
                // delete and view texts.
                SelectedGroup = null;
                RaisePropertyChanged(() => TabSelectedTabIndex);
                RaisePropertyChanged(() => LightsTabIconPath);
                RaisePropertyChanged(() => PlugsTabIconPath);
                RaisePropertyChanged(() => BlindsTabIconPath);
                RaisePropertyChanged(() => ViewGroupDescription);
            }
        }

        /// <summary>
        /// Gets the tab control margin.
        /// </summary>
        /// <value>
        /// The tab control margin.
        /// </value>
        public string TabControlMargin
        {
            // Guided mode uses the wider value, "858"; otherwise "750".
            get { return GlobalState.GetValue<bool>("/martiniWeb/isGuided") ? "858" : "750"; }
        }

        /// <summary>
        /// Gets a value indicating whether [view group visible].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [view group visible]; otherwise, <c>false</c>.
        /// </value>
        public bool ViewGroupVisible
        {
            get
            {
                // True when nothing is selected or the selected group is auto.
                return (SelectedGroup == null || SelectedGroup.IsAuto);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [links visible].
        /// </summary>
        /// <value>
        /// <c>true</c> if [links visible]; otherwise, <c>false</c>.
        /// </value>
        public bool LinksVisible
        {
            // The group links appear only while a group is selected.
            get { return (SelectedGroup != null); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [add edit view popup visible].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [add edit view popup visible]; otherwise, <c>false</c>.
        /// </value>
        public bool AddEditViewPopupVisible
        {
            get { return m_AddEditViewPopupVisible; }
            set
            {
                m_AddEditViewPopupVisible = value;


                // Opening the popup fills the device list by mode. View shows only the group's
                // members. Add and edit list every device of the current tab's type, and edit also
                // pre-selects the current members and copies the name.
                if (value)
                {
                    //show popup
                    if (IsViewGroup)
                    {
                        DevicesInGroup = GlobalState.GetDevicesOfGroup(SelectedGroup);
                    }
                    else
                    {
                        // Tab index 0 maps to lights and 1 to plugs; any other index maps to
                        // blinds.
                        DevicesInGroup = GlobalState.GetDevicesOfType(TabSelectedTabIndex == 0 ? Icon.Lamp : TabSelectedTabIndex == 1
                            ? Icon.Plug
                            : Icon.BLIND);

                        if (!IsAddGroup)
                        {
                            GroupName = SelectedGroup.Name;
                            foreach (Device device in GlobalState.GetDevicesOfGroup(SelectedGroup))
                            {
                                // Members are matched to the listed devices by Udn. Members not of
                                // this tab's type are skipped.
                                Device d = DevicesInGroup.FirstOrDefault(dev => dev.Udn == device.Udn);
                                if (d != null)
                                {
                                    d.IsSelected = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    //Collapse popup
                    RefreshGroups();
                }
                RaisePropertyChanged(() => AddEditViewPopupVisible);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [is add group].
        /// </summary>
        /// <value>
        /// <c>true</c> if [is add group]; otherwise, <c>false</c>.
        /// </value>
        public bool IsAddGroup
        {
            get { return m_IsAddGroup; }
            set
            {
                m_IsAddGroup = value;
                RaisePropertyChanged(() => IsAddGroup);
                RaisePropertyChanged(() => IsViewGroup);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [is view group].
        /// </summary>
        /// <value>
        /// <c>true</c> if [is view group]; otherwise, <c>false</c>.
        /// </value>
        public bool IsViewGroup
        {
            get { return m_IsViewGroup; }
            set
            {
                m_IsViewGroup = value;
                if (ColumnVisibilityEvent != null)
                {
                    // The sender is the boxed bool !value, meaning the select column is shown only
                    // outside view mode.
                    ColumnVisibilityEvent(!value, new EventArgs());
                }
                RaisePropertyChanged(() => IsViewGroup);
                RaisePropertyChanged(() => IsSelectColumnWidth);
            }
        }

        /// <summary>
        /// Gets the width of the is select column.
        /// </summary>
        /// <value>
        /// The width of the is select column.
        /// </value>
        public string IsSelectColumnWidth
        {
            get
            {
                if (IsViewGroup)
                {
                    // Width "0" hides the select column in view mode. "60" shows it for add and
                    // edit.
                    return "0";
                }
                else
                {
                    return "60";
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [is edit group].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is edit group]; otherwise, <c>false</c>.
        /// </value>
        public bool IsEditGroup
        {
            // Edit mode is derived: it is neither add nor view.
            get { return (!m_IsAddGroup && !m_IsViewGroup); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show delete popup].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show delete popup]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowDeletePopup
        {
            get { return m_ShowDeletePopup; }
            set
            {
                m_ShowDeletePopup = value;
                RaisePropertyChanged(() => DeleteGroupInfo);
                RaisePropertyChanged(() => ShowDeletePopup);
            }
        }

        /// <summary>
        /// Gets or sets the devices in group.
        /// </summary>
        /// <value>
        /// The devices in group.
        /// </value>
        public ObservableCollection<Device> DevicesInGroup
        {
            get { return m_DevicesInGroup; }
            set
            {
                m_DevicesInGroup = value;
                RaisePropertyChanged(() => DevicesInGroup);
            }
        }

        /// <summary>
        /// Gets or sets the name of the group.
        /// </summary>
        /// <value>
        /// The name of the group.
        /// </value>
        public string GroupName
        {
            get { return m_GroupName; }
            set
            {
                m_GroupName = value;
                // Any name change clears a shown name error and re-evaluates Done.
                if (!string.IsNullOrEmpty(GroupNameErrorMessageText))
                {
                    GroupNameErrorMessageText = null;
                }
                RefreshDoneButton();
                RaisePropertyChanged(() => GroupName);
            }
        }

        /// <summary>
        /// Gets the devices column header.
        /// </summary>
        /// <value>
        /// The devices column header.
        /// </value>
        public string DevicesColumnHeader
        {
            get
            {
                return TabSelectedTabIndex == 0 ? GroupControl.LightsText :
                    TabSelectedTabIndex == 1 ? GroupControl.PlugsText : GroupControl.BlindsText;
            }
        }

        /// <summary>
        /// Gets the type of the group.
        /// </summary>
        /// <value>
        /// The type of the group.
        /// </value>
        public string GroupTypeText
        {
            get
            {
                return TabSelectedTabIndex == 0 ? GroupControl.LightText : TabSelectedTabIndex == 1
                    ? GroupControl.PlugText
                    : GroupControl.BlindText;
            }
        }

        /// <summary>
        /// Gets the devices title.
        /// </summary>
        /// <value>
        /// The devices title.
        /// </value>
        public string DevicesTitle
        {
            get
            {
                // The add title is formatted twice: first with the singular type text, then, like
                // the view and edit titles, with the plural column header.
                return string.Format((IsAddGroup
                                          ? string.Format(GroupControl.AddGroupTitle, GroupTypeText)
                                          : IsViewGroup ? GroupControl.ViewGroupTitle : GroupControl.EditGroupTitle), DevicesColumnHeader);
            }
        }

        /// <summary>
        /// Gets the delete group title.
        /// </summary>
        /// <value>
        /// The delete group title.
        /// </value>
        public string DeleteGroupTitle
        {
            get
            {
                // An empty name is used while no group is selected.
                return string.Format(GroupControl.DeleteGroupTitle, SelectedGroup != null ? SelectedGroup.Name : string.Empty);
            }
        }

        /// <summary>
        /// Gets the delete group info.
        /// </summary>
        /// <value>
        /// The delete group info.
        /// </value>
        public string DeleteGroupInfo
        {
            get
            {
                return string.Format(GroupControl.DeleteGroupInfo, SelectedGroup != null ? SelectedGroup.Name : string.Empty);
            }
        }

        /// <summary>
        /// Gets the add group header.
        /// </summary>
        /// <value>
        /// The add group header.
        /// </value>
        public string AddEditViewGroupHeader
        {
            get
            {
                // Add shows a fixed header and view shows the tab description; edit shows nothing.
                return IsAddGroup ? GroupControl.AddGroupHeader : IsViewGroup ? ViewGroupDescription : string.Empty;
            }
        }

        /// <summary>
        /// Gets the view group description.
        /// </summary>
        /// <value>
        /// The view group description.
        /// </value>
        public string ViewGroupDescription
        {
            get { return string.Format(GroupControl.ViewGroupDescription, DevicesColumnHeader); }
        }
        /// <summary>
        /// Gets a value indicating whether this instance is info panel visible.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is info panel visible; otherwise, <c>false</c>.
        /// </value>
        public bool IsInfoPanelVisible
        {
            // The info panel is hidden in guided mode.
            get { return !GlobalState.GetValue<bool>("/martiniWeb/isGuided"); }
        }

        /// <summary>
        /// Gets a value indicating whether [is enable done].
        /// </summary>
        /// <value>
        /// <c>true</c> if [is enable done]; otherwise, <c>false</c>.
        /// </value>
        public bool IsEnableDone
        {
            get
            {
                // Done needs at least two selected devices and a non-blank name. For example, one
                // selected device with the name "Den" stays disabled. DevicesInGroup must be
                // non-null when this is read.
                return (DevicesInGroup.Count(device => device != null && device.IsSelected) > 1 &&
                        !string.IsNullOrWhiteSpace(GroupName));
            }
        }

        /// <summary>
        /// Gets or sets the group name error message text.
        /// </summary>
        /// <value>
        /// The group name error message text.
        /// </value>
        public string GroupNameErrorMessageText
        {
            get { return m_GroupNameErrorMessageText; }
            set
            {
                m_GroupNameErrorMessageText = value;
                RaisePropertyChanged(() => GroupNameErrorMessageText);
            }
        }

        #endregion Properties

        /// <summary>
        /// Activateds this instance.
        /// </summary>
        protected override void Activated()
        {
            base.Activated();
            // This clears both in-progress flags so a view shown again after an unfinished request
            // still accepts clicks.
            m_EditSaveInProgress = false;
            m_DeleteGroupInProgress = false;
        }

        #region Methods

        /// <summary>
        /// Handles the view group.
        /// </summary>
        public void HandleViewGroup()
        {
            // The mode flags are set before the popup opens because the AddEditViewPopupVisible
            // setter reads IsViewGroup and IsAddGroup to decide what to load.
            IsViewGroup = true;
            IsAddGroup = false;
            InitiateDevicePopup();
            AddEditViewPopupVisible = true;
        }

        /// <summary>
        /// Initiates the device popup.
        /// </summary>
        public void InitiateDevicePopup()
        {
            GroupNameErrorMessageText = null;
            // The header and title texts depend on the mode flags, but the flag setters do not
            // raise them, so they are raised here.
            RaisePropertyChanged(() => DevicesColumnHeader);
            RaisePropertyChanged(() => DevicesTitle);
            RaisePropertyChanged(() => AddEditViewGroupHeader);
            RaisePropertyChanged(() => DevicesInGroup);
            RaisePropertyChanged(() => IsViewGroup);
            RaisePropertyChanged(() => IsAddGroup);
            RaisePropertyChanged(() => IsEditGroup);
        }

        /// <summary>
        /// Handles the edit group.
        /// </summary>
        public void HandleEditGroup()
        {
            // Both flags are false, which makes IsEditGroup true. The setter then pre-selects the
            // selected group's devices.
            IsViewGroup = false;
            IsAddGroup = false;
            InitiateDevicePopup();
            AddEditViewPopupVisible = true;
        }

        /// <summary>
        /// Handles the add group.
        /// </summary>
        public void HandleAddGroup()
        {
            IsViewGroup = false;
            IsAddGroup = true;
            // The name is cleared only for add. In edit mode, the popup setter fills it from the
            // selected group.
            GroupName = string.Empty;
            InitiateDevicePopup();
            AddEditViewPopupVisible = true;
        }

        /// <summary>
        /// Handles the delete group.
        /// </summary>
        public void HandleDeleteGroup()
        {
            // Both flags are cleared so the completion handler takes the existing-group path with
            // SelectedGroup's Udn. ShowDeletePopup then marks the request as a delete.
            IsAddGroup = false;
            IsViewGroup = false;
            ShowDeletePopup = true;
        }

        /// <summary>
        /// Handles the delete group yes click.
        /// </summary>
        public void HandleDeleteGroupYesClick()
        {
            // The lock and flag drop repeated clicks while a delete request is outstanding. The
            // flag is cleared by the get-completed handler or on the early return below.
            lock (lockObject)
            {
                if (m_DeleteGroupInProgress)
                {
                    return;
                }

                m_DeleteGroupInProgress = true;

                // Same as for Done: with no active unit, the user goes to the connect page and the
                // guard is cleared so delete can be tried again.
                if (RemoteCommunicator == null || RemoteCommunicator.ActiveUnit == null)
                {
                    UIStateHelper.ShowBusy();
                    NavigateToConnectRemoteAndHubInfoView();
                    m_DeleteGroupInProgress = false;
                    return;
                }

                UIStateHelper.ShowBusy();
                HBusCommunicator.OnProxyResourceGetCompleted += HBusCommunicator_OnProxyResourceGetCompleted;
                // Hot mode is set only when the product lacks RF connectivity. It is set before
                // every HBus call.
                HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.RFConnectivity);
                HBusCommunicator.GetAutomationConfig();
            }
        }

        /// <summary>
        /// Handles the delete group no click.
        /// </summary>
        public void HandleDeleteGroupNoClick()
        {
            ShowDeletePopup = false;
        }

        /// <summary>
        /// Handles the add edit done click.
        /// </summary>
        public void HandleAddEditDoneClick()
        {
            // The lock and flag drop a second Done click while validation runs. Each early return
            // clears the flag again.
            lock (lockObject)
            {
                if (m_EditSaveInProgress)
                {
                    return;
                }

                m_EditSaveInProgress = true;

                // Reserved names are matched after upper-casing and trimming. For example, "
                // lights " becomes "LIGHTS" and is rejected. GroupName must not be null here.
                if (m_SystemGroupNames.Contains(GroupName.ToUpper().Trim()))
                {
                    GroupNameErrorMessageText = string.Format(GroupControl.SystemGroupMessageText,
                                                              GroupName.ToUpper().Trim());

                    m_EditSaveInProgress = false;
                    return;
                }

                // The duplicate-name lookup is skipped only when an edit keeps the selected
                // group's name unchanged. Add mode always checks.
                if (((IsEditGroup && GroupName != SelectedGroup.Name) || !IsEditGroup) &&
                    GlobalState.IsGroupNameExists(GroupName.Trim()))
                {
                    GroupNameErrorMessageText = GroupControl.SameGroupErrorText;
                    m_EditSaveInProgress = false;
                    return;
                }

                // With no active unit, the user is sent to the connect page. The guard is cleared
                // so a later click can retry.
                if (RemoteCommunicator == null || RemoteCommunicator.ActiveUnit == null)
                {
                    UIStateHelper.ShowBusy();
                    NavigateToConnectRemoteAndHubInfoView();
                    m_EditSaveInProgress = false;
                    return;
                }

                UIStateHelper.ShowBusy();
                HBusCommunicator.OnProxyResourceGetCompleted += HBusCommunicator_OnProxyResourceGetCompleted;
                HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.RFConnectivity);
                HBusCommunicator.GetAutomationConfig();
                m_EditSaveInProgress = false;
            }
        }
        /// <summary>
        /// Handles the cancel add edit view click.
        /// </summary>
        public void HandleCancelAddEditViewClick()
        {
            AddEditViewPopupVisible = false;
        }

        /// <summary>
        /// Handles the OnProxyResourceGetCompleted event of the HBusCommunicator control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="JsonPostResponseEventArgs&lt;AutomationConfig&gt;"/> instance containing the event data.</param>
        private void HBusCommunicator_OnProxyResourceGetCompleted(object sender,
                                                                  JsonPostResponseEventArgs<AutomationConfig> e)
        {
            // The delete guard is cleared as soon as the get returns, whether or not it succeeded.
            m_DeleteGroupInProgress = false;
            // This detaches first so the handler runs once per request. Each delete or Done click
            // attaches it again before calling GetAutomationConfig.
            HBusCommunicator.OnProxyResourceGetCompleted -= HBusCommunicator_OnProxyResourceGetCompleted;
            // The rest touches bound properties, so it is marshalled onto the UI thread.
            SmartDispatcher.BeginInvoke(() =>
            {
                if (e == null || e.ErrorCode != 200 || e.Data == null)
                {
                    UIStateHelper.HideBusy();
                    ClientSideLogger.Log(TargetOperation.CreateOrGetPairingForControllerConnecting,
                                        UserEventType.Exception, TargetType.RemoteConfigurations,
                                        SubType.ProxyResourceGetCompleted,
                                        new NameValuePair()
                                        {
                                            Name = "comment",
                                            Value = "GroupsControlViewModel: HBusCommunicator_OnProxyResourceGetCompleted Failed"
                                        },
                                        new NameValuePair()
                                        {
                                            Name = "exception",Value= e != null ? (e.ErrorCode.ToString() + " " + (e.ErrorDescription ?? string.Empty)) : string.Empty
                                        }
                        );
                    UIStateHelper.HideBusy();
                    // 503 sends the user to the connect page. Any other failure closes both popups
                    // without changing anything.
                    if (e != null && e.ErrorCode == HBusErrorCodes.HBUS_TIMEOUT)
                    {
                        NavigateToConnectRemoteAndHubInfoView();
                    }
                    else
                    {
                        ShowDeletePopup = false;
                        AddEditViewPopupVisible = false;
                    }
                    return;
                }

                ClientSideLogger.Log(TargetOperation.CreateOrGetPairingForControllerConnecting,
                        UserEventType.Exception, TargetType.RemoteConfigurations,
                        SubType.ProxyResourceGetCompleted,
                        new NameValuePair()
                        {
                            Name = "comment",
                            Value = "GroupsControlViewModel: HBusCommunicator_OnProxyResourceGetCompleted"
                        }
                    );
                if (e.Data != null)
                {
                    // The edit is applied to the raw automation-config JSON kept in global state,
                    // not to e.Data, which only gates success. The stored text must hold a "data"
                    // object carrying "resource", "uri", "hetag" and "etag".
                    var automationConfigData =
                        JObject.Parse(GlobalState.GetValue<string>("/martiniWeb/automationConfigResponseHbus"))["data"];
                    JObject resource = (JObject)automationConfigData["resource"];

                    var groupsObject = (JObject)resource["groups"];

                    try
                    {
                        // Add mode has no key yet. Edit and delete use the selected group's Udn as
                        // its key in the "groups" object, so SelectedGroup must be set here
                        // outside add mode.
                        var groupId = IsAddGroup ? null : SelectedGroup.Udn;

                        // If the selected Udn is not a key in "groups", nothing is changed, but
                        // the put below is still sent.
                        if (groupId != null && groupsObject != null && groupsObject.HasValues)
                        {
                            //Check if the case is to modify an existing group.
                            var group = (JObject)groupsObject[groupId];
                            if (group != null && group.HasValues)
                            {
                                // Delete and add/edit share this handler. ShowDeletePopup decides
                                // which one runs: while the delete popup is open the group is
                                // removed; otherwise its members and name are rewritten.
                                if (ShowDeletePopup)
                                {
                                    try
                                    {
                                        //Remove the existing group because user clicked delete.
                                        groupsObject.Remove(SelectedGroup.Udn);
                                    }
                                    catch (Exception)
                                    {
                                        // ignored
                                    }
                                }
                                else
                                {
                                    // Members are synced in two passes. First, unselected devices
                                    // are removed from deviceIds. Then selected devices not
                                    // already listed are appended, so no Udn is added twice.
                                    // Example: the config lists A, B; the user now selects B, C;
                                    // the result is B, C.
                                    var deviceIdsArray = (JArray)group["deviceIds"];
                                    if (deviceIdsArray != null)
                                    {
                                        //Remove devices from group to be updated
                                        foreach (
                                            var lstDevice in DevicesInGroup.Where(lstDevice => lstDevice != null && !lstDevice.IsSelected))
                                        {
                                            var dev =
                                                deviceIdsArray.FirstOrDefault(grpDev => grpDev != null && grpDev.ToString() == lstDevice.Udn);
                                            if (dev != null)
                                            {
                                                deviceIdsArray.Remove(dev);
                                            }
                                        }

                                        //Add devices, if any.
                                        foreach (var dev in DevicesInGroup)
                                        {
                                            // Only selected devices are added, and never one
                                            // already listed by Udn.
                                            if (dev.IsSelected &&
                                                !deviceIdsArray.Any(configDevice => configDevice != null && configDevice.ToString() == dev.Udn))
                                            {
                                                deviceIdsArray.Add(dev.Udn);
                                            }
                                        }
                                    }

                                    try
                                    {
                                        group["name"] = GroupName;
                                    }
                                    catch
                                    {
                                        // ignored
                                    }
                                }
                            }
                        }
                        else if (IsAddGroup)
                        {
                            // Only add mode creates the "groups" container. This happens when the
                            // stored resource has none.
                            if(groupsObject == null )
                            {
                                try
                                {
                                    resource.Add("groups", new JObject());
                                }
                                catch{ }
                                groupsObject = (JObject)resource["groups"];
                            }
                            //Check if group with the same name exists.
                            bool found = false;
                            // This check compares the stored "name" exactly, with no trim or case
                            // folding. If a match is found, no group is added, but the config is
                            // still put unchanged.
                            foreach (var item in groupsObject)
                            {
                                try
                                {
                                    var grp = (JObject)item.Value;

                                    if (grp.Value<string>("name") == GroupName)
                                    {
                                        found = true;
                                    }
                                }
                                catch
                                {
                                    // ignored
                                }
                            }

                            if (!found)
                            {
                                //Create a new group.
                                var group = new JObject();
                                group.Add("type", "custom");
                                // Tab index 0 maps to "lamp" and 1 to "plug"; any other index maps
                                // to "covering".
                                group.Add("groupType", TabSelectedTabIndex == 0 ? "lamp" : TabSelectedTabIndex == 1 ? "plug" : "covering");
                                group.Add("name", GroupName);
                                group.Add("auto", false);
                                var deviceIdsArray = new JArray();
                                // Only devices ticked in the popup become members of the new
                                // group.
                                foreach (var dev in DevicesInGroup)
                                {
                                    if (dev.IsSelected)
                                    {
                                        deviceIdsArray.Add(dev.Udn);
                                    }
                                }
                                group.Add("deviceIds", deviceIdsArray);
                                // Each new group gets a fresh GUID string as its key. It is a
                                // custom, non-auto group.
                                groupsObject.Add(Guid.NewGuid().ToString(), group);

                            }
                        }
                        else
                        {
                            // This branch is reached when not adding and either there is no
                            // selected Udn or the config has no groups. The popups close and no
                            // put is sent.
                            UIStateHelper.HideBusy();
                            AddEditViewPopupVisible = false;//Close popup in error scenario
                            ShowDeletePopup = false;
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Parse errors are logged only. Execution continues to the put.
                        ClientSideLogger.Log(TargetOperation.CreateOrGetPairingForControllerConnecting,
                                             UserEventType.Exception, TargetType.RemoteConfigurations,
                                             SubType.ProxyResourceGetCompleted,
                                             new NameValuePair()
                                             {
                                                 Name = "Error",
                                                 Value =
                                                     string.Format("Error Parsing Automation Config: {0}",
                                                                   ex.Message ?? string.Empty)
                                             }
                            );
                        // ignored
                    }
                    // The whole modified resource is sent back with the uri, hetag and etag read
                    // from the same stored response. A parse error caught above still reaches this
                    // put, with whatever edits were made before the throw.
                    var putRequestObject = new ProxyPutRequest()
                        {
                            Resource = resource,
                            Uri = (string)automationConfigData["uri"],
                            HEtag = (string)automationConfigData["hetag"],
                            ETag = (string)automationConfigData["etag"]
                        };

                    HBusCommunicator.OnProxyResourcePutCompleted += HBusCommunicator_OnProxyResourcePutCompleted;
                    HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.RFConnectivity);
                    HBusCommunicator.PutAutomationConfig(putRequestObject);
                }
            });
        }

        /// <summary>
        /// HBus Communicator view group put completed event handler, to proceed after successful put.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HBusCommunicator_OnProxyResourcePutCompleted(object sender,
                                                                  JsonPostResponseEventArgs<JObject> e)
        {
            // Detached first so a later put does not fire this handler twice.
            HBusCommunicator.OnProxyResourcePutCompleted -= HBusCommunicator_OnProxyResourcePutCompleted;
            SmartDispatcher.BeginInvoke(() =>
            {
                if (e != null && e.ErrorCode == 200 && e.Data != null)
                {
                    ClientSideLogger.Log(TargetOperation.CreateOrGetPairingForControllerConnecting,
                                        UserEventType.Exception, TargetType.RemoteConfigurations,
                                        SubType.ProxyResourceGetCompleted,
                                        new NameValuePair()
                                        {
                                            Name = "comment",
                                            Value =
                                                "GroupsControlViewModel: Automation config updated successfully into Hub."
                                        }
                        );

                    // This checks the "code" field inside the response body, not the HTTP status.
                    // Only 204 flags the account for sync and triggers a re-read; any other code
                    // just closes the popups.
                    if (e.Data.Value<int>("code") == 204)
                    {
                        Calbelia.Harmony.Web.Data.Web.Account.SetAccountSyncRequired(true);
                        // The re-read after a put goes to a separate handler, which updates the
                        // stored config instead of editing it.
                        HBusCommunicator.OnProxyResourceGetCompleted +=
                                HBusCommunicator_OnProxyResourceGetAfterPutCompleted;
                        HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.RFConnectivity);
                        HBusCommunicator.GetAutomationConfig();
                    }
                    else
                    {
                        AddEditViewPopupVisible = false;
                        //Collapse pop up
                        ShowDeletePopup = false;
                        Calbelia.Harmony.Web.Library.WFM.Silverlight.Data.UIStateHelper.HideBusy();
                    }
                }
                else
                {
                    AddEditViewPopupVisible = false;
                    ShowDeletePopup = false;
                    ClientSideLogger.Log(TargetOperation.CreateOrGetPairingForControllerConnecting,
                                        UserEventType.Exception, TargetType.RemoteConfigurations,
                                        SubType.ProxyResourceGetCompleted,
                                        new NameValuePair()
                                        {
                                            Name = "comment",
                                            Value =
                                                "GroupsControlViewModel: Issues in automation config update into hub."
                                        },
                                        new NameValuePair()
                                        {
                                            Name = "exception",
                                            Value = e != null ? (e.ErrorCode.ToString()+ " " + (e.ErrorDescription ?? string.Empty)) : string.Empty

                                        }
                        );
                    Calbelia.Harmony.Web.Library.WFM.Silverlight.Data.UIStateHelper.HideBusy();

                }
            });
        }

        /// <summary>
        /// Handles the OnProxyResourceGetAfterPutCompleted event of the HBusCommunicator control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="JsonPostResponseEventArgs&lt;AutomationConfig&gt;"/> instance containing the event data.</param>
        private void HBusCommunicator_OnProxyResourceGetAfterPutCompleted(object sender,
                                                                          JsonPostResponseEventArgs<AutomationConfig>
                                                                              e)
        {
            // Detached first so a later get is not routed here.
            HBusCommunicator.OnProxyResourceGetCompleted -= HBusCommunicator_OnProxyResourceGetAfterPutCompleted;
            SmartDispatcher.BeginInvoke(() =>
            {
                if (e != null && e.ErrorCode == 200 && e.Data != null)
                {
                    ClientSideLogger.Log(TargetOperation.CreateOrGetPairingForControllerConnecting,
                                        UserEventType.Exception, TargetType.RemoteConfigurations,
                                        SubType.ProxyResourceGetCompleted,
                                        new NameValuePair()
                                        {
                                            Name = "comment",
                                            Value =
                                                "GroupsControlViewModel: HBusCommunicator_OnProxyResourceGetAfterPutCompleted"
                                        }
                        );
                    // This keeps global state in line with the hub, so group lists rebuilt from it
                    // show the change.
                    GlobalState.UpdateCurrentAutomationConfig(e.Data);
                    //We don't care for error handling here, as the group is already updated in hub.
                    //just close the popup.
                    UIStateHelper.HideBusy();
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.CreateOrGetPairingForControllerConnecting,
                                        UserEventType.Exception, TargetType.RemoteConfigurations,
                                        SubType.ProxyResourceGetCompleted,
                                        new NameValuePair()
                                        {
                                            Name = "comment",
                                            Value =
                                                "GroupsControlViewModel: HBusCommunicator_OnProxyResourceGetAfterPutCompleted"
                                        },
                                        new NameValuePair()
                                        {
                                            Name = "exception",
                                            Value = e != null ? (e.ErrorCode.ToString() + " " + (e.ErrorDescription ?? string.Empty)) : string.Empty

                                        }
                        );
                    UIStateHelper.HideBusy();
                }
                // These run after UpdateCurrentAutomationConfig, so the RefreshGroups call made
                // when the popup closes reads the config just fetched from the hub. Moving them
                // earlier would show the old group lists.
                AddEditViewPopupVisible = false;
                ShowDeletePopup = false;
            });
        }

        #region Navigation
        /// <summary>
        /// Navigates to connect remote and hub information view.
        /// </summary>
        private void NavigateToConnectRemoteAndHubInfoView()
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                ClientSideLogger.Log(TargetOperation.NavigateToConnectRemoteAndHubInfoView, UserEventType.Exception, TargetType.ConnectRemoteAndHubView, SubType.CompletedOK
                                        , new NameValuePair()
                                        {
                                            Name = "comment",
                                            Value = "ZScanViewModel: NavigateToConnectRemoteAndHubInfoView()"
                                        }
                                        );
                RemoteCommunicator.CancelCurrentOperation();
                // This flag is set before navigating away.
                GlobalState.SetValue("martiniWeb/IsEditZigbeeZWaveDevice", true);
                UIStateHelper.HideBusy();
                // RF-capable products go to hub reset; all others go to the connect page.
                if (GlobalState.Product.HasCapability(SupportedCapability.RFConnectivity))
                {
                    Navigate("hubResetView");
                }
                else
                {
                    Navigate("connectRemoteAndHubInfoView");
                }
            });
        }
        #endregion
    
        /// <summary>
        /// Refreshes the done button.
        /// </summary>
        public void RefreshDoneButton()
        {
            // Done depends on both the name and the device selection, so callers raise this after
            // either changes.
            RaisePropertyChanged(() => IsEnableDone);
            RaisePropertyChanged(() => IsViewGroup);
        }
        #endregion Methods
    }
}
