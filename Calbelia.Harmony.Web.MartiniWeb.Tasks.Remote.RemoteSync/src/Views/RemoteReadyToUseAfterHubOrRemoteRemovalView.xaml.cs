/*
 * Code-behind that only loads the view's XAML layout and adds no behaviour beyond its base View.
 */
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Views
{
    public partial class RemoteReadyToUseAfterHubOrRemoteRemovalView : View
    {
        public RemoteReadyToUseAfterHubOrRemoteRemovalView()
        {
            InitializeComponent();
        }
    }
}
