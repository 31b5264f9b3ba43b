using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils.Messages;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.DragDropActionsDataGrid.ViewModel;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Messages;
using Ninject.Core;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels
{
    /// <summary>
    /// View model of AddSequencesView: the name and the steps of a new sequence, or of the one
    /// handed over to be edited, saved on the shown button map.
    /// </summary>
    public class AddSequencesViewModel : ViewModel
    {
        private DragDropActionsDataGridViewModel m_SeqActionsDataGridViewModel;
        private string m_SequenceName;
        private bool m_IsSaveEnabled;

        [Inject]
        public ButtonMappingStore ButtonMappingStore { get; set; }

        [Inject]
        public CommandStore CommandStore { get; set; }

        /// <summary>
        /// The sequence being added (SequenceId 0) or edited.
        /// </summary>
        public Sequence Sequence { get; private set; }

        /// <summary>
        /// The steps of the sequence, shown in the view's data grid.
        /// </summary>
        public DragDropActionsDataGridViewModel SeqActionsDataGridViewModel
        {
            get { return m_SeqActionsDataGridViewModel; }
            set
            {
                m_SeqActionsDataGridViewModel = value;
                RaisePropertyChanged("SeqActionsDataGridViewModel");
            }
        }

        public string SequenceName
        {
            get { return m_SequenceName; }
            set
            {
                m_SequenceName = value;
                RaisePropertyChanged("SequenceName");
            }
        }

        /// <summary>
        /// A sequence is saved only with a name that no other sequence of the map has and at least
        /// one step.
        /// </summary>
        public bool IsSaveEnabled
        {
            get { return m_IsSaveEnabled; }
            set
            {
                m_IsSaveEnabled = value;
                RaisePropertyChanged("IsSaveEnabled");
            }
        }

        protected override void Activated()
        {
            base.Activated();
            Sequence edited = GetStateValue<Sequence>(StateType.TaskState, SequenceActions.SequenceToEditKey);
            RemoveStateValue(StateType.TaskState, SequenceActions.SequenceToEditKey);
            ButtonMappingStore.CurrentButtonMap = GetStateValue<AbstractButtonMap>(StateType.TaskState, SequenceActions.SequenceButtonMapKey);
            Sequence = edited ?? new Sequence { Name = string.Empty, Actions = new ObservableCollection<AbstractButtonAction>() };
            SequenceName = Sequence.Name;
            SeqActionsDataGridViewModel = new DragDropActionsDataGridViewModel(SequenceMode.ButtonSequence)
            {
                CommandStore = CommandStore,
                Devices = GetStateValue<ObservableCollection<Calbelia.Harmony.Web.Data.Web.Device>>(StateType.TaskState, SequenceActions.SequenceDevicesKey),
                SequenceActions = new ObservableCollection<AbstractButtonAction>(Sequence.Actions ?? new ObservableCollection<AbstractButtonAction>())
            };
            Messenger.Publish(new UpdateSequenceActionsMessage());
            IsSaveEnabled = false;
        }

        /// <summary>
        /// Takes the name from the text box (when the sender is one) and works out whether the
        /// sequence can be saved; a name another sequence of the map has is shown as an error.
        /// </summary>
        public void HandleSequenceNameChanged(object sender, EventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox != null)
            {
                SequenceName = textBox.Text;
            }
            bool nameTaken = IsNameTaken(SequenceName);
            FrameworkElement element = sender as FrameworkElement;
            if (element != null)
            {
                if (nameTaken)
                {
                    element.SetValidation(Resources.HardButtonsView.SequenceNameExistsText);
                    element.RaiseValidationError();
                }
                else
                {
                    element.ClearValidationError();
                }
            }
            IsSaveEnabled = !string.IsNullOrWhiteSpace(SequenceName) && !nameTaken
                && SeqActionsDataGridViewModel != null && SeqActionsDataGridViewModel.SequenceActions != null
                && SeqActionsDataGridViewModel.SequenceActions.Count > 0;
        }

        /// <summary>
        /// Saves the sequence with its name and steps on the shown button map; on success the map
        /// holds it, the sequence lists are told and the view goes back ("ok").
        /// </summary>
        public void SaveSequence()
        {
            if (!IsSaveEnabled)
            {
                return;
            }
            // the row being edited is committed first, as the activity's steps are before their save
            SeqActionsDataGridViewModel.ValidateAndCommitChanges();
            Sequence.Name = SequenceName.Trim();
            Sequence.Actions = new ObservableCollection<AbstractButtonAction>(SeqActionsDataGridViewModel.SequenceActions);
            UIStateHelper.ShowBusy();
            ButtonMappingStore.SaveSequenceAsync(GlobalState.Account.Id, Sequence, (saved, responseData) =>
            {
                UIStateHelper.HideBusy();
                if (responseData.Error != null || responseData.Cancelled)
                {
                    RaiseGlobalEvent(responseData.Error);
                    return;
                }
                ObservableCollection<Sequence> sequences = ButtonMappingStore.CurrentButtonMap.Sequences;
                Sequence existing = sequences.FirstOrDefault(s => s.SequenceId != 0 && s.SequenceId == saved.SequenceId);
                if (existing != null)
                {
                    sequences[sequences.IndexOf(existing)] = saved;
                }
                else
                {
                    sequences.Add(saved);
                }
                Messenger.Publish(new SequencesUpdatedMessage { Sequences = sequences });
                Messenger.Publish(new DeviceSelectedOrSequenceUpdatedMessage { IsDeviceSelected = false });
                Navigate("ok");
            });
        }

        private bool IsNameTaken(string name)
        {
            if (string.IsNullOrWhiteSpace(name) || ButtonMappingStore == null || ButtonMappingStore.CurrentButtonMap == null
                || ButtonMappingStore.CurrentButtonMap.Sequences == null)
            {
                return false;
            }
            return ButtonMappingStore.CurrentButtonMap.Sequences.Any(s => s != Sequence && s.SequenceId != Sequence.SequenceId
                && string.Equals(s.Name, name.Trim(), StringComparison.OrdinalIgnoreCase));
        }
    }
}
