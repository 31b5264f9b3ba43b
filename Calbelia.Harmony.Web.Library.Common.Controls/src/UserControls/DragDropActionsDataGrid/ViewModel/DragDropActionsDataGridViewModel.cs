using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.ActivityManager;
using Calbelia.Harmony.Web.Library.Models.Device;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.DragDropActionsDataGrid.ViewModel
{
    /// <summary>
    /// View model of the drag and drop action grids: the actions shown, the values of the row
    /// being edited, and the requests that the owning view model sends to the grid (commit the
    /// pending edit, keep it aside, reopen it) or that the grid sends out (teach a command).
    /// </summary>
    public class DragDropActionsDataGridViewModel : INotifyPropertyChanged
    {
        private readonly SequenceMode m_Mode;
        private ObservableCollection<AbstractIRAction> m_IRActions;
        private ObservableCollection<AbstractButtonAction> m_SequenceActions;
        private ObservableCollection<AbstractActivityAction> m_Actions;
        private ObservableCollection<Data.Web.Device> m_Devices;
        private Data.Web.Device m_SelectedDevice;
        private LanguageCommand m_SelectedLanguageCommand;
        private int m_ActionOrderSeed;
        private double m_Duration;
        private double m_Delay;
        private string m_ChannelNumber;

        public DragDropActionsDataGridViewModel(SequenceMode mode)
        {
            m_Mode = mode;
            EdittedItem = new List<int>();
        }

        #region Events

        /// <summary>
        /// Asks the grid to validate and commit, or close, the row being edited.
        /// </summary>
        public event EventHandler<UpdateChangesEventArgs> UpdatePendingChanges;

        /// <summary>
        /// Asks the grid to settle the row being edited and note it, so it can be reopened.
        /// </summary>
        public event EventHandler PrepareActionForRetentionRequest;

        /// <summary>
        /// Asks the grid to reopen the row it noted.
        /// </summary>
        public event EventHandler<RetainActionEventArgs> RetainActionEditRequest;

        /// <summary>
        /// Raised when the user asks, from the grid, to teach a missing command.
        /// </summary>
        public event EventHandler TeachCommandRequested;

        #endregion

        #region Properties

        public CommandStore CommandStore { get; set; }

        public ObservableCollection<AbstractIRAction> IRActions
        {
            get { return m_IRActions; }
            set
            {
                m_IRActions = value;
                OnPropertyChanged("IRActions");
            }
        }

        public ObservableCollection<AbstractButtonAction> SequenceActions
        {
            get { return m_SequenceActions; }
            set
            {
                m_SequenceActions = value;
                OnPropertyChanged("SequenceActions");
            }
        }

        public ObservableCollection<AbstractActivityAction> Actions
        {
            get { return m_Actions; }
            set
            {
                m_Actions = value;
                OnPropertyChanged("Actions");
            }
        }

        public ObservableCollection<Data.Web.Device> Devices
        {
            get { return m_Devices; }
            set
            {
                m_Devices = value;
                OnPropertyChanged("Devices");
            }
        }

        /// <summary>
        /// The device whose commands the row being edited offers.
        /// </summary>
        public Data.Web.Device SelectedDevice
        {
            get { return m_SelectedDevice; }
            set
            {
                m_SelectedDevice = value;
                OnPropertyChanged("SelectedDevice");
                OnPropertyChanged("DeviceLanguageCommands");
            }
        }

        /// <summary>
        /// The commands of the selected device: the device's own list when it has one, else the
        /// command store's list for it.
        /// </summary>
        public ObservableCollection<LanguageCommand> DeviceLanguageCommands
        {
            get
            {
                if (m_SelectedDevice == null)
                    return null;
                if (m_SelectedDevice.LanguageCommands != null)
                    return m_SelectedDevice.LanguageCommands;
                return CommandStore != null ? CommandStore.GetCommands(m_SelectedDevice.Id) : null;
            }
        }

        public LanguageCommand SelectedLanguageCommand
        {
            get { return m_SelectedLanguageCommand; }
            set
            {
                m_SelectedLanguageCommand = value;
                OnPropertyChanged("SelectedLanguageCommand");
            }
        }

        /// <summary>
        /// Number of the steps shown before this grid's first step; its first step is numbered one
        /// above it.
        /// </summary>
        public int ActionOrderSeed
        {
            get { return m_ActionOrderSeed; }
            set
            {
                m_ActionOrderSeed = value;
                OnPropertyChanged("ActionOrderSeed");
            }
        }

        /// <summary>
        /// Press duration of the row being edited, in seconds.
        /// </summary>
        public double Duration
        {
            get { return m_Duration; }
            set
            {
                m_Duration = value;
                OnPropertyChanged("Duration");
            }
        }

        /// <summary>
        /// Delay of the row being edited.
        /// </summary>
        public double Delay
        {
            get { return m_Delay; }
            set
            {
                m_Delay = value;
                OnPropertyChanged("Delay");
            }
        }

        public string ChannelNumber
        {
            get { return m_ChannelNumber; }
            set
            {
                m_ChannelNumber = value;
                OnPropertyChanged("ChannelNumber");
            }
        }

        /// <summary>
        /// Index of the row being edited (one entry at most).
        /// </summary>
        public List<int> EdittedItem { get; set; }

        public bool ColumnHeadersRequired { get; set; }

        /// <summary>
        /// While true the grid commits its rows without validating them.
        /// </summary>
        public bool BlockIRActionValidation { get; set; }

        public bool IncludeHomeAutomationDevices { get; set; }

        public bool CheckAllowDrop { get; set; }

        public bool DisableDelayOnFirstOrLast { get; set; }

        #endregion

        #region Requests

        /// <summary>
        /// Has the grid validate and commit the row being edited; an invalid row is dropped.
        /// </summary>
        public void ValidateAndCommitChanges()
        {
            if (UpdatePendingChanges != null)
                UpdatePendingChanges(this, new UpdateChangesEventArgs { ValidateAndCommit = true });
        }

        /// <summary>
        /// Has the grid settle and note the row being edited before the view is left.
        /// </summary>
        public void PrepareActionForRetention()
        {
            if (PrepareActionForRetentionRequest != null)
                PrepareActionForRetentionRequest(this, EventArgs.Empty);
        }

        /// <summary>
        /// Back from teaching: the command lists are read again and the noted row is reopened
        /// with the taught command, if any, selected.
        /// </summary>
        public void HandleTeachCompleted(LanguageCommand taughtCommand)
        {
            OnPropertyChanged("DeviceLanguageCommands");
            if (RetainActionEditRequest != null)
                RetainActionEditRequest(this, new RetainActionEventArgs { LanguageCommand = taughtCommand });
        }

        /// <summary>
        /// The grid's teach link: passes the request on to the owning view model.
        /// </summary>
        public void HandleTeachPowerCommand()
        {
            if (TeachCommandRequested != null)
                TeachCommandRequested(this, EventArgs.Empty);
        }

        /// <summary>
        /// Refreshes the bindings on the actions and the edited values.
        /// </summary>
        public void UpdateProperties()
        {
            OnPropertyChanged("IRActions");
            OnPropertyChanged("SequenceActions");
            OnPropertyChanged("Actions");
            OnPropertyChanged("SelectedLanguageCommand");
            OnPropertyChanged("Duration");
            OnPropertyChanged("Delay");
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
