/*
 * Three message types: RenameDevice keeps the selected device in a static property rather than on
 * the message, ShowCommandRequired carries nothing, and UpdateDeviceRequestMessage carries an
 * action string and a string callback.
 */
using System;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages
{
    using Data = Calbelia.Harmony.Web.Data;
    public class RenameDevice : MessageBase
    {
        /// <summary>
        /// Static, so one value is shared by every RenameDevice and stays null until it is set.
        /// </summary>
        public static Data.Web.Device SelectedDevice { get; set; }
    }

    public class ShowCommandRequired : MessageBase
    {
    }

    public class UpdateDeviceRequestMessage : MessageBase
    {
        public string UpdateAction { get; set; }

        public Action<string> CallBack { get; set; }
    }
}
