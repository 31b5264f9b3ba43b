/*
 * Ends the repair flow, and Finish calls NavigateNext on the view model, which must be a
 * RepairSuccessfullyViewModel or the cast gives null and the call throws.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels;
   
    public partial class RepairSuccessfullyView : View
    {
        public RepairSuccessfullyView()
        {
            this.InitializeComponent();
        }

        private void FinishButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as RepairSuccessfullyViewModel).NavigateNext();
        }
    }
}
