// Stand-in for the Silverlight Toolkit's TransitioningContentControl: content changes at once (no transition is
// drawn).
namespace System.Windows.Controls
{
    public partial class TransitioningContentControl : ContentControl
    {
    }
}
