/*
 * Code-behind for a view that, once loaded, gives its CollectModelNumbersViewModel a reference to
 * the view model of the embedded collectModelNumbersUserControl through the ControlModel property.
 */
using System.Windows.Controls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using System.Windows.Threading;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class CollectModelNumbersView : View
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CollectModelNumbersView"/> class.
        /// </summary>
        public CollectModelNumbersView()
        {
            InitializeComponent();
            Loaded += CollectModelNumbersView_Loaded;
        }

        /// <summary>
        /// Runs on every Loaded event. If ViewModel is not a CollectModelNumbersViewModel, the as
        /// cast yields null and the assignment throws. A user control view model that is not an
        /// IGuidableViewModel is stored as null.
        /// </summary>
        void CollectModelNumbersView_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            (ViewModel as CollectModelNumbersViewModel).ControlModel = this.collectModelNumbersUserControl.ViewModel as IGuidableViewModel;
        }

    }
}
