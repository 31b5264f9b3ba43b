using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Messages
{
    /// <summary>
    /// Published when the buttons of the remote picture have been (re)built.
    /// </summary>
    public class UIButtonsPopulatedMessage : MessageBase
    {
        public UIButtonsPopulatedMessage(ObservableCollection<UIButton> uiButtons)
        {
            UIButons = uiButtons;
        }

        public ObservableCollection<UIButton> UIButons { get; set; }
    }
}
