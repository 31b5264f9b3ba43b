/*
 * A modal warning window closed only through Done, which sets DialogResult to true. Its
 * AppAboutDialogViewModel property can be set but is not used here.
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
    public partial class ClearCacheWarning : ChildWindow
    {
        public ClearCacheWarning()
        {
            InitializeComponent();
        }

        public ViewModels.AppAboutDialogViewModel AppAboutDialogViewModel { get; set; }

        private void btnDone_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
    }
}
