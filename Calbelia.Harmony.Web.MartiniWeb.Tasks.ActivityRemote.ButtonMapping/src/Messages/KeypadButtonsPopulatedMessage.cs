using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Messages
{
    /// <summary>
    /// Published when the keypad buttons have been (re)built.
    /// </summary>
    public class KeypadButtonsPopulatedMessage : MessageBase
    {
        public ObservableCollection<KeypadButton> KeypadButtons { get; set; }
    }
}
