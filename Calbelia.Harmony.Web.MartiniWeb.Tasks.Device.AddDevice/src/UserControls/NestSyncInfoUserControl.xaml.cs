namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls
{
    using System.Windows;
    using System.Windows.Controls;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views;

    /// <summary>
    /// Nest sync information page.
    /// </summary>
    public partial class NestSyncInfoUserControl : StatefulUserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NestSyncInfoUserControl"/> class.
        /// </summary>
        public NestSyncInfoUserControl()
        {
            // Has no behaviour beyond loading its markup.
            this.InitializeComponent();
        }
    }
}
