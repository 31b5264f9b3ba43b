/*
 * A guided-content user control that adds no logic of its own beyond loading its XAML markup in
 * the constructor.
 */
using System.Diagnostics.CodeAnalysis;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls
{
    [SuppressMessage("Microsoft.StyleCop.CSharp.LayoutRules", "SA1505:OpeningBracesMustNotBeFollowedByBlankLine", Justification = "Reviewed. Suppression is OK here (called when upgrading to VS2012).")]
    public partial class GetReadyToTeachFlowUserControl : GuidedContentUserControl
    {
        public GetReadyToTeachFlowUserControl()
        {
            // Loads the markup, so its elements exist only after this call returns.
            InitializeComponent();
        }
    }
}
