// Stand-in for the Silverlight Toolkit's TransitioningContentControl: content changes at once (no transition is
// drawn), so TransitionCompleted is raised as soon as the content has changed.
namespace System.Windows.Controls
{
    public partial class TransitioningContentControl : ContentControl
    {
        public event RoutedEventHandler TransitionCompleted;

        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);
            RoutedEventHandler handler = TransitionCompleted;
            if (handler != null)
            {
                handler(this, new RoutedEventArgs());
            }
        }
    }
}
