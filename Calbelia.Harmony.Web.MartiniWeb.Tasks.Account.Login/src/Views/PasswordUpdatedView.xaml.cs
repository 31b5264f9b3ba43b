/*
 * Code-behind for a view shown after a password has been updated. The constructor builds the
 * XAML-defined layout and subscribes a handler to the Loaded event, and an OK button click handler
 * is declared alongside it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.WFM;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Views
{
    public partial class PasswordUpdatedView : View
    {
        public PasswordUpdatedView()
        {
            InitializeComponent();
            // The Loaded event fires once the view is added to the visual tree, so the handler
            // runs after the XAML elements from InitializeComponent exist.
            Loaded += View_Loaded;
        }

        private void View_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}
