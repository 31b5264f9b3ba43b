/*
 * Wraps a request to open a dashboard tab. The constructor looks up the matching menu item through
 * DashboardMenuManager, and an optional state object can travel with it.
 */
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Models;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages
{
    public class DashBoardTabNavigationRequest : MessageBase
    {
        public DashboardMenuItem DashboardMenuItem { get; private set; }

        public IState State { get; set; }

        public DashBoardTabNavigationRequest(DashboardTabName tabName)
        {
            DashboardMenuItem = DashboardMenuManager.GetDashboardMenuItem(tabName);
        }

         /// <summary>
         /// Runs the single-argument constructor first, so the menu item is already set before
         /// State is assigned. With the other constructor, State stays null unless a caller sets it
         /// later.
         /// </summary>
         public DashBoardTabNavigationRequest(DashboardTabName tabName, IState state)
             : this(tabName)
            {
               State = state;
            }
    }
}
