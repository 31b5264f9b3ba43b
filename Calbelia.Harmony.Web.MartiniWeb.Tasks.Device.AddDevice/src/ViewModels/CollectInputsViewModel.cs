using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.Models.Messages;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;

    /// <summary>
    /// The inputs of the device being added: the common inputs to drag from and the device's own list.
    /// </summary>
    public class CollectInputsViewModel : ViewModel
    {
        private Data.Web.Device m_PrivateDevice;
        private readonly ObservableCollection<DragInputBase> m_CommonInputList = new ObservableCollection<DragInputBase>();
        private readonly ObservableCollection<DragInputBase> m_YourInputList = new ObservableCollection<DragInputBase>();

        public Data.Web.Device PrivateDevice
        {
            get { return m_PrivateDevice; }
            set
            {
                if (m_PrivateDevice != value)
                {
                    m_PrivateDevice = value;
                    RaisePropertyChanged("PrivateDevice");
                }
            }
        }

        public ObservableCollection<DragInputBase> CommonInputList { get { return m_CommonInputList; } }

        public ObservableCollection<DragInputBase> YourInputList { get { return m_YourInputList; } }

        public bool IsScartCapable { get; set; }

        private InputType CurrentInputType
        {
            get { return PrivateDevice != null && PrivateDevice.InputFeature != null ? PrivateDevice.InputFeature.InputType : default(InputType); }
        }

        public bool IsDiscreteInput { get { return CurrentInputType == InputType.Discrete; } }

        public bool IsMenuDiscreteInput { get { return CurrentInputType == InputType.MenuDiscrete; } }

        public bool IsMenuToggle { get { return CurrentInputType == InputType.MenuToggle; } }

        protected override void StateListChanged()
        {
            base.StateListChanged();
            PrivateDevice = DeviceOperationHelper.GetTempDeviceFromState();
            // as the power and reset step asks: a device with inputs, in a country where SCART is the usual connector
            IsScartCapable = ScartCableInfoProvider.IsScartQuestionApplicable(InputFeature, PrivateDevice, GlobalState.Account.Properties.CountryType);
        }

        /// <summary>
        /// The input feature listed: a returning user's device's saved one (the feature store's), else the device's.
        /// </summary>
        private InputFeature InputFeature
        {
            get { return GlobalState.IsReturningUserFlow ? StoreFactory<UserFeatureStore>.GetStore(State).InputFeature : PrivateDevice == null ? null : PrivateDevice.InputFeature; }
        }

        /// <summary>
        /// Fills your list from the input feature, in input order.
        /// </summary>
        public void LoadInputs()
        {
            if (PrivateDevice == null)
            {
                PrivateDevice = DeviceOperationHelper.GetTempDeviceFromState();
            }
            YourInputList.Clear();
            if (InputFeature == null || InputFeature.Inputs == null)
            {
                return;
            }
            foreach (UserInput input in InputFeature.Inputs.OrderBy(inp => inp.InputOrder))
            {
                YourInputList.Add(GetNewInput(input.InputName));
            }
        }

        public DragInputBase GetNewInput(string name)
        {
            return new DragInputBase { Name = name, Index = YourInputList.Count };
        }

        public void AddInputCommand(string name)
        {
            YourInputList.Insert(0, GetNewInput(name));
        }

        /// <summary>
        /// Your list, in its order, on the device's input feature and on the feature store's, which
        /// the power and reset step lists and the device's save saves; an input listed before keeps its commands.
        /// </summary>
        private void SaveInputs()
        {
            if (PrivateDevice != null && PrivateDevice.InputFeature != null)
            {
                var listed = InputFeature.Inputs ?? new ObservableCollection<UserInput>();
                PrivateDevice.InputFeature.Inputs = new ObservableCollection<UserInput>(YourInputList.Select((input, index) =>
                {
                    UserInput kept = listed.FirstOrDefault(old => old.InputName == input.Name) ?? new UserInput { InputName = input.Name };
                    kept.InputOrder = index;
                    return kept;
                }));
                StoreFactory<UserFeatureStore>.GetStore(State).InputFeature.Inputs = PrivateDevice.InputFeature.Inputs;
            }
        }

        public void Next()
        {
            SaveInputs();
            if (GlobalState.IsReturningUserFlow)
            {
                // the input it returns to is asked on the power and reset step, which saves
                if (YourInputList.Count > 1 && (CurrentInputType == InputType.Discrete || CurrentInputType == InputType.SEQUENCED))
                {
                    Navigate("nexttopowerreset");
                }
                else if (IsScartCapable)
                {
                    Navigate("nexttoscartview");
                }
                else
                {
                    // Finish: the device's inputs saved
                    UIStateHelper.SuspendUI();
                    Messenger.Publish(new UpdateDeviceRequestMessage { State = State, UpdateAction = "Input", CallBack = result => { UIStateHelper.ResumeUI(); Navigate("nexttodevicesummary"); } });
                }
            }
            else
            {
                Navigate("nexttopowerreset");
            }
        }

        public void Cancel()
        {
        }

        public void NavigateToReturningFlowDiscreteInputAdd(UserInput input, int index)
        {
            input.InputOrder = index;
            GlobalState.SetValue<UserInput>("temp/settings/selectecinput", input);
            NavigateToInputPage("inputcommandselection");
        }

        public void OpenMissingInputView()
        {
            NavigateToInputPage("missinginput");
        }

        public void OpenFixInputView()
        {
            NavigateToInputPage("fixinput");
        }

        /// <summary>
        /// The input pages tell how they ended (TeachIrCompletedMessage): on success the input they set up (with its
        /// command) joins the device's saved inputs, in place of one of its name.
        /// </summary>
        private void NavigateToInputPage(string outcome)
        {
            Messenger.Unsubscribe<TeachIrCompletedMessage>(InputPageCompleted);
            Messenger.Subscribe<TeachIrCompletedMessage>(InputPageCompleted);
            SaveInputs();
            Navigate(outcome);
        }

        private void InputPageCompleted(TeachIrCompletedMessage message)
        {
            Messenger.Unsubscribe<TeachIrCompletedMessage>(InputPageCompleted);
            var input = GlobalState.GetValue<UserInput>("temp/settings/selectecinput");
            if (message.Status != "success" || input == null)
            {
                return;
            }
            var inputs = InputFeature.Inputs;
            UserInput old = inputs.FirstOrDefault(i => i.InputName == input.InputName);
            inputs.Remove(old);
            inputs.Insert(System.Math.Min(old == null ? input.InputOrder : old.InputOrder, inputs.Count), input);
            for (int i = 0; i < inputs.Count; i++)
            {
                inputs[i].InputOrder = i;
            }
        }
    }
}
