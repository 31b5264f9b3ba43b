using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Shapes;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Common;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels
{
    /// <summary>
    /// View model of the soft (LCD) button customization shown inline (InlineLCDButtonCustomizationView,
    /// CustomizeSoftButtonsView): the soft buttons of the device's or activity's button map, to
    /// which commands and sequences are dropped, and which are deleted one by one. The soft
    /// buttons are kept among the map's buttons, so the hard buttons' save saves them too.
    /// </summary>
    public class InlineLCDButtonCustomizationViewModel : CustomizeHardButtonsViewModel
    {
        private ObservableCollection<SoftRemoteButton> m_LCDButtonMapList;
        private string m_AlreadyExistsPopupTitle;
        private string m_AlreadyExistsPopupText;

        public InlineLCDButtonCustomizationViewModel()
        {
            // No remote picture on these views: no hard button is drawn.
            AvailableNamedPaths = new Dictionary<string, Shape>();
            LCDButtonMapList = new ObservableCollection<SoftRemoteButton>();
        }

        /// <summary>
        /// Raised when the soft buttons were read again, so the list control shows them.
        /// </summary>
        public event EventHandler OnRefreshSoftButtonsRequired;

        /// <summary>
        /// The list control showing the soft buttons.
        /// </summary>
        public DragDropWaterFallListControl ListControl { get; set; }

        /// <summary>
        /// True while an activity's soft buttons are customized, false for a device's.
        /// </summary>
        public bool IsActivityMode
        {
            get { return IsActivityCustomization; }
        }

        /// <summary>
        /// The soft buttons in menu order. Buttons added or removed here are added to or removed
        /// from the map's buttons that are saved.
        /// </summary>
        public ObservableCollection<SoftRemoteButton> LCDButtonMapList
        {
            get { return m_LCDButtonMapList; }
            set
            {
                if (m_LCDButtonMapList != null)
                {
                    m_LCDButtonMapList.CollectionChanged -= LCDButtonMapList_CollectionChanged;
                }
                m_LCDButtonMapList = value;
                if (m_LCDButtonMapList != null)
                {
                    m_LCDButtonMapList.CollectionChanged += LCDButtonMapList_CollectionChanged;
                }
                RaisePropertyChanged("LCDButtonMapList");
            }
        }

        public string AlreadyExistsPopupTitle
        {
            get { return m_AlreadyExistsPopupTitle; }
            set
            {
                m_AlreadyExistsPopupTitle = value;
                RaisePropertyChanged("AlreadyExistsPopupTitle");
            }
        }

        public string AlreadyExistsPopupText
        {
            get { return m_AlreadyExistsPopupText; }
            set
            {
                m_AlreadyExistsPopupText = value;
                RaisePropertyChanged("AlreadyExistsPopupText");
            }
        }

        /// <summary>
        /// Reads the commands of the devices and the button map, as the hard buttons do; the map's
        /// soft buttons then fill LCDButtonMapList.
        /// </summary>
        public new void Initialize()
        {
            UIStateHelper.ShowBusy();

            CallCoordinator coordinator = new CallCoordinator();
            coordinator.Complete = new Action<ResponseData>((ResponseData data) =>
            {
                OnAllServiceCallCompleted(data);
                ReadSoftButtons();
            });
            coordinator.CallBack1 = new Action<ResponseData>(OnGetLanguageCommandsCompleted);
            coordinator.CallBack2 = new Action<ResponseData>((ResponseData data) => { });
            coordinator.CallBack3 = new Action<ResponseData>((ResponseData data) => { });

            coordinator.Call(
                delegate { GetLanguageCommands(coordinator.CallBack1); },
                delegate { GetRemoteCanvasAndButtonMaps(coordinator.CallBack2); },
                delegate { coordinator.CallBack3(null); });
        }

        /// <summary>
        /// Opens the sequence for editing in AddSequencesView.
        /// </summary>
        public void HandleEditSequenceAction(Sequence sequence)
        {
            SequenceActions.EditSequence(this, sequence);
        }

        /// <summary>
        /// Deletes the sequence from the shown button map.
        /// </summary>
        public void HandleDeleteSequenceAction(Sequence sequence)
        {
            SequenceActions.DeleteSequence(this, sequence);
        }

        /// <summary>
        /// Marks the commands of the selected device and the sequences of the map that a soft
        /// button runs.
        /// </summary>
        public void DetermineMappedActions()
        {
            if (SelectedDevice != null && SelectedDevice.LanguageCommands != null)
            {
                foreach (LanguageCommand command in SelectedDevice.LanguageCommands)
                {
                    if (CheckForDuplicateCommandAddition(command))
                    {
                        command.IsMapped = true;
                    }
                }
            }

            if (CurrentButtonMap != null && CurrentButtonMap.Sequences != null)
            {
                foreach (Sequence sequence in CurrentButtonMap.Sequences)
                {
                    if (CheckForDuplicateSequenceAddition(sequence))
                    {
                        sequence.IsMapped = true;
                    }
                }
            }
        }

        /// <summary>
        /// A soft button running the command, labelled with its name, last in the menu.
        /// </summary>
        public SoftRemoteButton ConvertLanguageCommandToSoftRemoteButton(LanguageCommand command)
        {
            return new SoftRemoteButton
            {
                ButtonAction = new ButtonCommandAction { CommandName = command.Name, DeviceId = command.DeviceId, FunctionId = command.FunctionId },
                TextOnRemote = command.Name,
                MenuItem = new MenuItem { MenuName = MenuName, IndexInMenu = LCDButtonMapList.Count },
                IsWebUrl = false
            };
        }

        /// <summary>
        /// A soft button running the sequence, labelled with its name, last in the menu.
        /// </summary>
        public SoftRemoteButton ConvertSequenceToSoftRemoteButton(Sequence sequence)
        {
            return new SoftRemoteButton
            {
                ButtonAction = new ButtonSequenceAction { SequenceId = sequence.SequenceId, SequenceName = sequence.Name },
                TextOnRemote = sequence.Name,
                MenuItem = new MenuItem { MenuName = MenuName, IndexInMenu = LCDButtonMapList.Count },
                IsWebUrl = false
            };
        }

        /// <summary>
        /// Whether a soft button already runs the command (same name and device).
        /// </summary>
        public bool CheckForDuplicateCommandAddition(LanguageCommand command)
        {
            return command != null && LCDButtonMapList.Any(button =>
            {
                var action = button.ButtonAction as ButtonCommandAction;
                return action != null && action.CommandName == command.Name && object.Equals(action.DeviceId, command.DeviceId);
            });
        }

        /// <summary>
        /// Whether a soft button already runs the sequence.
        /// </summary>
        public bool CheckForDuplicateSequenceAddition(Sequence sequence)
        {
            return sequence != null && LCDButtonMapList.Any(button =>
            {
                var action = button.ButtonAction as ButtonSequenceAction;
                return action != null && action.SequenceId == sequence.SequenceId;
            });
        }

        /// <summary>
        /// Selects the soft button.
        /// </summary>
        public void UpdateSelectedIndex(SoftRemoteButton button)
        {
            SelectedIndex = LCDButtonMapList.IndexOf(button);
        }

        /// <summary>
        /// Deletes the selected soft button; the one after it (or the new last one) is selected.
        /// </summary>
        public void HandleDeleteSoftButton()
        {
            int index = SelectedIndex;
            if (index < 0 || index >= LCDButtonMapList.Count)
            {
                return;
            }

            LCDButtonMapList.RemoveAt(index);
            SelectedIndex = Math.Min(index, LCDButtonMapList.Count - 1);
        }

        /// <summary>
        /// The menu of the soft buttons: "Device.id" or "Activity.id".
        /// </summary>
        private string MenuName
        {
            get
            {
                return IsActivityCustomization
                    ? string.Format("{0}.{1}", "Activity", m_Activity.Id.Value)
                    : string.Format("{0}.{1}", "Device", Devices.First().Id.Value);
            }
        }

        /// <summary>
        /// The map's soft buttons, in menu order.
        /// </summary>
        private void ReadSoftButtons()
        {
            if (CurrentButtonMap != null && CurrentButtonMap.Buttons != null)
            {
                LCDButtonMapList = new ObservableCollection<SoftRemoteButton>(CurrentButtonMap.Buttons.OfType<SoftRemoteButton>()
                    .OrderBy(button => button.MenuItem != null ? button.MenuItem.IndexInMenu : 0));
            }

            if (OnRefreshSoftButtonsRequired != null)
            {
                OnRefreshSoftButtonsRequired(this, EventArgs.Empty);
            }
        }

        private void LCDButtonMapList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (SoftRemoteButton button in e.OldItems)
                {
                    m_RemoteButtons.Remove(button);
                }
            }

            if (e.NewItems != null)
            {
                foreach (SoftRemoteButton button in e.NewItems)
                {
                    if (!m_RemoteButtons.Contains(button))
                    {
                        m_RemoteButtons.Add(button);
                    }
                }
            }
        }
    }
}
