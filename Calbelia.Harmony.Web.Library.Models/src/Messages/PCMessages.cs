using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using System;

namespace Calbelia.Harmony.Web.Library.Models.Messages
{
    public class ExactDeviceMatchCompletedMessage : MessageBase { }
    public class ActivityIconsLoadedMessage : MessageBase { }
    public class FirmwareUpdateOnlyCompletedMessage : MessageBase { }
    public class AccountListUpdatedMessage : MessageBase { }

    public class DeleteCommandMessage : MessageBase
    {
        public LanguageCommand CommandName { get; set; }
    }

    public class HouseholdRetreivedMessage : MessageBase { }

    /// <summary>
    /// Asks for one device to be swapped for another; CallBack runs when the swap is handled.
    /// </summary>
    public class ReplaceDeviceRequest : MessageBase
    {
        public DeviceId ExistingDeviceId { get; set; }
        public DeviceId ReplacementDeviceId { get; set; }
        public Action CallBack { get; set; }
    }

    /// <summary>
    /// RevertAction should hold one of the three constants below so the handler can pick its path.
    /// </summary>
    public class RevertDeviceRequestMessage : MessageBase
    {
        //Determins if we are reverting a device due to a potential syncing error or the user wants to reset the device
        public const string Revert = "Revert";
        //Determins if we are reverting a device and then updating the language in case of an error
        public const string RevertOrUpdate = "RevertOrUpdate";
        //Determins if we are updating the language on the device after a failure to update
        public const string UpdateLanguage = "UpdateLanguage";
        public string RevertAction { get; set; }
        public GlobalLanguageVersionId GlobalLanguageVersionId { get; set; }
        public Action CallBack { get; set; }
    }

    public class SyncCompleteRequestMessage : MessageBase { }

    public class SyncProgressValueMessage : MessageBase { }

    public class AvailableActivitiesChangedMessage : MessageBase { }

    /// <summary>
    /// UpdateAction is passed back as text to CallBack along with the state list.
    /// </summary>
    public class UpdateDeviceRequestMessage : MessageBase
    {
        public Action<string> CallBack { get; set; }
        public string UpdateAction { get; set; }
        public StateList State { get; set; }
    }
}
