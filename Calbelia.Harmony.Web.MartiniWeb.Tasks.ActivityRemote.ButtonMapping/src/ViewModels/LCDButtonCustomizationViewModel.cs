/*
 * View model for editing the list of soft buttons shown on a remote's LCD screen, for either one
 * device or one activity. StateListChanged reads the remote's display size and calls
 * IntializeSelectedItemAndMode. That method reads the selected device or activity from
 * GlobalState, requests language commands, and asks ButtonMappingStore for button maps; for an
 * IPTV activity this first goes through GetDeviceFavoriteChannel. The maps are passed to
 * UpdateButtonMappingCollection and UpdateLcdList, which fill LCDButtonMapList with the entries
 * whose menu name matches a "Device.{id}" or "Activity.{id}" key; LoadCommandsFromInteractionState
 * then inserts commands picked on the "addcommands" page. The CollectionChanged handler on
 * LCDButtonMapList mirrors adds and removes into m_CustomizedButtons, whose GetOriginalCollection
 * result is what HandleSaveClicked sends to the store.
 */
#pragma warning disable 1591

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
    using UserButtonMappingManager = Calbelia.Harmony.Web.Data.Web.UserButtonMappingManager;
    using Calbelia.Harmony.Web.Data.Access;
    using Calbelia.Harmony.Web.Data.Web;
    using Calbelia.Harmony.Web.Library.Common;
    using Calbelia.Harmony.Web.Library.Common.Controls.Converters;
    using Calbelia.Harmony.Web.Library.WFM.Core.State;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.Library.Models.Device;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Common;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;
    using Ninject.Core;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Linq;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Calbelia.Harmony.Web.Library.ButtonMappingUtils.Converters;

    /// <summary>
    /// Relies on the ViewModel base for RaisePropertyChanged, Navigate, State and the
    /// StateListChanged hook that starts loading.
    /// </summary>
    public class LCDButtonCustomizationViewModel : ViewModel
    {
        /// <summary>
        /// Set to true once UpdateButtonMappingCollection has run; after that
        /// GetDefaultButtonMappings skips the store request and only reapplies commands from
        /// interaction state.
        /// </summary>
        protected bool m_IsButtonCustomizationLoaded = false;
        /// <summary>
        /// Set by GetButtonMapsCompleted when any returned soft button has the menu name
        /// "FavoriteChannels"; it decides whether the extra favorite-channels row is placed at
        /// index 0 and removed again before saving.
        /// </summary>
        protected bool m_IsActivityFeaturesChannelChangingDevice = false;
        /// <summary>
        /// Set when removals leave the list empty, or leave only the favorite-channels row, so
        /// UpdateLCDButtonMapList resets the selection after the next inserts and then clears the
        /// flag.
        /// </summary>
        protected bool m_IsLCDButtonMapListTrashed = false;
        /// <summary>
        /// Set after GetButtonMapsCompleted succeeds, so later state changes for an IPTV activity
        /// go to GetDefaultButtonMappings instead of repeating the favorite-channel lookup.
        /// </summary>
        protected bool m_IsFavoriteChannelDetermined = false;
        /// <summary>
        /// Assigned only in SelectionChanged; DeviceName and IsHidCommand read it, so both reflect
        /// the row last selected through that method.
        /// </summary>
        private SoftRemoteButton m_SelectedItem;
        /// <summary>
        /// Device ids whose language commands are requested. It is cleared and refilled on each
        /// initialization, either with the one edited device or with the devices of the activity's
        /// roles, each added once.
        /// </summary>
        private ObservableCollection<DeviceId> m_selectedDevices = new ObservableCollection<DeviceId>();
        /// <summary>
        /// Chooses which id forms the menu key, which id a save is sent under, and whether the
        /// favorite-channels row can appear.
        /// </summary>
        protected ButtonCustomizationMode m_ButtonCustomizationMode = ButtonCustomizationMode.Device;
        /// <summary>
        /// -1 means no row is selected; every index check in this class treats negative values that
        /// way.
        /// </summary>
        private int m_SelectedIndex = -1;
        /// <summary>
        /// Index the view disables: 0 while the favorite-channels row occupies the top slot, -1
        /// otherwise.
        /// </summary>
        private int m_DisableItemAtIndex = -1;
        /// <summary>
        /// Id of the last button map walked in UpdateButtonMappingCollection.
        /// HandleRestoreDefaultAction restores only this map, and when it is null it navigates away
        /// without a request.
        /// </summary>
        private AbstractId m_abstractId;
        /// <summary>
        /// Index the view must not drag or drop; it follows the same 0 or -1 rule as
        /// DisableItemAtIndex.
        /// </summary>
        private int m_RestrictDragDropAtIndex = -1;
        /// <summary>
        /// Pack URI of the default screen image; IntializeSelectedItemAndMode swaps it for certain
        /// product identifiers.
        /// </summary>
        private string m_RemoteBackground = "/Web.Library.Common.Controls;component/UserControls/RemoteScreenPanel/Assets/molson_background_bw.png";
        private DeviceId activityChannelChangingDeviceId;
        private ObservableCollection<SoftRemoteButton> m_buttonMappings;
        /// <summary>
        /// Holds every button of the edited map, of any type and menu, not only the LCD rows.
        /// UpdateLcdList rebuilds it, and LCDButtonMapList_CollectionChanged keeps it in step with
        /// edits.
        /// </summary>
        protected StatefulObservableCollection<AbstractRemoteButton> m_CustomizedButtons;
        private ObservableCollection<AbstractRemoteButton> m_OriginalButtons;
        private List<AbstractRemoteButton> unSupportedNumericButtons;
        private string m_DeviceName;
        private string m_CommandName;
        private string m_DisplayLabel;
        private bool m_IsCommandNameEnabled;
        private bool m_IsActivityMode;
        private ObservableCollection<SoftRemoteButton> m_LCDButtonMapList;

        /// <summary>
        /// Keeps track of the device we are editing or the device the activity we are editing belongs to.
        /// </summary>
        protected Device DeviceInfo { get; set; }

        /// <summary>
        /// Keeps track of the activity being edited.
        /// </summary>
        protected Activity Activity { get; set; }

        /// <summary>
        /// MartiniWeb button mapping store.
        /// </summary>
        [Inject]
        public ButtonMappingStore ButtonMappingStore { get; set; }

        /// <summary>
        /// Injected through Ninject property injection; UpdateDeviceLanguageCommands uses it to
        /// fetch the commands of m_selectedDevices.
        /// </summary>
        [Inject]
        public IWebDeviceManager WebDeviceManager { get; set; }

        /// <summary>
        /// The getter works the name out from the mode and the selection each time and never reads
        /// m_DeviceName. Setting the property mainly raises the change notification, so bindings
        /// read the getter again.
        /// </summary>
        public string DeviceName
        {
            get 
            {
                // Device mode with at least one row shows the edited device's name.
                if (this.m_ButtonCustomizationMode.Equals(ButtonCustomizationMode.Device) && this.LCDButtonMapList.Count > 0)
                {
                    return this.DeviceInfo.Name;
                }
                else if (this.m_ButtonCustomizationMode.Equals(ButtonCustomizationMode.Activity) && this.LCDButtonMapList.Count > 0)
                {
                    // Activity mode shows the device targeted by the selected row's command;
                    // m_SelectedItem must already be set by SelectionChanged. A row without a
                    // ButtonCommandAction, such as the favorite-channels row, gives an empty name.
                    var buttonAction = this.m_SelectedItem.ButtonAction as ButtonCommandAction;

                    if (buttonAction != null)
                    {
                        return GlobalState.Devices.Where(device => device.Id.Equals(buttonAction.DeviceId)).FirstOrDefault().Name;
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
            set 
            {
                this.m_DeviceName = value;
                this.RaisePropertyChanged("DeviceName");
            }
        }

        /// <summary>
        /// Activity mode formats the activity name through the LCDButtonCustView resource; any
        /// other mode shows the device name.
        /// </summary>
        public string Header
        {
            get
            {
                if (this.m_ButtonCustomizationMode != ButtonCustomizationMode.Device)
                {
                    return Resources.LCDButtonCustView.ActivityFormat(this.Activity.Name);
                }

                return this.DeviceInfo.Name;
            }
        }

        public string CommandName
        {
            get 
            {
                return this.m_CommandName; 
            }
            set 
            {
                // CommandDescription and IsHidCommand are both computed from the command and the
                // selection, so they are notified together with CommandName.
                this.m_CommandName = value;
                this.RaisePropertyChanged("CommandName");
                this.RaisePropertyChanged("CommandDescription");
                this.RaisePropertyChanged("IsHidCommand");
            }
        }

        /// <summary>
        /// This should return true if selected button command type is hid command.
        /// </summary>
        public bool IsHidCommand
        {
            get
            {
                // True only when a row is selected, its action is a ButtonCommandAction, and
                // TransportTypeResolver maps that command name and device id to TransportType.Hid.
                return this.m_SelectedItem != null && this.m_SelectedItem.ButtonAction is ButtonCommandAction && (TransportTypeResolver.DetermineCommandTransportType(((ButtonCommandAction)this.m_SelectedItem.ButtonAction).CommandName,
                    ((ButtonCommandAction)this.m_SelectedItem.ButtonAction).DeviceId) == TransportType.Hid);
            }
        }

        public string CommandDescription
        {
            get
            {
                // The converter is called with only the value argument; a null, empty or
                // whitespace result gives "", and any other result V is shown as "(V)".
                var converter = new CommandDescriptionConverter();
                var fname = converter.Convert(this.CommandName, null, null, null) as string;

                return string.IsNullOrWhiteSpace(fname) ? "" /* empty string */ : "(" + fname + ")";
            }
        }

        public string DisplayLabel
        {
            get
            {
                return this.m_DisplayLabel;
            }

            set
            {
                // Writing the label only on a real change means SelectionChanged can set it
                // without rewriting the row. A change is pushed straight into the selected row's
                // TextOnRemote so the preview follows typing.
                if (this.m_DisplayLabel != value)
                {
                    this.m_DisplayLabel = value;
                    this.UpdateItemTextOnRemote(this.m_DisplayLabel);
                    this.RaisePropertyChanged("DisplayLabel");
                }
            }
        }

        public bool IsCommandNameEnabled
        {
            get
            {
                return this.m_IsCommandNameEnabled;
            }

            set
            {
                this.m_IsCommandNameEnabled = value;
                this.RaisePropertyChanged("IsCommandNameEnabled");
            }
        }

        /// <summary>
        /// Gets or sets whether the mode in which the UI is displayed. If true then the UI is in Activity LCD edit mode else false.
        /// </summary>
        public bool IsActivityMode
        {
            get
            {
                return this.m_IsActivityMode;
            }

            set
            {
                this.m_IsActivityMode = value;
                this.RaisePropertyChanged("IsActivityMode");
            }
        }

        /// <summary>
        /// Button commands customized by the user.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<SoftRemoteButton> LCDButtonMapList
        {
            // Created lazily on first read, with the collection-change handler attached, so edits
            // are mirrored even if the setter is never used.
            get
            {
                if (this.m_LCDButtonMapList == null)
                {
                    this.m_LCDButtonMapList = new System.Collections.ObjectModel.ObservableCollection<SoftRemoteButton>();
                    this.m_LCDButtonMapList.CollectionChanged += new NotifyCollectionChangedEventHandler(this.LCDButtonMapList_CollectionChanged);
                }

                return this.m_LCDButtonMapList;
            }

            set
            {
                // The handler is detached from the old list and attached to the new one, so only
                // the current list feeds m_CustomizedButtons. Removing with a new delegate works
                // because delegates compare by target and method.
                if (this.m_LCDButtonMapList != null)
                {
                    this.m_LCDButtonMapList.CollectionChanged -= new NotifyCollectionChangedEventHandler(this.LCDButtonMapList_CollectionChanged);
                }

                this.m_LCDButtonMapList = value;

                if (this.m_LCDButtonMapList != null)
                {
                    this.m_LCDButtonMapList.CollectionChanged += new NotifyCollectionChangedEventHandler(this.LCDButtonMapList_CollectionChanged);
                }

                this.RaisePropertyChanged("LCDButtonMapList");
            }
        }

        public int SelectedIndex
        {
            get
            {
                return this.m_SelectedIndex;
            }

            set
            {
                // UpdatePreviousSelection runs before the index changes, so it fixes the label of
                // the row being left while SelectedIndex still points at it.
                this.UpdatePreviousSelection();
                this.m_SelectedIndex = value;
                this.RaisePropertyChanged("SelectedIndex");
            }
        }

        public int DisableItemAtIndex
        {
            get
            {
                return this.m_DisableItemAtIndex;
            }

            set
            {
                this.m_DisableItemAtIndex = value;
                this.RaisePropertyChanged("DisableItemAtIndex");
            }
        }

        public int RestrictDragDropAtIndex
        {
            get
            {
                return this.m_RestrictDragDropAtIndex;
            }

            set
            {
                this.m_RestrictDragDropAtIndex = value;
                this.RaisePropertyChanged("RestrictDragDropAtIndex");
            }
        }

        public string RemoteBackground
        {
            get
            {
                return this.m_RemoteBackground;
            }

            set
            {
                this.m_RemoteBackground = value;
                this.RaisePropertyChanged("RemoteBackground");
            }
        }

        private int screenRows;
        /// <summary>
        /// Taken from the first display of the current remote in StateListChanged; a value of 3
        /// selects the taller favorite-channel list box.
        /// </summary>
        public int ScreenRows
        {
             get
             {
                 return this.screenRows;
             }
             set
             {
                 this.screenRows = value;
                 this.RaisePropertyChanged("ScreenRows");
             }
        }

        private int screenColumns;
        public int ScreenColumns
        {
            get
            {
                return this.screenColumns;
            }
            set
            {
                this.screenColumns = value;
                this.RaisePropertyChanged("ScreenColumns");
            }
        }
        
        private int favoriteChannelListBoxHeight;
        public int FavoriteChannelListBoxHeight
        {
            get
            {
                return this.favoriteChannelListBoxHeight;
            }
            set
            {
                this.favoriteChannelListBoxHeight = value;
                this.RaisePropertyChanged("FavoriteChannelListBoxHeight");
            }
        }

        /// <summary>
        /// Id lists passed to GetUserButtonMappings; IntializeSelectedItemAndMode adds the edited
        /// device or activity to one of them.
        /// </summary>
        private ObservableCollection<AbstractId> m_deviceIds = new ObservableCollection<AbstractId>();
        private ObservableCollection<AbstractId> m_activitiesIds = new ObservableCollection<AbstractId>();
                
        #region Constructor

        /// <summary>
        /// Only the mapping caches are created here; loading waits for StateListChanged.
        /// </summary>
        public LCDButtonCustomizationViewModel()
        {
            this.m_buttonMappings = new ObservableCollection<SoftRemoteButton>();
            this.m_CustomizedButtons = new StatefulObservableCollection<AbstractRemoteButton>();
        }

        #endregion Constructor


#region Non Public Methods

        /// <summary>
        /// Denotes if it is ok to include the button in the user mapping collection.
        /// </summary>
        /// <param name="button">Button that needs to be validated</param>
        /// <returns>true if supported otherwise false.</returns>
        protected virtual bool IsNumericButtonKeySupportedOnRemote(AbstractRemoteButton button)
        {
            // Non-soft buttons, and soft buttons labelled "NumberEnter" or "NumberPlus", count as
            // supported. Any other soft button is rejected when its command's FunctionId is 102 or
            // 18, and the cast requires that its action is a ButtonCommandAction with a FunctionId
            // value.
            bool isNumericButtonSupported = true;

            var softButton = button as SoftRemoteButton;

            if (softButton != null && softButton.TextOnRemote != "NumberEnter" && softButton.TextOnRemote != "NumberPlus")
            {
                var functionId = (long)(((ButtonCommandAction)button.ButtonAction).FunctionId).Value;
                if (functionId == 102L || functionId == 18L)
                {
                    isNumericButtonSupported = false;
                }
            }

            return isNumericButtonSupported;
        }

        protected void GetUserButtonMappingsCompleted(ObservableCollection<AbstractButtonMap> buttonMaps, ResponseData response)
        {
            // The busy indicator is hidden whatever the outcome.
            UIStateHelper.HideBusy();

            if (response != null && response.Error == null && !response.Cancelled)
            {
                // Only a successful, uncancelled response rebuilds the list. Commands from
                // interaction state are applied in every case, so picks made on the add-commands
                // page still appear.
                this.UpdateButtonMappingCollection(buttonMaps);
            }

            this.LoadCommandsFromInteractionState();
        }

        private void UpdateButtonMappingCollection(ObservableCollection<AbstractButtonMap> buttonMaps)
        {
            // The store fills surface data into the maps before their buttons are read below.
            ButtonMappingStore.FillSurfaceData(buttonMaps);

            m_IsButtonCustomizationLoaded = true;

            if (this.LCDButtonMapList.Count > 0)
            {
                // Clear raises a Reset event, which the handler treats as neither Remove nor Add,
                // so m_CustomizedButtons is left for UpdateLcdList to rebuild.
                this.LCDButtonMapList.Clear();
            }

            // Builds the menu-name filter; device id 42 gives "Device.42", activity id 7 gives
            // "Activity.7".
            string currentButtonMapKey = this.m_ButtonCustomizationMode.Equals(ButtonCustomizationMode.Device) ? 
                string.Format("{0}.{1}", "Device", this.DeviceInfo.Id.Value) :
                string.Format("{0}.{1}", "Activity", this.Activity.Id.Value);

            foreach (var buttonMap in buttonMaps)
            {
                // After the loop this holds the last map's id, the one restore-to-default targets.
                this.m_abstractId = buttonMap.ButtonMapId;
                this.UpdateLcdList(currentButtonMapKey, buttonMap);
            }

            // The favorite-channels row is added only in activity mode, when the activity has
            // favorite-channel buttons, and when none of the three GlobalState active-remote
            // checks is true.
            if (!GlobalState.IsActiveRemoteHarmony800() && !GlobalState.IsActiveRemoteHarmonyOne() && !GlobalState.IsActiveRemoteHarmonyTouch() && this.m_ButtonCustomizationMode.Equals(ButtonCustomizationMode.Activity) && this.m_IsActivityFeaturesChannelChangingDevice)
            {
                // The added row has only a label, with no action and no MenuItem, so it is
                // disabled, cannot be dragged, and is skipped when renumbering.
                this.LCDButtonMapList.Insert(0, new SoftRemoteButton { TextOnRemote = Resources.LCDButtonCustView.FavoriteChannels });
                this.DisableItemAtIndex = 0;
                this.RestrictDragDropAtIndex = 0;
                // With real rows present the selection starts at index 1, the first real row;
                // otherwise nothing is selected.
                if (this.LCDButtonMapList.Count > 1)
                {
                    this.SelectedIndex = 1;
                }
                else
                {
                    this.SelectedIndex = -1;
                    this.IsCommandNameEnabled = false;

                    // Without the MurnauFavChannelReaassignment capability, an IPTV activity with
                    // no real rows still shows the favorite-channels label and leaves the command
                    // name editable.
                    if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.MurnauFavChannelReaassignment, false) == false &&
                        this.Activity.Type == ActivityType.IPTV)
                    {
                        this.DisplayLabel = Resources.LCDButtonCustView.FavoriteChannels;
                        this.IsCommandNameEnabled = true;
                    }
                }
            }
            else
            {
                this.DisableItemAtIndex = -1;
                // Selects the first row, or -1 for an empty list.
                this.SelectedIndex = this.LCDButtonMapList.Count <= 0 ? (this.SelectedIndex = -1) : (this.SelectedIndex = 0);
                this.RestrictDragDropAtIndex = -1;
            }
        }

        /// <summary>
        /// Appends to LCDButtonMapList the soft buttons of buttonMap whose menu name equals
        /// menuNameFilter, sorted by IndexInMenu. When the map belongs to the edited device or
        /// activity, m_CustomizedButtons is also cleared and refilled with every button in the map.
        /// </summary>
        public void UpdateLcdList(string menuNameFilter, AbstractButtonMap buttonMap)
        {
            var tempList = new List<SoftRemoteButton>();
            var abstractButtonList = buttonMap.Buttons.ToList();
            var forceUpdateCustomizedButttons = false;
            if ((buttonMap is DeviceButtonMap) && DeviceInfo != null && (long)((DeviceButtonMap)buttonMap).DeviceId.Value == DeviceInfo.DeviceId)
            {
                forceUpdateCustomizedButttons = true;
                this.m_CustomizedButtons.Clear();
            }
            
            if ((buttonMap is ActivityButtonMap) && Activity != null && (long)((ActivityButtonMap)buttonMap).ActivityId.Value == (long)Activity.Id.Value)
            {
                forceUpdateCustomizedButttons = true;
                this.m_CustomizedButtons.Clear();
            }

            // the edited map is the one a save sends (its id and identifier), as the other button pages keep it
            if (forceUpdateCustomizedButttons)
            {
                ButtonMappingStore.CurrentButtonMap = buttonMap;
            }

            // The handler is detached during these adds so they are not mirrored into
            // m_CustomizedButtons a second time; it is reattached at the end.
            this.LCDButtonMapList.CollectionChanged -= new NotifyCollectionChangedEventHandler(this.LCDButtonMapList_CollectionChanged);

            foreach(var remoteButton in abstractButtonList)
            {
                var button = remoteButton as SoftRemoteButton;
                if (button != null && button.MenuItem.MenuName.Equals(menuNameFilter))
                {
                    // A row with an image key is marked as a web URL row; every other row is reset
                    // to false.
                    if (button.ButtonImageKey != null)
                    {
                        button.IsWebUrl = true;
                    }
                    else
                    {
                        button.IsWebUrl = false;
                    }

                    tempList.Add(button);
                }

                // Every button of the edited map is kept, including those outside the filter, so a
                // save sends the full map.
                if (forceUpdateCustomizedButttons)
                {
                    this.m_CustomizedButtons.Add(remoteButton);
                }
            }

            var validButtons = tempList;
            // Depending on the active remote, only favorite-channel and misc rows, or only
            // favorite-channel rows, are kept; other remotes keep all filtered rows.
            if (GlobalState.IsActiveRemoteHarmony800())
            {
                validButtons = tempList.Where(unsortedItem => unsortedItem.FunctionGroupType.Equals(UserButtonMappingManager.FunctionGroupType.FavoriteChannels) || unsortedItem.FunctionGroupType.Equals(UserButtonMappingManager.FunctionGroupType.Misc)).ToList();
            }
            else if (GlobalState.IsActiveRemoteHarmonyTouch())
            {
                validButtons = tempList.Where(unsortedItem => unsortedItem.FunctionGroupType.Equals(UserButtonMappingManager.FunctionGroupType.FavoriteChannels)).ToList();
            }

            // Sorted ascending by IndexInMenu; for example, indices 2, 0, 1 are appended in the
            // order 0, 1, 2 after any rows already present.
            validButtons.OrderBy(item => item.MenuItem.IndexInMenu).ToList().ForEach(item => this.LCDButtonMapList.Add(item));
            this.LCDButtonMapList.CollectionChanged += new NotifyCollectionChangedEventHandler(this.LCDButtonMapList_CollectionChanged);
        }

        #endregion Non Public methods

        #region Event Handlers

        public void AddButton_Click()
        {
            // Hands the current rows to the add-commands page under "temp/lcdbuttons"; the chosen
            // commands return through the interaction state key "lcdcommands".
            StateBase state = new StateBase();
            state.SetState("temp/lcdbuttons", this.LCDButtonMapList);
            this.Navigate("addcommands", state);
        }

        public void HandleCancelAction()
        {
            // In the integration flow the operation is ended without navigating.
            if (DeviceOperationHelper.IsFlaskIntegrationFlow())
            {
                FlaskIntegrationHelper.TerminateOperation();
                return;
            }
            else
            {
                // The shared key holds either a Device or an Activity, so it is checked as both
                // types before it is removed.
                if (GlobalState.GetValue<Device>("temp/buttoncustomizationselecteditem") != null
                    || GlobalState.GetValue<Activity>("temp/buttoncustomizationselecteditem") != null)
                {
                    GlobalState.RemoveValue("temp/buttoncustomizationselecteditem");
                }

                this.Navigate("cancel");
            }
        }

        public void HandleSaveClicked()
        {
            // The busy indicator is hidden by SaveCompleted, or directly below when nothing is
            // sent.
            UIStateHelper.ShowBusy();
            // given that we dont have drag-drop ordering support yet, we need to correctly fixup the indices for the button mappings
            var menuItemIndex = 0;
            // Rows are numbered in list order; rows A, B, C get IndexInMenu 0, 1, 2. Rows without
            // a MenuItem are skipped and use no number.
            foreach (SoftRemoteButton btn in this.LCDButtonMapList)
            {
                if (btn.MenuItem != null)
                {
                    btn.MenuItem.IndexInMenu = menuItemIndex++;
                }
            }

            bool condition = !GlobalState.IsActiveRemoteHarmony800() && !GlobalState.IsActiveRemoteHarmonyOne() && !GlobalState.IsActiveRemoteHarmonyTouch();
            // Additional button added at the top of the list. It has to be removed
            // from the LCDButtonMapList in order not have 2 favorite channel buttons since
            // the user does not specify this button.
            if (this.m_CustomizedButtons != null && this.m_CustomizedButtons.Count > 0 && this.m_ButtonCustomizationMode.Equals(ButtonCustomizationMode.Activity)
                && this.m_IsActivityFeaturesChannelChangingDevice && condition)
            {
                // Removing the top row raises a Remove event, so the handler also runs for it,
                // including its selection updates.
                this.LCDButtonMapList.RemoveAt(0);
            }

            //m_CustomizedButtons may have been changed (add and remove), to preserve the original values we should use m_CustomizedButtons.GetOriginalCollection()
            ObservableCollection<AbstractRemoteButton> originalCollection = m_CustomizedButtons.GetOriginalCollection();

            // The save goes under the activity id or the device id depending on the mode;
            // SaveCompleted handles the result and the navigation.
            if (originalCollection != null && originalCollection.Count > 0 && this.m_ButtonCustomizationMode.Equals(ButtonCustomizationMode.Activity))
            {
                this.ButtonMappingStore.SaveButtonMapsAsync(this.Activity.Id, originalCollection, this.SaveCompleted);           
            }
            else if (originalCollection != null && originalCollection.Count > 0 && this.m_ButtonCustomizationMode.Equals(ButtonCustomizationMode.Device))
            {
                this.ButtonMappingStore.SaveButtonMapsAsync(this.DeviceInfo.Id, originalCollection, this.SaveCompleted);
            }

            if (GlobalState.GetValue<Device>("temp/buttoncustomizationselecteditem") != null
                        || GlobalState.GetValue<Activity>("temp/buttoncustomizationselecteditem") != null)
            {
                GlobalState.RemoveValue("temp/buttoncustomizationselecteditem");
            }

            // With nothing to save, no request is made, so the busy indicator is hidden here and
            // the page navigates straight to "ok".
            if (originalCollection.Count == 0)
            {
                UIStateHelper.HideBusy();
                this.Navigate("ok");
            }
        }
        /// <summary>
        /// check duplicate button in unSupportedNumericButtons list by command name
        /// </summary>
        private bool IsDuplicateButtonOfUnSupportedButtons(AbstractRemoteButton button)
        {
            // Reports a duplicate when any soft button in unSupportedNumericButtons has the same
            // command name; both actions are cast to ButtonCommandAction.
            if (unSupportedNumericButtons.Where(btn => (btn is SoftRemoteButton) && 
                ((ButtonCommandAction)btn.ButtonAction).CommandName.Equals(
                ((ButtonCommandAction)button.ButtonAction).CommandName)).FirstOrDefault() != null)
            {
                return true;
            }
            return false;
        }
        public void SaveCompleted(ResponseData data)
        {
            // Only a result with no error and no cancellation navigates. The busy indicator is
            // hidden for every outcome; a failure is logged and rethrown, and a cancelled save with
            // no error leaves the user on the page.
            UIStateHelper.HideBusy();
            if (data.Error == null && !data.Cancelled)
            {
                if (DeviceOperationHelper.IsFlaskIntegrationFlow())
                {
                    FlaskIntegrationHelper.TerminateOperation();
                    return;
                }
                this.Navigate("ok");
            }
            else if (data.Error != null)
            {
                // The log entry holds the error message, the inner exception's message or an empty
                // string, and the stack trace.
                ClientSideLogger.Log(TargetOperation.HomePage,
                                     UserEventType.Response,
                                     TargetType.Activity,
                                     SubType.Failed,
                                     new NameValuePair { Name = "Comment", Value = "ButtonMappingStore:SaveButtonMaps threw an exception" },
                                     new NameValuePair { Name = "Exception", Value = data.Error.Message },
                                     new NameValuePair { Name = "InnerException", Value = (data.Error.InnerException != null) ? data.Error.InnerException.Message : string.Empty },
                                     new NameValuePair { Name = "StackTrace", Value = data.Error.StackTrace });
                throw data.Error;
            }
        }

        public void HandleRestoreDefaultAction()
        {
            // A null id means no map was ever loaded, so the page closes without a restore
            // request.
            if (this.m_abstractId == null)
            {
                if (DeviceOperationHelper.IsFlaskIntegrationFlow())
                {
                    FlaskIntegrationHelper.TerminateOperation();
                    return;
                }
                else
                {
                    this.Navigate("ok");
                    return;
                }
            }

            UIStateHelper.ShowBusy();
            // Only the last loaded map id is sent for restoring.
            var ids = new ObservableCollection<AbstractId>();
            ids.Add(this.m_abstractId);
            this.ButtonMappingStore.RestoreToDefaultButtonMaps(ids, this.RestoreToDefaultButtonMaps_Completed); 
        }

        protected void RestoreToDefaultButtonMaps_Completed(ResponseData response)
        {
            // The response is not inspected, so the page closes after any outcome.
            UIStateHelper.HideBusy();
            if (DeviceOperationHelper.IsFlaskIntegrationFlow())
            {
                FlaskIntegrationHelper.TerminateOperation();
                return;
            }
            else
            {
                this.Navigate("ok");
            }
        }

        public void SelectionChanged()
        {
            // Indexes outside the list, including -1, leave every field unchanged.
            if (this.SelectedIndex >= 0 && this.LCDButtonMapList.Count > this.SelectedIndex)
            {
                var selectedItem = this.LCDButtonMapList.ElementAt(this.SelectedIndex);
                this.m_SelectedItem = this.LCDButtonMapList.ElementAt(this.SelectedIndex);
                // DeviceName is computed from m_SelectedItem, so it is notified right after that
                // field changes.
                this.RaisePropertyChanged("DeviceName");
                var action = selectedItem.ButtonAction as ButtonCommandAction;
                // Rows without a command action, such as the favorite-channels row, show an empty
                // command name.
                this.CommandName = action == null ? "" : action.CommandName;
                // Goes through the DisplayLabel setter, which writes the value back to the row
                // only when it differs from the current label.
                this.DisplayLabel = selectedItem.TextOnRemote;
            }
        }

        public void UpdatePreviousSelection()
        {
            if (this.SelectedIndex >= 0 && this.LCDButtonMapList.Count > this.SelectedIndex)
            {
                var selectedItem = this.LCDButtonMapList.ElementAt(this.SelectedIndex);
                var action = selectedItem.ButtonAction;
                // A blank or whitespace-only label falls back to the command name; clearing the
                // label of a row whose command is "Guide" sets its text to "Guide".
                if (string.IsNullOrEmpty(this.DisplayLabel) || string.IsNullOrEmpty(this.DisplayLabel.Trim()))
                {
                    selectedItem.TextOnRemote = this.CommandName;
                }
            }
        }

        public void UpdateDisplayLabel()
        {
            // Reloads the fields from the current row, which undoes any label change not yet
            // written back.
            this.SelectionChanged();
        }

        /// <summary>
        /// Mirrors list edits into m_CustomizedButtons and updates selection and edit state; Reset
        /// and Move events skip the mirroring and reach only the checks at the end.
        /// </summary>
        protected void LCDButtonMapList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var item in e.OldItems)
                {
                    this.m_CustomizedButtons.Remove((AbstractRemoteButton)item);
                }

                // Clamps a selection left past the end: with 3 rows and index 2, removing one
                // leaves Count 2, so the index becomes 1.
                if (this.SelectedIndex == this.LCDButtonMapList.Count)
                {
                    this.SelectedIndex = this.SelectedIndex - 1;
                }

                // An empty list clears all edit fields and marks the list as emptied, so the next
                // inserts pick a new selection.
                if (this.LCDButtonMapList.Count == 0)
                {
                    this.CommandName = string.Empty;
                    this.DisplayLabel = string.Empty;
                    this.DeviceName = string.Empty;
                    this.IsCommandNameEnabled = false;
                    this.m_IsLCDButtonMapListTrashed = true;
                }
                else if (this.LCDButtonMapList.Count == 1 && this.m_ButtonCustomizationMode.Equals(ButtonCustomizationMode.Activity) && this.m_IsActivityFeaturesChannelChangingDevice)
                {
                    this.DeviceName = string.Empty;
                    this.IsCommandNameEnabled = false;
                    this.m_IsLCDButtonMapListTrashed = true;
                }
                else
                {
                    this.IsCommandNameEnabled = true;
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Add)
            {
                // Each new item is inserted into m_CustomizedButtons at a position taken from
                // NewStartingIndex while that is within its count, and appended otherwise.
                var i = e.NewStartingIndex;
                foreach (var item in e.NewItems)
                {
                    if (i++ < this.m_CustomizedButtons.Count)
                    {
                        this.m_CustomizedButtons.Insert(i++, (AbstractRemoteButton)item);
                    }
                    else
                    {
                        this.m_CustomizedButtons.Add((AbstractRemoteButton)item);
                    }
                }

                if (this.LCDButtonMapList.Count > 0)
                {
                    this.IsCommandNameEnabled = true;
                }
            }

            // A selected row with an image path cannot have its command name edited.
            if (this.SelectedIndex != -1 && this.LCDButtonMapList[this.SelectedIndex].ButtonImagePath != null)
            {
                this.IsCommandNameEnabled = false;
            }

            // This rule is checked last, so for an IPTV activity with favorite-channel buttons and
            // without the reassignment capability, editing is always enabled.
            if (!GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.MurnauFavChannelReaassignment, false) &&
                this.IsActivityMode && this.Activity.Type == ActivityType.IPTV &&
                 this.m_IsActivityFeaturesChannelChangingDevice)
            {
                this.IsCommandNameEnabled = true;
            }
        }
        #endregion Event Handlers

        /// <summary>
        /// On removal, when rows remain and the selection is not on the last row, the row now at
        /// the removed position is selected, or the last row if the removal was at the end; with 4
        /// rows left after removing index 4, the selection becomes 3.
        /// </summary>
        public void OnItemChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                if (this.LCDButtonMapList.Count > 0 && this.SelectedIndex != this.LCDButtonMapList.Count - 1)
                {
                    if (e.OldStartingIndex == this.LCDButtonMapList.Count)
                    {
                        this.SelectedIndex = this.LCDButtonMapList.Count - 1;
                    }
                    else
                    {
                        this.SelectedIndex = e.OldStartingIndex;
                    }
                }
            }
        }

        protected override void StateListChanged()
        {
            base.StateListChanged();
            // Only the first display of the current remote is read.
            this.ScreenRows = GlobalState.CurrentRemoteProduct.Displays[0].NumRows;
            this.ScreenColumns = GlobalState.CurrentRemoteProduct.Displays[0].NumColumns;
            // Three rows select a list height of 197; any other row count uses 152.
            if (this.ScreenRows == 3)
            {
                this.FavoriteChannelListBoxHeight = 197;
            }
            else
            {
                this.FavoriteChannelListBoxHeight = 152;
            }
            // Runs on every state-list change, so the selected item and mode are read again each
            // time.
            this.IntializeSelectedItemAndMode();
        }

        private void GetDefaultButtonMappings()
        {
            // The first call requests maps for the collected ids; later calls only merge commands
            // from interaction state into the existing list.
            if (!this.m_IsButtonCustomizationLoaded)
            {
                UIStateHelper.ShowBusy();
                this.ButtonMappingStore.GetUserButtonMappings(this.m_deviceIds, this.m_activitiesIds, this.GetUserButtonMappingsCompleted);
            }
            else
            {
                this.LoadCommandsFromInteractionState();
            }
        }

        private void IntializeSelectedItemAndMode()
        {
            // The shared key is read first as a Device; a device selection takes priority over an
            // activity.
            this.DeviceInfo = GlobalState.GetValue<Device>("temp/buttoncustomizationselecteditem");
            this.m_selectedDevices.Clear();

            if (this.DeviceInfo == null)
            {
                this.Activity = GlobalState.GetValue<Activity>("temp/buttoncustomizationselecteditem");
                if (this.Activity == null)
                {
                    // With neither a device nor an activity, initialization stops with an
                    // exception before any request is made.
                    throw new System.NullReferenceException("Selected Item can't be null.");
                }

                this.m_activitiesIds.Add(this.Activity.Id);
                this.m_ButtonCustomizationMode = ButtonCustomizationMode.Activity;

                ActivityRoleHelper.GetPreferredRoleType(this.Activity.Type);
                // Each device used by the activity's roles is added once, for the language command
                // request.
                foreach (var role in this.Activity.Roles)
                {
                    if (!this.m_selectedDevices.Contains(role.DeviceId))
                    {
                        this.m_selectedDevices.Add(role.DeviceId);
                    }
                }

                // The first load of an IPTV activity looks up its default device's maps through
                // GetDeviceFavoriteChannel; that response continues in GetButtonMapsCompleted. Any
                // other case uses the normal load.
                if (this.Activity.Type == ActivityType.IPTV && !m_IsFavoriteChannelDetermined)
                {
                    this.activityChannelChangingDeviceId = ActivityRoleHelper.GetDefaultDeviceForActivity(this.Activity).Id;
                    if (this.activityChannelChangingDeviceId != null)
                    {
                        GetDeviceFavoriteChannel(this.activityChannelChangingDeviceId, this.Activity.Id);
                    }
                }
                else
                {
                    GetDefaultButtonMappings();
                }
            }
            else
            {
                m_deviceIds.Add(this.DeviceInfo.Id);
                this.m_selectedDevices.Add(this.DeviceInfo.Id);
                this.m_ButtonCustomizationMode = ButtonCustomizationMode.Device;

                // Deivce buttons must be available.
                GetDefaultButtonMappings();
            }

            // Language commands are requested in both modes.
            UpdateDeviceLanguageCommands();
            this.IsActivityMode = (this.m_ButtonCustomizationMode.Equals(ButtonCustomizationMode.Activity));
            
            if (this.IsActivityMode && GlobalState.CurrentRemoteProduct != null)
            {
                // In activity mode, product identifiers "72" and "66" use a different background
                // and return early, so the check below does not override it.
                if (GlobalState.CurrentRemoteProduct.ProductIdentifier == "72"
                    || GlobalState.CurrentRemoteProduct.ProductIdentifier == "66")
                {
                    this.RemoteBackground = "/Web.Library.Common.Controls;component/UserControls/RemoteScreenPanel/Assets/molson_background.png";
                    return;
                }
            }

            if (GlobalState.CurrentRemoteProduct != null)
            {
                // Identifiers "87", "86" and "54" use another background asset; every other
                // product keeps the current value.
                if (GlobalState.CurrentRemoteProduct.ProductIdentifier == "87"
                    || GlobalState.CurrentRemoteProduct.ProductIdentifier == "86"
                    || GlobalState.CurrentRemoteProduct.ProductIdentifier == "54")
                {
                    this.RemoteBackground = "/Web.Library.Common.Controls;component/UserControls/RemoteScreenPanel/Assets/ravenswood_background_bw.png";
                }
            }
        }

        private void UpdateDeviceLanguageCommands()
        {
            // The user state is null, so GetAllCommandsCompleted only populates commands and calls
            // no follow-up.
            this.WebDeviceManager.GetCommandsAsync(
                this.m_selectedDevices,
                this.GetAllCommandsCompleted,
                null);
        }

        protected void GetAllCommandsCompleted(Dictionary<DeviceId, ObservableCollection<LanguageCommand>> commands, ResponseData response)
        {
            // Commands are populated only on success. The user state, an Action or an
            // Action<ResponseData>, is then invoked whatever the outcome.
            var action = response.UserState as System.Action;
            if (response.Error == null && !response.Cancelled)
            {
                this.PopulateCommands(commands);
            }

            if (action != null)
            {
                action();
            }
            else
            {
                var responseCallback = response.UserState as System.Action<ResponseData>;
                if (responseCallback != null)
                {
                    responseCallback(response);
                }
            }
        }

        private void PopulateCommands(Dictionary<DeviceId, ObservableCollection<LanguageCommand>> commands)
        {
            // Only account devices with State 1 or 2 are updated; devices missing from the
            // dictionary keep their current commands.
            foreach (var device in GetValidDevices())
            {
                if (commands.ContainsKey(device.Id))
                {
                    device.LanguageCommands = commands[device.Id];
                }
            }
        }

        private static IEnumerable<Device> GetValidDevices()
        {
            return GlobalState.Account.Devices.Where(dv => dv.State == 1 || dv.State == 2);
        }

        private void GetDeviceFavoriteChannel(DeviceId activityChannelChangingDeviceId, ActivityId activityId)
        {
            // Requests the maps of the activity's channel-changing device together with the
            // activity itself, in a single call.
            var activityChannelChangingReference = new ObservableCollection<AbstractId> { activityChannelChangingDeviceId };
            var activityIds = new ObservableCollection<AbstractId> { activityId };
            UIStateHelper.ShowBusy();
            this.ButtonMappingStore.GetUserButtonMappings(activityChannelChangingReference, activityIds, this.GetButtonMapsCompleted);
        }

        public void GetButtonMapsCompleted(ObservableCollection<AbstractButtonMap> buttonMaps, ResponseData responseData)
        {
            UIStateHelper.HideBusy();
            // Only the Error field is checked here.
            if (responseData.Error == null)
            {
                ButtonMappingStore.FillSurfaceData(buttonMaps);
                this.m_IsFavoriteChannelDetermined = true;
                var channelChangerButtons = new ObservableCollection<SoftRemoteButton>();
                if (channelChangerButtons.Count > 0)
                {
                    channelChangerButtons.Clear();
                }
                this.m_buttonMappings.Clear();
                foreach (var buttonMapping in buttonMaps)
                {
                    // Soft buttons of each map are taken in IndexInMenu order; disabled ones are
                    // left out of m_buttonMappings.
                    var buttons = (from but in buttonMapping.Buttons.OfType<SoftRemoteButton>() orderby but.MenuItem.IndexInMenu select but);
                    foreach (var button in buttons)
                    {
                        if (button.ButtonState != ButtonState.Disabled)
                        {
                            this.m_buttonMappings.Add(button);
                        }

                        // Disabled buttons still count when checking for favorite-channel entries.
                        if (button.MenuItem.MenuName.Equals("FavoriteChannels"))
                        {
                            channelChangerButtons.Add(button);
                        }
                    }
                }

                if (channelChangerButtons.Count > 0)
                {
                    // This activity has features, ensure they are shown.
                    this.m_IsActivityFeaturesChannelChangingDevice = true;
                }
                else
                {
                    this.m_IsActivityFeaturesChannelChangingDevice = false;
                }
                channelChangerButtons = null;
                // Builds the LCD list from the same maps, which fills their surface data again.
                this.UpdateButtonMappingCollection(buttonMaps);
            }
        }

        public void UpdateItemTextOnRemote(string textOnRemote)
        {
            // Out-of-range selections, including -1, are ignored.
            if (this.SelectedIndex >= 0 && this.SelectedIndex < this.LCDButtonMapList.Count)
            {
                SoftRemoteButton item = this.LCDButtonMapList.ElementAt(this.SelectedIndex);
                item.TextOnRemote = textOnRemote;
                // Rows with an image disable command-name editing, and all other rows enable it.
                if (item.ButtonImagePath != null)
                {
                    this.IsCommandNameEnabled = false;
                }
                else
                {
                    this.IsCommandNameEnabled = true;
                }
            }
        }

        protected void LoadCommandsFromInteractionState()
        {
            // Commands chosen on the add-commands page come back under the "lcdcommands" key of
            // the interaction state.
            if (this.State.Interaction != null)
            {
                var selectedCommands = this.State.Interaction.GetState<ObservableCollection<LanguageCommand>>("lcdcommands");
                // Uses the same key format as UpdateButtonMappingCollection, so the new rows pass
                // the menu filter on a later load.
                var buttonMapKey = this.m_ButtonCustomizationMode.Equals(ButtonCustomizationMode.Device) ?
                                string.Format("{0}.{1}", "Device", this.DeviceInfo.Id.Value) :
                                string.Format("{0}.{1}", "Activity", this.Activity.Id.Value);
                ObservableCollection<SoftRemoteButton> customizedCommandsList = null;

                if (selectedCommands != null)
                {
                    foreach (var cmd in selectedCommands)
                    {
                        if (customizedCommandsList == null)
                        {
                            customizedCommandsList = new ObservableCollection<SoftRemoteButton>();
                        }

                        // Each command becomes a row labelled and commanded by its name; for
                        // activity 7, the command "Guide" gets the menu name "Activity.7".
                        customizedCommandsList.Add(new SoftRemoteButton() { TextOnRemote = cmd.Name, ButtonAction = new ButtonCommandAction() { CommandName = cmd.Name, DeviceId = cmd.DeviceId }, MenuItem = new MenuItem() { MenuName = buttonMapKey } });
                    }

                    this.UpdateLCDButtonMapList(customizedCommandsList);
                }
            }
        }

        private void UpdateLCDButtonMapList(ObservableCollection<SoftRemoteButton> lcdButtonMapList)
        {
            if (lcdButtonMapList != null)
            {
                for (var index = 0; index < lcdButtonMapList.Count; index++)
                {
                    var item = lcdButtonMapList[index];
                    // New rows go right after the selection: with index 2 selected, three commands
                    // land at 3, 4 and 5. Each insert raises Add, so m_CustomizedButtons follows.
                    var atIndex = this.SelectedIndex + index + 1;
                    if (this.SelectedIndex < 0 && atIndex < this.LCDButtonMapList.Count)
                    {
                        this.LCDButtonMapList.Add(item);
                    }
                    else
                    {
                        this.LCDButtonMapList.Insert(atIndex, item);
                    }
                }

                // After the list was emptied, the selection moves to the first real row: index 1
                // when the favorite-channels row is on top, otherwise 0.
                if (this.m_IsLCDButtonMapListTrashed)
                {
                    if (this.m_ButtonCustomizationMode.Equals(ButtonCustomizationMode.Activity) &&
                        this.m_IsActivityFeaturesChannelChangingDevice && this.LCDButtonMapList.Count > 1)
                    {
                        this.SelectedIndex = 1;
                    }
                    else
                    {
                        this.SelectedIndex = 0;
                    }
                    
                    this.m_IsLCDButtonMapListTrashed = false;
                }
            }
        }
    }
}
#pragma warning restore 1591
