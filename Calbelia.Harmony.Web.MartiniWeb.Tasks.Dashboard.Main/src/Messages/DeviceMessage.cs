/*
 * Declares device and dashboard messages derived from MessageBase, which senders fill in and
 * receivers read. Some carry a Device or Remote from the web data layer. Others carry a condition
 * string, a state object or error popup text. TouchUserControlRequest picks its action from a
 * nested enum. Most types only hold values, and when a constructor leaves a member unset it keeps
 * its default until a caller assigns it.
 */
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;
 


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Remote = Calbelia.Harmony.Web.Data.Web.Remote;

    public class ButtonCustomizationRequest : MessageBase
    {
        public Device Device { get; set; }
    }

    public class DeviceDeleteRequest : MessageBase
    {
        public Device Device { get; set; }
    }

    /// <summary>
    /// Its flag can be set only through the constructor, so a receiver reads the value exactly as
    /// the sender created it.
    /// </summary>
    public class FavoriteChannelAlreadySetup : MessageBase
    {
        private bool  m_isFavoriteSetup;

        public bool IsFavoriteSetup
        {
            get { return m_isFavoriteSetup; }
        }

        public FavoriteChannelAlreadySetup(bool isSetup)
        {
            m_isFavoriteSetup = isSetup;
        }
    }

    public class FavoriteChannelListMessage : MessageBase
    {
        /// <summary>
        /// Holds the caller's dictionary itself, not a copy. Changes the sender makes after
        /// creating the message can be seen by any receiver, and a null argument is kept as null.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, object> ParameterList { get; private set; }

        public FavoriteChannelListMessage(System.Collections.Generic.Dictionary<string, object> parameterList)
        {
            ParameterList = parameterList;
        }
    }

    public class FavoriteChannelRequest : MessageBase
    {
    }

    public class ManageFavoriteChannelRequest : MessageBase
    {
    }

    public class MolsonSettingsNavigationRequest : MessageBase
    {
        public string Condition { get; set; }
        /// <summary>
        /// Condition is whatever string the sender passes, null included.
        /// </summary>
        public MolsonSettingsNavigationRequest(string condition)
        {
            Condition = condition;
        }

         /// <summary>
         /// Leaves Condition null so the sender can assign it afterwards.
         /// </summary>
         public MolsonSettingsNavigationRequest()
        {
         
        }
    }

    public class SlideOutKeyboardDongleSwitchRequest : MessageBase
    {
        public string Condition { get; set; }
        public SlideOutKeyboardDongleSwitchRequest(string condition)
        {
            Condition = condition;
        }

        public SlideOutKeyboardDongleSwitchRequest()
        {
        }
    }

    public class SonosRefreshNavigationRequest : MessageBase
    {
        public SonosRefreshNavigationRequest()
        {
        }
    }

    public class SwitchButtonsControlMessage : MessageBase
    {
        /// <summary>
        /// Together with ButtonControlSwitchMode, names the remote to switch to and how; both stay
        /// at their defaults unless set.
        /// </summary>
        public Remote SwitchToRemote { get; set; }

        public ButtonControlSwitchMode ButtonControlSwitchMode { get; set; }
    }

    public class SyncConflictCheckViewCloseRequest : MessageBase
    {
        /// <summary>
        /// Stores the user's decision at construction. The setter stays public, so a receiver can
        /// still replace it.
        /// </summary>
        public SyncConflictCheckViewCloseRequest(SyncConflictUserDecision syncConflictUserDecision)
        {
            SyncConflictUserDecision = syncConflictUserDecision;
        }

        public SyncConflictUserDecision SyncConflictUserDecision { get; set; }
    }

    public class SyncRequiredRequest : MessageBase
    {
        public SyncRequiredRequest()
        {
        }
    }

    public class TouchUserControlRequest : MessageBase
    {
        /// <summary>
        /// None is the first member and therefore the default. A new request whose Request field is
        /// not assigned reads as None.
        /// </summary>
        public enum RequestType
        {
            None,
            ViewThermostats,
            RefreshThermostats,
            EditZDevice,
        }

        /// <summary>
        /// Public fields rather than properties. The constructor that takes devices sets only this
        /// field, and the other one leaves it null.
        /// </summary>
        public ObservableCollection<AutomationDevice> NestDevices;

        
        /// <summary>
        /// Tells the receiver which action to take. It keeps the None default until the sender
        /// assigns it.
        /// </summary>
        public TouchUserControlRequest.RequestType Request;

        /// <summary>
        /// Stays null unless the sender assigns it, because no constructor sets it.
        /// </summary>
        public string NestName;

        public TouchUserControlRequest()
        {
        }

        public TouchUserControlRequest(ObservableCollection<AutomationDevice> nestDevices)
        {
            NestDevices = nestDevices;
        }
    }

    public class WFMNavigationRequest : MessageBase
    {
        public string Condition { get; set; }

        public StateBase State { get; set; }

        /// <summary>
        /// Passes null as the state through the two-argument constructor, so both properties are
        /// still assigned in one place.
        /// </summary>
        public WFMNavigationRequest(string condition)
            : this(condition, null)
        {}


         /// <summary>
         /// Leaves both Condition and State null for the sender to fill in.
         /// </summary>
         public WFMNavigationRequest()
        {}

        public WFMNavigationRequest(string condition, StateBase state)
        {
            Condition = condition;
            State = state;
        }
    }

    /// <summary>
    /// Reports the end of a device edit. The three-argument constructor fills in only the error
    /// popup fields, so EditDevice stays null unless it is set separately.
    /// </summary>
    public class ZDeviceEditCompleted : MessageBase
    {
        public bool IsErrorPopup { get; set; }

        public string ErrorPopupTitle { get; set; }

        public string ErrorPopupInfo1 { get; set; }

         public Device EditDevice { get; set; }

        public ZDeviceEditCompleted()
        {
        }

        /// <summary>
        /// For example, (true, title, info) sets IsErrorPopup to true and stores the two strings
        /// exactly as given.
        /// </summary>
        public ZDeviceEditCompleted(bool isErrorPopup, string errorPopupTitle, string errorPopupInfo1)
        {
            IsErrorPopup = isErrorPopup;
            ErrorPopupTitle = errorPopupTitle;
            ErrorPopupInfo1 = errorPopupInfo1;
        }
    }

    public class ZwaveDeletePopupRequest : MessageBase
    {
        public Device Device { get; set; }
    }

}
