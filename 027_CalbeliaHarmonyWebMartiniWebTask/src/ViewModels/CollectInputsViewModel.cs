using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Models.Device;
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

        public bool IsDiscreteInput { get { return CurrentInputType == InputType.DISCRETE; } }

        public bool IsMenuDiscreteInput { get { return CurrentInputType == InputType.MenuDiscrete; } }

        public bool IsMenuToggle { get { return CurrentInputType == InputType.MenuToggle; } }

        protected override void StateListChanged()
        {
            base.StateListChanged();
            PrivateDevice = DeviceOperationHelper.GetTempDeviceFromState();
        }

        /// <summary>
        /// Fills your list from the device's input feature, in input order.
        /// </summary>
        public void LoadInputs()
        {
            if (PrivateDevice == null)
            {
                PrivateDevice = DeviceOperationHelper.GetTempDeviceFromState();
            }
            YourInputList.Clear();
            if (PrivateDevice == null || PrivateDevice.InputFeature == null || PrivateDevice.InputFeature.Inputs == null)
            {
                return;
            }
            foreach (UserInput input in PrivateDevice.InputFeature.Inputs.OrderBy(inp => inp.InputOrder))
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
        /// the power and reset step lists and the device's save saves.
        /// </summary>
        private void SaveInputs()
        {
            if (PrivateDevice != null && PrivateDevice.InputFeature != null)
            {
                PrivateDevice.InputFeature.Inputs = new ObservableCollection<UserInput>(
                    YourInputList.Select((input, index) => new UserInput { InputName = input.Name, InputOrder = index }));
                StoreFactory<UserFeatureStore>.GetStore(State).InputFeature.Inputs = PrivateDevice.InputFeature.Inputs;
            }
        }

        public void Next()
        {
            SaveInputs();
            if (GlobalState.IsReturningUserFlow)
            {
                if (YourInputList.Count > 1 && (CurrentInputType == InputType.DISCRETE || CurrentInputType == InputType.SEQUENCED))
                {
                    Navigate("confirminputs");
                }
                else if (IsScartCapable)
                {
                    Navigate("nexttoscartview");
                }
                else
                {
                    Navigate("deviceadded");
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
            Navigate("inputselection");
        }

        public void OpenMissingInputView()
        {
            Navigate("inputselection");
        }

        public void OpenFixInputView()
        {
            Navigate("inputselection");
        }
    }
}
