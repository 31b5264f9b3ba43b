/*
 * Code-behind for a confirmation view whose Yes button starts an import through the
 * ConfirmationRemoteCarouselViewModel. The activation and deactivation overrides only forward to
 * the base View.
 */
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main;
using Calbelia.Harmony.Web.MartiniWeb.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class ConfirmationRemoteCarouselView : View
    {
        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        public ConfirmationRemoteCarouselView()
        {
            InitializeComponent();
        }

        #endregion

        #region IView
        public override void Activate(bool activate)
        {
            base.Activate(activate);
        }

        public override void OnDeactivated()
        {
            base.OnDeactivated();
        }

        #endregion

        private void HandleYesClick(object sender, RoutedEventArgs e)
        {
            // The global AssistMigrationType flag decides which import runs:
            // ImportDeviceActivities when it is false, ImportAnotherHouseholdDevicesAndActivities
            // when it is true. Exactly one of them is called per click, and both branches expect
            // ViewModel to be a ConfirmationRemoteCarouselViewModel.
            if (!GlobalState.AssistMigrationType)
            {
                (ViewModel as ViewModels.ConfirmationRemoteCarouselViewModel).ImportDeviceActivities();
            }
            else
            {
                (ViewModel as ViewModels.ConfirmationRemoteCarouselViewModel).ImportAnotherHouseholdDevicesAndActivities();
            }
        }

    }
}
