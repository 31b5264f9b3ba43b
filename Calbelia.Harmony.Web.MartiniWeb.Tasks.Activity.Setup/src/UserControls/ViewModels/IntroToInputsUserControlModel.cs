using System.Collections.ObjectModel;
using System.Text;
using System.Windows.Browser;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    /// <summary>
    /// Guided-flow screen that names the activity and lists the devices with more than one input.
    /// Navigation is reported only through OperationComplete, with "Next", "Previous" or "Cancel"
    /// as the argument.
    /// </summary>
    public class IntroToInputsUserControlModel : ViewModel, IGuidableViewModel
    {
        #region Private Fields
        private ActivityStore activityStore;
        string m_CommaSeparatedInputDevicesList;
        string m_SecondaryTitle1;
        string m_TitleText;
        string m_InstructionText;
        #endregion

        #region ViewModel members

        /// <summary>
        /// This method gets called from the base class, ViewModel.StateListChanged, after this
        /// class's TaskContext has set a new StateList as its value.
        /// </summary>
        protected override void StateListChanged()
        {
            // Always call the base class method to ensure necessary behavior occurs. This is important.
            base.StateListChanged();

            // Get ActivityStore from State list. In guided flow, this is stored in temp folder to begin with.
            activityStore = base.State.Task.GetState<ActivityStore>( "temp/activityStore" );

            // Assign pass-through role to unused inputs on devices with multiple inputs
            activityStore.AssignPassThroughRoleToUnusedDevices();

            // The device list is read after the pass-through assignment above, so it reflects the
            // store as that call left it.
            Data.Web.Activity activity = activityStore.GetActivity();
            ObservableCollection<Device> devicesWithMultipleInputs = activityStore.GetDevicesWithMultipleInputs();
            // Assigning this property also rebuilds InstructionText through its setter, so
            // InstructionText is never set directly here.
            CommaSeparatedInputDevicesList = GetCommaSeparatedInputDevicesList(
                devicesWithMultipleInputs, "<b>{0}</b>" );
            TitleText = Resources.Tasks_Activity_Setup_IntroToInputsUserControl.TitleTextFormat( activity.Name );
            SecondaryTitle1 = Resources.Tasks_Activity_Setup_IntroToInputsUserControl.SecondaryTitle1;
        }
        #endregion

        #region Public Commands & Bound Fields
        public string CommaSeparatedInputDevicesList
        {
            get
            {
                return m_CommaSeparatedInputDevicesList;
            }
            set
            {
                // InstructionText is rebuilt only when the list text actually changes; assigning
                // the same string again leaves it as is and raises no notification.
                if ( m_CommaSeparatedInputDevicesList != value )
                {
                    m_CommaSeparatedInputDevicesList = value;
                    InstructionText = Resources.Tasks_Activity_Setup_IntroToInputsUserControl.InstructionTextFormat(
                        m_CommaSeparatedInputDevicesList);
                    RaisePropertyChanged( "CommaSeparatedInputDevicesList" );
                }
            }
        }

        public string SecondaryTitle1
        {
            get
            {
                return m_SecondaryTitle1;
            }
            set
            {
                if ( m_SecondaryTitle1 != value )
                {
                    m_SecondaryTitle1 = value;
                    RaisePropertyChanged( "SecondaryTitle1" );
                }
            }
        }

        public string TitleText
        {
            get
            {
                return m_TitleText;
            }
            set
            {
                if ( m_TitleText != value )
                {
                    m_TitleText = value;
                    RaisePropertyChanged( "TitleText" );
                }
            }
        }

        public string InstructionText
        {
            get
            {
                return m_InstructionText;
            }
            set
            {
                // Unlike the other fields, every assignment raises PropertyChanged, even when the
                // value is unchanged.
                m_InstructionText = value;
                RaisePropertyChanged("InstructionText");
            }
        }
        #endregion
        #region Public Methods

        public void Next()
        {
            RaiseOperationComplete( new EventArgs<string>("Next") );
        }

        public void Previous()
        {
            RaiseOperationComplete( new EventArgs<string>("Previous") );
        }

        public void Cancel()
        {
            // It is guided mode so Cancel button will not be used.
            RaiseOperationComplete( new EventArgs<string>( "Cancel") );
        }

        /// <summary>
        /// Gets and sets the state of the Next button in a guided flow Task
        /// </summary>
        public GuidedFlowCommandState NextButtonState
        {
            get
            {
                // The state of the Next button is always Enabled in from this class
                return GuidedFlowCommandState.Enabled;
            }
            // The value is ignored; the button stays Enabled whatever a caller assigns.
            set { }
        }

        /// <summary>
        /// Gets and sets the state of the Previous button in a guided flow Task
        /// </summary>
        public GuidedFlowCommandState PreviousButtonState
        {
            get
            {
                // The state of the Previous button is always Enabled in from this class
                return GuidedFlowCommandState.Enabled;
            }
            set { }
        }

        public GuidedFlowCommandState CancelButtonState
        {
            get
            {
                // The state of the Cancel button is always Enabled in from this class
                return GuidedFlowCommandState.Enabled;
            }
            set { }
        }

        public event System.EventHandler<EventArgs<string>> OperationComplete;

        private void RaiseOperationComplete( EventArgs<string> e )
        {
            // With no subscriber the navigation request is dropped silently.
            if ( OperationComplete != null )
            {
                OperationComplete( this, e );
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Gets the comma separated list of inputs on devices that have more than one input device.
        /// </summary>
        /// <param name="devicesWithInputs">List of devices being added in this task</param>
        /// <param name="itemFormat">Indicates the String's formatting</param>
        /// <returns>A string that contains the list of inputs separated by commas on devices that have more than one input device</returns>
        private string GetCommaSeparatedInputDevicesList(ObservableCollection<Device> devicesWithInputs, string itemFormat)
        {
            // Builds a natural-language list with no comma before the final "and". With itemFormat
            // "<b>{0}</b>" and devices A, B, C the result is "<b>A</b>, <b>B</b> and <b>C</b>".
            // With A, B it is "<b>A</b> and <b>B</b>". One device gives "<b>A</b>", and an empty
            // collection gives "".
            var inputDevicesSeparatedByCommaStringBuilder = new StringBuilder();
            // Stops one short of the end because the last device is appended after the localized
            // "and".
            for(int i = 0; i < devicesWithInputs.Count-1; i++)
            {
                if (i == 0)
                {
                    inputDevicesSeparatedByCommaStringBuilder.Append(string.Format(itemFormat, devicesWithInputs[i].Name));
                }
                else
                {
                    inputDevicesSeparatedByCommaStringBuilder.Append(
                        string.Format(", {0}", string.Format(itemFormat, devicesWithInputs[i].Name)));
                }
            }

            if(devicesWithInputs.Count > 0)
            {
                // The "and" is added only when an earlier device was written, so a single device
                // stands alone.
                if (inputDevicesSeparatedByCommaStringBuilder.Length > 0)
                {
                    // add an "and" as the last one and then add the last device.
                    string trilingualResourceString = Resources.Tasks_Activity_Setup_IntroToInputsUserControl.and;
                    inputDevicesSeparatedByCommaStringBuilder.Append(" ").Append(trilingualResourceString).Append(
                        " ");
                }
                inputDevicesSeparatedByCommaStringBuilder.Append(string.Format(itemFormat, devicesWithInputs[devicesWithInputs.Count-1].Name));
            }
            
            return inputDevicesSeparatedByCommaStringBuilder.ToString();
        }
        #endregion
    }
}
