/*
 * Favourite-channel panel built on StatefulUserControl whose only behaviour is publishing a
 * FavoriteChannelRequest.
 */
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls
{
    public partial class FavoriteChannelsEmeaUserControl : StatefulUserControl
    {
        public FavoriteChannelsEmeaUserControl()
        {
            this.InitializeComponent();
        }

        private void TopRightChannel_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            // This runs on focus, not on click, so tabbing into the element also publishes the
            // request, and it publishes again each time focus returns.
            Messenger.Publish(new FavoriteChannelRequest());
        }
    }
}
