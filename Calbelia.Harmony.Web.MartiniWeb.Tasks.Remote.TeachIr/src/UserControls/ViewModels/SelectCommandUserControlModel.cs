/*
 * Shows the commands that can be taught for the device type of the device being added, and hands
 * the user's choice to the next step. StateListChanged takes DeviceType from the device stored in
 * global state. Initialize then requests the commands asynchronously, and a successful reply
 * replaces LanguageCommands. NextButtonState is recomputed only when DetermineNextButtonState
 * runs, which Initialize and ChangeSelectionStatusForAllCommands do. Next stores the selected
 * commands and the flow step in global state, then raises OperationComplete with the operation
 * name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Ninject.Core;

using EventArgs = Calbelia.Harmony.Web.Library.Common.EventArgs<string>;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    public class SelectCommandUserControlModel : ViewModel, IGuidableViewModel
    {
        /// <summary>
        /// Created lazily by the getter, so loops never see null. If the setter is given null, the
        /// next read creates a fresh empty collection.
        /// </summary>
        private ObservableCollection<CommandToLearn> m_LanguageCommands;
        private GuidedFlowCommandState m_NextButtonState;

        // commands to be shown are all commands for given device family

        public ObservableCollection<CommandToLearn> LanguageCommands
        {
            get
            {
                if (m_LanguageCommands == null)
                {
                    m_LanguageCommands = new ObservableCollection<CommandToLearn>();
                }
                return m_LanguageCommands;
            }
            set
            {
                m_LanguageCommands = value;
                RaisePropertyChanged("LanguageCommands");
            }
        }

        #region DI

        [Inject]
        public IWebDeviceManager DeviceManager { get; set; }

        #endregion DI

        #region Model Properties

        public DeviceType DeviceType { get; set; }

        #endregion Model Property

        #region Overrides

        /// <summary>
        /// DeviceType must be set here before Initialize, because the teaching-command request is
        /// made for this type.
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();

            var device = GetStateValue<Device>(StateType.GlobalState, "/temp/addDevice");
            DeviceType = device.DeviceType;
        }

        #endregion

        #region Model operations

        /// <summary>
        /// The button state is computed right after the request is issued, so it reflects the list
        /// as it is before the reply arrives; for an empty list that is Unavailable.
        /// </summary>
        public void Initialize()
        {
            GetAllTeachingCommands();
            DetermineNextButtonState();
        }

        protected void GetAllTeachingCommands()
        {
            DeviceManager.GetAllTeachingCommandsAsync(DeviceType, GetAllTeachingCommandsCompleted);
        }

        /// <summary>
        /// A reply is used only when it is present, not cancelled, error-free and has status OK;
        /// otherwise the list is left unchanged. The button state is not recomputed here.
        /// </summary>
        protected void GetAllTeachingCommandsCompleted(GetAllTeachingCommandsResult result, string errorCondition, ResponseData responseData)
        {
            if (result != null && responseData != null && !responseData.Cancelled && responseData.Error == null && result.Status == GetAllTeachingCommandsStatus.OK)
            {
                // just set the LanguageCommands, the RaisePropertyChanged do the work for GUI
                LanguageCommands = result.CommandsToLearn; 
            }
        }
#endregion Model operations

        #region Command Operation

        /// <summary>
        /// Selection and flow step are written before the event is raised, so handlers of "Next"
        /// already see them in global state.
        /// </summary>
        public void Next()
        {
            SaveAllCommandChangesToGlobalState();
            State.Global.SetState("temp/adddevice/adddeviceflowpath", DeviceFlow.Step2);
            RaiseOperationComplete("Next");
        }

        public void Previous()
        {
            RaiseOperationComplete("Previous");
        }

        public void Cancel()
        {
            RaiseOperationComplete("Cancel");
        }

        #endregion Command Operation

        #region DataBinding

        /// <summary>
        /// decide whether the next button is shown: visible when some command is selected, else hidden
        /// </summary>
        public void DetermineNextButtonState()
        {
            bool somethingSelected = false;
            foreach (var command in LanguageCommands)
            {
                if (command.IsSelected)
                {
                    somethingSelected = true;
                    break;
                }
            }
            if (somethingSelected)
            {
                NextButtonState = GuidedFlowCommandState.Enabled;
            }
            else
            {
                NextButtonState = GuidedFlowCommandState.Unavailable;
            }
        }

        /// <summary>
        /// Sets every command to the same selection, then updates the button: true gives Enabled
        /// unless the list is empty.
        /// </summary>
        public void ChangeSelectionStatusForAllCommands(bool checkStatus)
        {
            foreach (var commanddecorator in LanguageCommands)
            {
                commanddecorator.IsSelected = checkStatus;
            }
            DetermineNextButtonState();
        }

        /// <summary>
        /// Notifies only on an actual change.
        /// </summary>
        public GuidedFlowCommandState NextButtonState
        {
            get => m_NextButtonState;
            set
            {
                if (m_NextButtonState != value)
                {
                    m_NextButtonState = value;
                    RaisePropertyChanged("NextButtonState");
                }
            }
        }
        /// <summary>
        /// These plain properties raise no change notification.
        /// </summary>
        public GuidedFlowCommandState PreviousButtonState { get; set; }

        public GuidedFlowCommandState CancelButtonState { get; set; }

        #endregion DataBinding

        #region Event Raising

        /// <summary>
        /// OperationComplete starts with an empty handler, so it can be invoked without a null
        /// check.
        /// </summary>
        private void RaiseOperationComplete(string operationConstant)
        {
            this.OperationComplete(this, new EventArgs(operationConstant));
        }

        #endregion Event Raising

        #region private helpher

        // save all commands' IsSelected status to GlobalState
        private void SaveAllCommandChangesToGlobalState()
        {
            // Keeps collection order and stores an empty list when nothing is selected.
            var selectedLanguageCommand = new List<CommandToLearn>();
            foreach (var c in LanguageCommands)
            {
                if (c.IsSelected)
                {
                    selectedLanguageCommand.Add(c);
                }
            }
            
            SetStateValue(StateType.GlobalState, "/temp/selectedLanguageCommands", selectedLanguageCommand);
        }

        #endregion private helper functions

        public event EventHandler<EventArgs> OperationComplete = new EventHandler<EventArgs>((s, e) => { });
    }

    /// <summary>
    /// Wraps a LanguageCommand: Name, Id and Group read and write the wrapped object, while
    /// IsSelected is kept here. These members are declared without override, so code that uses the
    /// object as a LanguageCommand reaches the base members instead.
    /// </summary>
    public class SelectableLanguageCommandDecorator : LanguageCommand
    {
        private bool m_IsSelected;        
        private readonly LanguageCommand m_DecoratedLanguageCommand;

        public SelectableLanguageCommandDecorator(LanguageCommand lc)
        {
            m_DecoratedLanguageCommand = lc;
        }

        public bool IsSelected
        {
            get => m_IsSelected;
            set
            {
                m_IsSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }
        public LanguageCommand DecoratedLanguageCommand => m_DecoratedLanguageCommand;

        public string Name { get => m_DecoratedLanguageCommand.Name; set => m_DecoratedLanguageCommand.Name = value; }

        public LanguageCommandId Id { get => m_DecoratedLanguageCommand.Id; set => m_DecoratedLanguageCommand.Id = value; }

        public string Group { get => m_DecoratedLanguageCommand.Group; set => m_DecoratedLanguageCommand.Group = value; }
    }
}
