namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls
{
    using System.Windows;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels;

    /// <summary>
    /// Help for page members web info
    /// </summary>
    public partial class MemberWebInfoUserControl : GuidedContentUserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MemberWebInfoUserControl" /> class.
        /// </summary>
        public MemberWebInfoUserControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Assumes the view model is a MemberWebInfoViewModel; any other type makes this cast null
        /// and the call throws.
        /// </summary>
        private void SingleRemoteSignOutClick(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as MemberWebInfoViewModel).HandleLogout();
        }
    }
}
