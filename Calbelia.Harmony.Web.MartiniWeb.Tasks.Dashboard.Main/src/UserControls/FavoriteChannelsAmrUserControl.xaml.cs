/*
 * Code-behind for a favorites control whose only behavior is publishing a favorite-channel request
 * on the messenger when an element gains focus.
 */
using System.Windows;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls
{
    public partial class FavoriteChannelsAmrUserControl : StatefulUserControl
    {
        public FavoriteChannelsAmrUserControl()
        {
            InitializeComponent();
        }

        private void TopRightChannel_GotFocus(object sender, RoutedEventArgs e)
        {
            // This runs on every focus gain, so each separate return of focus publishes a new
            // request.
            Messenger.Publish(new FavoriteChannelRequest());
        }
    }
}
