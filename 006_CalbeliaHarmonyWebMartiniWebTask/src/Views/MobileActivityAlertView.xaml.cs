namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Views {
    using Library.WFM.Silverlight.Views;

    public partial class MobileActivityAlertView : View {
        /// <summary>
        /// Only loads the XAML. This view adds no code-behind.
        /// </summary>
        public MobileActivityAlertView() {
            InitializeComponent();
        }
    }
}
