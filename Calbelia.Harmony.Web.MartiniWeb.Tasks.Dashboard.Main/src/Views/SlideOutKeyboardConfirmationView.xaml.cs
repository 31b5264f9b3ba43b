/*
 * Code-behind that forwards its two button clicks to a SlideOutKeyboardConfirmationViewModel and
 * holds no state itself.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Common.Utils;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels;
using NJson = Newtonsoft.Json;
using System.Windows.Browser;
using Calbelia.Harmony.Web.Library.Providers;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views
{
    public partial class SlideOutKeyboardConfirmationView : View
    {
        /// <summary>
        /// Builds the view from its markup; its OK and Cancel hand on to the view model.
        /// </summary>
        public SlideOutKeyboardConfirmationView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The as cast yields null when ViewModel is some other type, and the call then throws a
        /// NullReferenceException, so the view depends on that view model type.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as SlideOutKeyboardConfirmationViewModel).HandleCancelButtonClick();
        }

        /// <summary>
        /// OK follows the same rule as Cancel and acts only through the view model.
        /// </summary>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as SlideOutKeyboardConfirmationViewModel).HandleOkButtonClick();
        }
    }
}
