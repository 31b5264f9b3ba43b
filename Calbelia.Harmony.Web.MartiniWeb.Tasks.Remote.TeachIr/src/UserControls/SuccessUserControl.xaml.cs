/*
 * A guided-content user control whose constructor only loads its XAML-declared layout.
 */
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls
{
    public partial class SuccessUserControl : GuidedContentUserControl
    {
        public SuccessUserControl()
        {
            // Builds the visual tree declared in the paired XAML markup.
            InitializeComponent();
        }
    }
}
