using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls
{
    public partial class TeachIrSuccessUserControl : GuidedContentUserControl
    {
        public TeachIrSuccessUserControl()
        {
            // Loads markup that sets a 640 by 360 size and the view model from the task's
            // locator, with no child elements.
            this.InitializeComponent();
        }
    }
}
