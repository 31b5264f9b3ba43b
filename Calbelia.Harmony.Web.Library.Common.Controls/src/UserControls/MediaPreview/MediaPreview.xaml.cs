/*
 * Shows a preview image and a link, and opens a MediaWindow popup playing VideoSource when either
 * is clicked. The image and link text are refreshed by change callbacks on their dependency
 * properties, while the video source, title and window size are only read when the popup opens.
 * One popup is kept in a static field shared by every MediaPreview, so opening a new one first
 * closes the previous one. Each popup is registered with PopupWindowManager on open, and on close
 * it is removed, unsubscribed and cleared from the field.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Engine.PopupWindowManager;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.MediaPreview
{
    public partial class MediaPreview : UserControl
    {
        /// <summary>
        /// Set when a popup opens and reset to null by that popup's Closed handler.
        /// </summary>
        public static MediaWindow MediaWindowInstance = null;

        public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register("ImageSource", typeof(string), typeof(MediaPreview), new PropertyMetadata("", OnImageSourceChanged));
        /// <summary>
        /// Registered with no metadata, so the string properties default to null and WindowHeight
        /// and WindowWidth default to 0, which is what MediaWindow receives if they are never set.
        /// </summary>
        public static readonly DependencyProperty VideoSourceProperty = DependencyProperty.Register("VideoSource", typeof(string), typeof(MediaPreview), null);
        public static readonly DependencyProperty WindowTitleProperty = DependencyProperty.Register("WindowTitle", typeof(string), typeof(MediaPreview), null);
        public static readonly DependencyProperty WindowHeightProperty = DependencyProperty.Register("WindowHeight", typeof(int), typeof(MediaPreview), null);
        public static readonly DependencyProperty WindowWidthProperty = DependencyProperty.Register("WindowWidth", typeof(int), typeof(MediaPreview), null);
        public static readonly DependencyProperty LinkTextProperty = DependencyProperty.Register("LinkText", typeof(string), typeof(MediaPreview), new PropertyMetadata("", OnLinkTextChanged));

        public MediaPreview()
        {
            InitializeComponent();
        }

        public string ImageSource
        {
            get { return (string)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        private static void OnImageSourceChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            MediaPreview targetPreview = (MediaPreview)sender;
            string uriString = (string)args.NewValue;
            // A null or empty source hides the image instead of loading anything.
            if (String.IsNullOrEmpty(uriString))
            {
                targetPreview.PreviewImage.Visibility = Visibility.Collapsed;
                return;
            }
            // The check ignores case: a pack-style path such as
            // /Some.Assembly;component/Images/a.png is read from application resources, and
            // anything else is loaded by BitmapImage from a relative or absolute URI.
            bool isDynamicUri = uriString.ToLower().Contains(";component/");

            BitmapImage selectedImage;
            if (!isDynamicUri)
            {
                selectedImage = new BitmapImage(new Uri(uriString, UriKind.RelativeOrAbsolute));
            }
            else
            {
                selectedImage = LoadImage(uriString);
            }
            targetPreview.PreviewImage.Source = selectedImage;
            targetPreview.PreviewImage.Visibility = Visibility.Visible;
        }

        private static BitmapImage LoadImage(string imageName)
        {
            // Reads the resource through Application.GetResourceStream and decodes it with
            // SetSource, rather than leaving BitmapImage to fetch the URI itself.
            Uri resourceUri = new Uri(imageName, UriKind.Relative);
            StreamResourceInfo streamInfo = Application.GetResourceStream(resourceUri);
            BitmapImage image = new BitmapImage();
            image.SetSource(streamInfo.Stream);
            return image;
        }

        public string VideoSource
        {
            get { return (string)GetValue(VideoSourceProperty); }
            set { SetValue(VideoSourceProperty, value); }
        }

        public string WindowTitle
        {
            get { return (string)GetValue(WindowTitleProperty); }
            set { SetValue(WindowTitleProperty, value); }
        }

        public Int32 WindowHeight
        {
            get { return (int)GetValue(WindowHeightProperty); }
            set { SetValue(WindowHeightProperty, value); }
        }

        public Int32 WindowWidth
        {
            get { return (int)GetValue(WindowWidthProperty); }
            set { SetValue(WindowWidthProperty, value); }
        }

        public string LinkText
        {
            get { return (string)GetValue(LinkTextProperty); }
            set { SetValue(LinkTextProperty, value); }
        }

        private static void OnLinkTextChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            MediaPreview targetPreview = (MediaPreview)sender;
            targetPreview.Link.Content = (string)args.NewValue;
        }

        private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            OpenMediaWindow();
        }

        public void HyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            OpenMediaWindow();
        }

        private void MediaWindowInstance_Closed(object sender, EventArgs e)
        {
            // Works on the sender rather than the static field, then unregisters the window and
            // detaches this handler before clearing the shared field.
            MediaWindow mediaWindow = (MediaWindow)sender;
            PopupWindowManager.RemoveWindow(mediaWindow);
            mediaWindow.Closed -= MediaWindowInstance_Closed;
            MediaWindowInstance = null;
        }

        private void CloseMediaWindow()
        {
            // Removing the window from the manager and clearing the shared field are left to the
            // Closed handler.
            if (MediaWindowInstance != null)
                MediaWindowInstance.Close();
        }

        private void OpenMediaWindow()
        {
            // Closing first keeps a single popup at a time, even when the open one belongs to
            // another MediaPreview.
            CloseMediaWindow();

            MediaWindowInstance = new MediaWindow(VideoSource, WindowWidth, WindowHeight);
            PopupWindowManager.AddWindow(MediaWindowInstance);
            MediaWindowInstance.Title = WindowTitle;
            MediaWindowInstance.Closed += new EventHandler(MediaWindowInstance_Closed);
            // The popup is attached to the ancestor named AppRootPanel, cast to Panel, and this is
            // set before Show is called.
            MediaWindowInstance.ParentLayoutRoot = (Panel)(object)this.GetNamedParent("AppRootPanel");
            MediaWindowInstance.Show();
        }
    }
}
