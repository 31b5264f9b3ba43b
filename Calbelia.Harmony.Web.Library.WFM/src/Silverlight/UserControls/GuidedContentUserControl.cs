using Calbelia.Harmony.Web.Library.WFM.Core.Views;

namespace Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls
{
    /// <summary>
    /// A step of a guided flow: a stateful control whose view model a GuidedContentControl drives
    /// with Next, Previous and Cancel.
    /// </summary>
    public class GuidedContentUserControl : StatefulUserControl, IGuidableView
    {
    }
}
