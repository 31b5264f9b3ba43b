/*
 * Data-contract classes for device features and the IR actions they hold. Each property setter
 * stores a new value only when it differs from the held one, then raises a change notification
 * through the base class. ChannelTuningFeature and InternalStateFeature keep ordered lists of IR
 * actions for the phases of tuning or stepping through states. The delay, device-state, hold and
 * press action classes are what those lists contain. The delay and press actions expose a computed
 * ActionDuration and notify it whenever its source field changes, so bound views refresh both
 * values together.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.Web.Attributes;


namespace Calbelia.Harmony.Web.Data.Web {
    /// <summary>
    /// The ChannelTuning feature describes how to change channels on a device using IR controls.  A device is either tuned 
    /// with the Start, Finish, GreaterThanTen and GreaterThanOneHundred actions.
    /// </summary>
    [DataContractAttribute(Namespace="http://www.remotecontrol.example/2009/08/Harmony.Web.Data.Web/")]
    public class ChannelTuningFeature : DeviceFeature {
        private Int32 m_FixedDigits;
        /// <summary>
        /// All four action lists start null and nothing here creates them, so a caller must assign
        /// a collection before adding actions to it.
        /// </summary>
        private ObservableCollection<AbstractIRAction> m_StartActions;
        private ObservableCollection<AbstractIRAction> m_FinishActions;
        private ObservableCollection<AbstractIRAction> m_GreaterTenActions;
        private ObservableCollection<AbstractIRAction> m_GreaterHundredActions;
       
        /// <summary>
        /// Is a list of AbstractIRAction derived classes describing the IR actions for beginning tuning on a device.
        /// </summary>
        [DataMember()]
        public virtual System.Collections.ObjectModel.ObservableCollection<AbstractIRAction> StartActions {
            get {
                return this.m_StartActions;
            }
            set {
                // ObservableCollection does not overload !=, so this compares references.
                // Assigning the same instance raises nothing, and adding or removing items inside
                // the held collection never raises StartActions from here.
                if ((this.m_StartActions != value)) {
                    this.m_StartActions = value;

                    OnPropertyChanged("StartActions");
                }
            }
        }

        /// <summary>
        /// Is a list of AbstractIRAction derived classes describing the IR actions for finalizing a device's tuning.
        /// </summary>
        /// 
        [DataMember()]
        public virtual System.Collections.ObjectModel.ObservableCollection<AbstractIRAction> FinishActions {
            get {
                return this.m_FinishActions;
            }
            set {
                if ((this.m_FinishActions != value)) {
                    this.m_FinishActions = value;
                    // The field is written before the notification, so handlers that read
                    // FinishActions in response already see the new list.
                    OnPropertyChanged("FinishActions");

                }
            }
        }

        /// <summary>
        /// Is a list of AbstractIRAction derived classes describing the IR actions for changing to a channel greater than 
        /// 10 for a device.
        /// </summary>
        [DataMember()]
        public virtual System.Collections.ObjectModel.ObservableCollection<AbstractIRAction> GreaterTenActions {
            get {
                return this.m_GreaterTenActions;
            }
            set {
                // Same reference test as StartActions: only replacing the whole list raises
                // GreaterTenActions.
                if ((this.m_GreaterTenActions != value)) {
                    this.m_GreaterTenActions = value;
                    OnPropertyChanged("GreaterTenActions");

                }
            }
        }

        /// <summary>
        /// Is a list of AbstractIRAction derived classes describing the IR actions for changing to a channel greater than 
        /// 100 for a device.
        /// </summary>
        [DataMember()]
        public virtual System.Collections.ObjectModel.ObservableCollection<AbstractIRAction> GreaterHundredActions {
            get {
                return this.m_GreaterHundredActions;
            }
            set {
                if ((this.m_GreaterHundredActions != value)) {
                    this.m_GreaterHundredActions = value;
                    OnPropertyChanged("GreaterHundredActions");

                }
            }
        }
        /// <summary>
        /// Starts at 0 until assigned. Unlike the action lists it has no DataMember attribute, so
        /// the DataContractSerializer leaves it out of the serialized form of this data contract.
        /// </summary>
        public Int32 FixedDigits {
            get {
                return m_FixedDigits;
            }
            set {
                // Int32 != compares values, so writing 3 over an existing 3 raises no event.
                if ((this.m_FixedDigits!= value)) {
                    this.m_FixedDigits= value;
                    OnPropertyChanged("FixedDigits");
                }
            }
        }
    }

    /// <summary>
    /// An internal state describes the states of an internal variable for a device. Each State includes a collection of AbstractIRAction
    /// derived class instances that describe the IR Actions used when switch to the state.
    /// </summary>
    [DataContractAttribute(Namespace = "http://www.remotecontrol.example/2009/08/Harmony.Web.Data.Web/")]
    public class InternalStateFeature : DeviceFeature
    {
        /// <summary>
        /// Each of these backing fields starts null (ValueDelay as a null int?), and the properties
        /// below swap whole references rather than editing contents.
        /// </summary>
        private ObservableCollection<AbstractIRAction> FinishActionsField;

        private ObservableCollection<AbstractIRAction> NextActionsField;

        private ObservableCollection<AbstractIRAction> PreviousActionsField;

        private ObservableCollection<AbstractIRAction> ResetActionsField;

        private ObservableCollection<AbstractIRAction> StartActionsField;

        private string StateNameField;

        private ObservableCollection<StateValue> StateValuesField;

        private System.Nullable<int> ValueDelayField;


        /// <remarks/>
        [DataMember()]
        public ObservableCollection<AbstractIRAction> FinishActions
        {
            get
            {
                return this.FinishActionsField;
            }
            set
            {
                // ReferenceEquals makes this an identity test, so a different collection holding
                // the same actions still counts as a change and raises FinishActions.
                if ((object.ReferenceEquals(this.FinishActionsField, value) != true))
                {
                    this.FinishActionsField = value;
                    this.OnPropertyChanged("FinishActions");
                }
            }
        }

        /// <remarks/>
        [DataMember()]
        public ObservableCollection<AbstractIRAction> NextActions
        {
            get
            {
                return this.NextActionsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.NextActionsField, value) != true))
                {
                    this.NextActionsField = value;
                    this.OnPropertyChanged("NextActions");
                }
            }
        }

        /// <remarks/>
        [DataMember()]
        public ObservableCollection<AbstractIRAction> PreviousActions
        {
            get
            {
                return this.PreviousActionsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PreviousActionsField, value) != true))
                {
                    this.PreviousActionsField = value;
                    this.OnPropertyChanged("PreviousActions");
                }
            }
        }

        /// <remarks/>
        [DataMember()]
        public ObservableCollection<AbstractIRAction> ResetActions
        {
            get
            {
                return this.ResetActionsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ResetActionsField, value) != true))
                {
                    this.ResetActionsField = value;
                    this.OnPropertyChanged("ResetActions");
                }
            }
        }

        /// <remarks/>
        [DataMember()]
        public ObservableCollection<AbstractIRAction> StartActions
        {
            get
            {
                return this.StartActionsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.StartActionsField, value) != true))
                {
                    this.StartActionsField = value;
                    this.OnPropertyChanged("StartActions");
                }
            }
        }

        /// <remarks/>
        [DataMember()]
        public string StateName
        {
            get
            {
                return this.StateNameField;
            }
            set
            {
                // For strings, ReferenceEquals is stricter than ==. Two equal names built
                // separately are different instances, so assigning an equal but distinct string
                // still replaces the field and raises StateName.
                if ((object.ReferenceEquals(this.StateNameField, value) != true))
                {
                    this.StateNameField = value;
                    this.OnPropertyChanged("StateName");
                }
            }
        }

        /// <remarks/>
        [DataMember()]
        public ObservableCollection<StateValue> StateValues
        {
            get
            {
                return this.StateValuesField;
            }
            set
            {
                if ((object.ReferenceEquals(this.StateValuesField, value) != true))
                {
                    this.StateValuesField = value;
                    this.OnPropertyChanged("StateValues");
                }
            }
        }

        /// <remarks/>
        [DataMember()]
        public System.Nullable<int> ValueDelay
        {
            get
            {
                return this.ValueDelayField;
            }
            set
            {
                // Nullable Equals compares by value and treats two nulls as equal. Null over null
                // or 5 over 5 raises nothing, while null over 5 raises ValueDelay.
                if ((this.ValueDelayField.Equals(value) != true))
                {
                    this.ValueDelayField = value;
                    this.OnPropertyChanged("ValueDelay");
                }
            }
        }
    }

    /// <summary>
    /// The IRDelayAction class encapsulates the IR delay action.
    /// </summary>
    [DataContractAttribute(Namespace="http://www.remotecontrol.example/2009/08/Harmony.Web.Data.Web/")]
    public class IRDelayAction : AbstractIRAction {
        
        private int m_Delay;

        [DataMember()]
        public virtual int Delay {
            get {
                return this.m_Delay;
            }
            set {
                // Delay and ActionDuration are raised together because ActionDuration reads
                // m_Delay directly. Without the second call, bindings on ActionDuration would not
                // refresh when the delay changes.
                if ((this.m_Delay.Equals(value) != true)) {
                    this.m_Delay = value;
                    RaisePropertyChanged("Delay");
                    RaisePropertyChanged("ActionDuration");
                }
            }
        }

        [NonWebConvertable]
        public override double ActionDuration
        {
            get
            {
                // Returns the delay unscaled: a Delay of 500 gives an ActionDuration of 500.0,
                // whereas IRPressAction divides its Duration by 1000.
                return m_Delay;
            }
        }

    }
    
    /// <summary>
    /// The IRDevAction class encapsulates the IR device action.DevAction allows the state changing of the device in the start/complete section of a M4
    /// </summary>
    [DataContractAttribute(Namespace = "http://www.remotecontrol.example/2009/08/Harmony.Web.Data.Web/")]
    public class IRDevAction : AbstractIRAction
    {

        private DevActionType m_DevActionType;

        private string m_StateName;

        private string m_StateValue;

        /// <remarks/>
        [DataMember()]
        public virtual DevActionType DevActionType
        {
            get
            {
                return this.m_DevActionType;
            }
            set
            {
                // Equals on the enum compares values, so re-setting the current action type raises
                // nothing.
                if ((this.m_DevActionType.Equals(value) != true))
                {
                    this.m_DevActionType = value;
                    RaisePropertyChanged("DevActionType");
                }
            }
        }

        /// <remarks/>
        [DataMember()]
        public virtual string StateName
        {
            get
            {
                return this.m_StateName;
            }
            set
            {
                // String != compares contents, so an equal string from another source leaves the
                // field alone and raises nothing, unlike InternalStateFeature.StateName. A null
                // and an empty string still count as different.
                if ((this.m_StateName != value))
                {
                    this.m_StateName = value;
                    RaisePropertyChanged("StateName");
                }
            }
        }

        [DataMember()]
        public virtual string StateValue
        {
            get
            {
                return this.m_StateValue;
            }
            set
            {
                if ((this.m_StateValue != value))
                {
                    this.m_StateValue = value;
                    RaisePropertyChanged("StateValue");
                }
            }
        }
    }

    /// <summary>
    /// IRHoldAction encapsulates the IR action of holding a IR signal for duration that is specified outside of Harmony.
    /// </summary>
    [DataContractAttribute(Namespace="http://www.remotecontrol.example/2009/08/Harmony.Web.Data.Web/")]
    public class IRHoldAction : AbstractIRAction {
        
        private string m_IRCommandName;

        [DataMember()]
        public virtual string IRCommandName {
            get {
                return this.m_IRCommandName;
            }
            set {
                // Value comparison on the command name. This class stores no hold length and adds
                // no ActionDuration override of its own.
                if ((this.m_IRCommandName != value)) {
                    this.m_IRCommandName = value;
                    RaisePropertyChanged("IRCommandName");
                }
            }
        }
    }

    /// <summary>
    /// The IRPressAction encapsulates the IR action of pressing and letting go.
    /// </summary>
    [DataContractAttribute(Namespace="http://www.remotecontrol.example/2009/08/Harmony.Web.Data.Web/")]
    public class IRPressAction : AbstractIRAction {

        private string m_IRCommandName;

        private int m_Duration;

        [DataMember()]
        public virtual string IRCommandName
        {
            get
            {
                return this.m_IRCommandName;
            }
            set
            {
                if ((this.m_IRCommandName != value))
                {
                    this.m_IRCommandName = value;
                    RaisePropertyChanged("IRCommandName");
                }
            }
        }

        [DataMember()]
        public virtual int Duration {
            get {
                return this.m_Duration;
            }
            set {
                // ActionDuration is raised as well, since it is computed from m_Duration.
                if ((this.m_Duration.Equals(value) != true)) {
                    this.m_Duration = value;
                    RaisePropertyChanged("Duration");
                    RaisePropertyChanged("ActionDuration");
                }
            }
        }

        [NonWebConvertable]
        public override double ActionDuration
        {
            get
            {
                // Converting to double before dividing avoids integer division. A Duration of 250
                // gives 0.25, where 250 / 1000 in int arithmetic would give 0.
                return Convert.ToDouble(m_Duration) / 1000;
            }
        }
    }


    /// <summary>
    /// Groups string keys for remote settings as compile-time constants. A const value is copied
    /// into each caller when that caller compiles, so changing one of these strings requires
    /// rebuilding its callers.
    /// </summary>
    public class RemoteSettingConstants
    {
        public const string GLOW_TIME="GlowTime";
        public const string TILT_SENSOR = "TiltSensor";
        public const string REMOTE_ASSISTANT = "RemoteAssistant"; 
    }
}
