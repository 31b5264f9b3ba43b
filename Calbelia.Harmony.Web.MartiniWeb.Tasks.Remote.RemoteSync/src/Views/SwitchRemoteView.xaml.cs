/*
 * Code-behind that only loads its XAML layout and adds nothing to the base View.
 */
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Views
{
    public partial class SwitchRemoteView : View
    {
        public SwitchRemoteView()
        {
            InitializeComponent();
        }
    }
}
