/*
 * A modal window whose only action, Done, closes it with a true DialogResult. The view-model
 * property can be set but is never read here.
 */
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Core.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Core.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Core.Views
{
    public partial class AppIntermittentDialog : ChildWindow
    {
        public AppIntermittentDialog()
        {
            InitializeComponent();
        }

        public ViewModels.AppIntermittentDialogViewModel appAboutDialogViewModel { get; set; }

        private void btnDone_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
    }
}
