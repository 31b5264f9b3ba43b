using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Browser;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.Common.Helpers;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Controls;
using Calbelia.Harmony.Web.Library.WFM.Factories;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Eventing;
using Calbelia.Harmony.Web.Library.Common.Models;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Controls.Devices;
using Calbelia.Harmony.Web.Library.WFM.Model;
using Calbelia.Harmony.Web.Library.WFM.Model.Activity;
using Calbelia.Harmony.Web.Library.WFM.CommandPlayer;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Library.WFM.Model.Photo;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.WFM.Validation;
using Calbelia.Harmony.Web.Library.WFM.WebEvaluationHelpUtils;
using Calbelia.Harmony.Web.Library.WFM.Controls;
using Calbelia.Harmony.Web.Library.WFM.Remote;
using Calbelia.Harmony.Web.Library.WFM.Controls.Messages;
using C1.Silverlight;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Controls.Options;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Controls.RemoteButtonMappingIndication.Indicators;



namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Views
{
    public partial class DeviceModeMapView : View
    {
        /// <summary>
        /// The XAML puts the standard and guided button panels in the same grid row, so they
        /// overlap unless one is hidden. Both confirmation controls come after the panel border in
        /// LayoutRoot, so they draw on top of the whole screen.
        /// </summary>
        public DeviceModeMapView()
        {
            // Until this runs, the named elements from the XAML, such as the drop-downs and
            // buttons, are null.
            InitializeComponent();
        }

        protected void CreateAndSetupEmulator()
        {
        }

        private void ActivityModeMapView_Loaded(object sender, RoutedEventArgs e)
        {
        }

    }
}
