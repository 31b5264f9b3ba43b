namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Views
{
    using Library.WFM.Silverlight.Views;

    /// <summary>
    /// The setup overview: the steps of the setup ahead, shown by its SetupOverviewUserControl,
    /// which enables Next on this view's model.
    /// </summary>
    public partial class SetupOverviewView : View
    {
        public SetupOverviewView()
        {
            InitializeComponent();
        }
    }
}
