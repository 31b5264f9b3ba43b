using System.Windows;
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.Library.Core.Controls.UserControls.HelpLinkControl
{
    /// <summary>
    /// A link that opens the help document <see cref="DocumentId"/> in a window of
    /// <see cref="WindowWidth"/> by <see cref="WindowHeight"/>; <see cref="Text"/> is the link's caption.
    /// </summary>
    public class HelpLink : HyperlinkButton
    {
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(HelpLink), new PropertyMetadata(new PropertyChangedCallback(TextChanged)));

        public static readonly DependencyProperty DocumentIdProperty =
            DependencyProperty.Register("DocumentId", typeof(string), typeof(HelpLink), new PropertyMetadata(null));

        public static readonly DependencyProperty WindowWidthProperty =
            DependencyProperty.Register("WindowWidth", typeof(int), typeof(HelpLink), new PropertyMetadata(350));

        public static readonly DependencyProperty WindowHeightProperty =
            DependencyProperty.Register("WindowHeight", typeof(int), typeof(HelpLink), new PropertyMetadata(400));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public string DocumentId
        {
            get { return (string)GetValue(DocumentIdProperty); }
            set { SetValue(DocumentIdProperty, value); }
        }

        public int WindowWidth
        {
            get { return (int)GetValue(WindowWidthProperty); }
            set { SetValue(WindowWidthProperty, value); }
        }

        public int WindowHeight
        {
            get { return (int)GetValue(WindowHeightProperty); }
            set { SetValue(WindowHeightProperty, value); }
        }

        private static void TextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as HelpLink).Content = e.NewValue;
        }

        /// <summary>
        /// Opens the help window for the document; a link with no document opens nothing.
        /// </summary>
        protected override void OnClick()
        {
            base.OnClick();
            if (string.IsNullOrEmpty(DocumentId))
            {
                return;
            }

            ChildWindow window = new ChildWindow();
            window.Title = Text;
            window.Width = WindowWidth;
            window.Height = WindowHeight;
            window.Tag = DocumentId;
            window.Show();
        }

        /// <summary>
        /// Opens the help window as a click on the link does, for a caller that shows no link of its own.
        /// </summary>
        public void LaunchHelpLink(object sender, RoutedEventArgs e)
        {
            OnClick();
        }
    }
}
