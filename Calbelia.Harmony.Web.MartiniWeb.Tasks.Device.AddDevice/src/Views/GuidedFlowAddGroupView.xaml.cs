/*
 * Code-behind for the guided add-group step: it places a new GroupsControl in its container at
 * construction and forwards Back and Next clicks to the view model.
 */
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls;
using System.Windows.Controls;
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class GuidedFlowAddGroupView : View
    {
        public GuidedFlowAddGroupView()
        {
            InitializeComponent();
            GroupsContainer.Content = new GroupsControl();
        }

        /// <summary>
        /// The as-cast yields null for any other view model type, so the call would then throw a
        /// NullReferenceException.
        /// </summary>
        private void BackButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            (ViewModel as ViewModels.GuidedFlowAddGroupViewModel).HandleBackClick();
        }

        private void NextButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            (ViewModel as ViewModels.GuidedFlowAddGroupViewModel).HandleNextClick();
        }

        public override void Activate(bool activate)
        {
            base.Activate(activate);
        }
    }
}
