namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Views
{
    using Library.Common;
    using Library.WFM.Silverlight.Views;

    /// <summary>
    /// The setup overview: the steps of the setup ahead, shown by its SetupOverviewUserControl,
    /// which enables Next on this view's model; the guided control's Next and Cancel lead on.
    /// </summary>
    public partial class SetupOverviewView : View
    {
        public SetupOverviewView()
        {
            InitializeComponent();
        }

        private void GuidedControl_OperationComplete(object sender, EventArgs<string> e)
        {
            base.Navigate(e.Value == "Next" ? "next" : "cancel");
        }
    }
}
