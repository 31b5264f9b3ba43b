/*
 * Lets the user pick which of the selected device's inputs to fix, then routes to the next step.
 * StateListChanged must run first. It reads the selected device from global state and throws if
 * there is none. It then binds the input list from the user feature store and starts loading the
 * device's command store behind a busy indicator, which LoadCompleted clears. NavigationNext
 * writes the chosen input into global state as the single command to learn and as the selected
 * input. It goes to "next" when the command store already holds input commands, and to
 * "teach_introduction" otherwise.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Core;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.Models.Device;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    public class FixAnInputViewModel : ViewModel
    {
        private Library.Models.Device.CommandStore m_CommandStore;
        private Library.Models.Device.UserFeatureStore m_FeatureStore;
        /// <summary>
        /// Recorded under "temp/previousview" by NavigationNext.
        /// </summary>
        const string FIXANINPUTVIEW = "FixAnInputView";

        /// <summary>
        /// True exactly when an input is selected. It has no setter, so ResetNextButtonState raises
        /// its change after each SelectedInput assignment.
        /// </summary>
        public bool IsNextButtonEnabled
        {
            get
            {
                if (this.SelectedInput != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        UserInput m_selectedInput;
        public UserInput SelectedInput
        {
            get
            {
                return m_selectedInput;
            }
            set
            {
                m_selectedInput = value;

                RaisePropertyChanged("SelectedInput");
                ResetNextButtonState();
            }
        }



        private string m_viewTitle = String.Empty;
        public string ViewTitle
        {
            get
            {
                return m_viewTitle;
            }
            private set
            {
                m_viewTitle = value;
                RaisePropertyChanged("ViewTitle");
            }
        }

        InputFeature m_inputFeature;
        /// <summary>
        /// The getter substitutes an empty InputFeature whenever the field is null, including after
        /// the store hands back null. Callers such as StateListChanged can then read Inputs without
        /// a null check.
        /// </summary>
        public InputFeature InputFeature
        {
            get
            {
                if (m_inputFeature == null)
                {
                    m_inputFeature = new InputFeature();
                }
                return m_inputFeature;
            }
            private set
            {
                m_inputFeature = value;                
                RaisePropertyChanged("InputFeature");
            }
        }

        ObservableCollection<UserInput> m_deviceInputList;
        /// <summary>
        /// Lazily created, so a binding sees an empty list rather than null before StateListChanged
        /// runs.
        /// </summary>
        public ObservableCollection<UserInput> DeviceInputList
        {
            get
            {
                if (m_deviceInputList == null)
                {
                    m_deviceInputList = new ObservableCollection<UserInput>();
                }
                return m_deviceInputList;
            }
            private set
            {
                m_deviceInputList = value;                
                RaisePropertyChanged("DeviceInputList");
            }
        }

        Web.Data.Web.Device m_device;
        public Web.Data.Web.Device Device
        {
            get
            {
                return m_device;
            }
            private set
            {
                m_device = value;                
                RaisePropertyChanged("Device");
            }
        }

        void ResetNextButtonState()
        {
            RaisePropertyChanged("IsNextButtonEnabled");
        }


        /// <summary>
        /// Executed when the state list has changed
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();

            Device = GlobalState.GetValue<Web.Data.Web.Device>("/temp/selectedDevice");

            m_FeatureStore = StoreFactory<UserFeatureStore>.GetStore(this.State);
            this.InputFeature = m_FeatureStore.InputFeature;
                // Binds the list to the feature's own Inputs collection; the view shows whatever
                // the feature store holds.
                this.DeviceInputList = this.InputFeature.Inputs;
            if (this.Device != null)
            {
                
                // The command store is looked up by device id together with the view state, so
                // each device gets its own store.
                m_CommandStore = StoreFactory<Library.Models.Device.CommandStore>.GetStore(m_device.Id, this.State);
                Library.WFM.Silverlight.Data.UIStateHelper.ShowBusy();
                // Loading finishes through the callback; the busy indicator shown above stays
                // until LoadCompleted hides it.
                m_CommandStore.LoadStore(this.Device.Id, new Action(LoadCompleted));

                // The title resource is a format string that receives the device's display name.
                ViewTitle = String.Format(Tasks_Device_AddDevice_FixAnInputView.ViewTitle, Data.Web.Device.GetName(this.Device));
            }
            else
            {
                // The view cannot work without a selected device, so a missing
                // "/temp/selectedDevice" stops StateListChanged here.
                throw new NullReferenceException("Selected device should not be NULL");
            }
        }

        protected void LoadCompleted()
        {
            Library.WFM.Silverlight.Data.UIStateHelper.HideBusy();
        }

        /// <summary>
        /// Navigate Next
        /// </summary>
        public void NavigationNext()
        {
            
            // Expects SelectedInput to be set, which is the only case in which IsNextButtonEnabled
            // allows Next.
            CommandToLearn commandToLearn = new CommandToLearn();

            commandToLearn.Name = SelectedInput.InputName;
            List<CommandToLearn> commandsToLearn = new List<CommandToLearn>();
            commandsToLearn.Add(commandToLearn);
            GlobalState.SetValue<List<CommandToLearn>>("temp/privateadddevice/commandToLearn", commandsToLearn);

            // Set the current state.
            base.State.Global.SetState<string>("temp/previousview", FIXANINPUTVIEW);

                // This state carries the command store only on the "teach_introduction" route; the
                // "next" route is called without it.
                StateBase state = new StateBase();
                state.SetState<CommandStore>("temp/CommandStore", m_CommandStore);

            UpdateInputInGlobalState();

            // For example, if the loaded store already has 2 input commands, the user goes to
            // "next"; with 0, they start teaching at "teach_introduction".
            if (m_CommandStore.GetInputCommandsCount() > 0)
            {
                Navigate("next");
            }
            else
            {
                Navigate("teach_introduction", state);
            }
        }

        private void UpdateInputInGlobalState()
        {
            // Stores a copy holding only the name and order, not the selected UserInput instance
            // itself.
            UserInput usrInput = new UserInput()
            {
                InputName = SelectedInput.InputName,
                InputOrder = SelectedInput.InputOrder
            };
            GlobalState.SetValue<UserInput>("temp/settings/selectecinput", usrInput);
        }

        /// <summary>
        /// Navigate Cancel
        /// </summary>
        public void NavigateCancel()
        {
            // Clears the pending command list and announces "cancel" through
            // UserInputFeatureHelper before leaving the view.
            GlobalState.SetValue<String>("temp/privateadddevice/commandToLearn", null);
            UserInputFeatureHelper.PublishMessanger("cancel");
            Navigate("cancel");
        }
    }
}
