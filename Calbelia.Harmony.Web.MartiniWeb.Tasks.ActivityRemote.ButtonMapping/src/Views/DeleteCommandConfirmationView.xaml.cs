/*
 * Code-behind for a delete-command confirmation view that loads its XAML, binds the named grids
 * and finish button, and navigates with "finish" when that button is clicked.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Views
{
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

    public class DeleteCommandConfirmationView : View
    {
        internal System.Windows.Controls.Grid LayoutRoot;
        internal System.Windows.Controls.Grid Page_MainStage;
        internal System.Windows.Controls.Button FinishButton;
        /// <summary>
        /// Set on first load so later InitializeComponent calls return early without reloading
        /// markup.
        /// </summary>
        private bool _contentLoaded;

        public DeleteCommandConfirmationView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
            {
                return;
            }

            this._contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri(@"/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;component/Views/DeleteCommandConfirmationView.xaml", System.UriKind.Relative));
            this.LayoutRoot = (System.Windows.Controls.Grid)this.FindName("LayoutRoot");
            this.Page_MainStage = (System.Windows.Controls.Grid)this.FindName("Page_MainStage");
            this.FinishButton = (System.Windows.Controls.Button)this.FindName("FinishButton");
        }

        /// <summary>
        /// Passes the "finish" key to the inherited Navigate.
        /// </summary>
        private void FinishButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Navigate("finish");
        }
    }
}
