/*
 * Code-behind for a view whose only action is its Finish button, which hands the finish step to
 * the view model.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views
{
    using System.Windows;
    using System.Windows.Controls;

    using Calbelia.Harmony.Web.Library.Common.Controls;
    using Calbelia.Harmony.Web.Library.Core.Controls;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels;
    using Calbelia.Harmony.Web.Data.Web;

    public partial class PairControllerSuccessView : View
    {
        public PairControllerSuccessView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The attached view model must be a PairControllerSuccessViewModel. With any other type,
        /// the as cast gives null and the call throws a NullReferenceException.
        /// </summary>
        private void FinishButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as PairControllerSuccessViewModel).FinishAction();
        }
    }
}
