namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using Calbelia.Harmony.Web.Library.Common.Controls;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.MartiniWeb.Common;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels;

    public partial class ReplaceRemoteInstructionView : View
    {
        DispatcherTimer OverlayTimer = new System.Windows.Threading.DispatcherTimer();

        /// <summary>
        /// Only the XAML layout is loaded. The view defines no event handlers of its own.
        /// </summary>
        public ReplaceRemoteInstructionView()
        {
            this.InitializeComponent();
        }

    }
}
