namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Views {
    using System.Windows;
    using System.Windows.Controls;
    using Library.Common;
    using Library.WFM.Silverlight.Views;

    public partial class ChangeActivityNameView : View {
        /// <summary>
        /// Only loads the XAML. This view adds no code-behind handlers.
        /// </summary>
        public ChangeActivityNameView() {
            InitializeComponent();
        }
    }
}
