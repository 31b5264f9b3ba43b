using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls
{
    public partial class VideoLinkPanel : UserControl
    {
        public static readonly DependencyProperty VideoLinksProperty = DependencyProperty.Register("VideoLinks", typeof(ObservableCollection<VideoLink>), typeof(VideoLinkPanel), new PropertyMetadata(new PropertyChangedCallback(VideoLinks_PropertChanged)));
        private bool m_VideoLinksAvailable = false;
        private ObservableCollection<VideoLink> m_Links = null;

        public VideoLinkPanel()
        {
            InitializeComponent();    
        }

        public void InitializeProgrammaticComponents()
        {
#if SILVERLIGHT
            VideoPanel = new Grid();
            PlaceholderImage = new Image ();
#endif
        }

        public ObservableCollection<VideoLink> VideoLinks
        {
            get
            {
                return (ObservableCollection<VideoLink>)GetValue(VideoLinksProperty);
            }

            set
            {
                SetValue(VideoLinksProperty, value);
            }
        }

        protected static void VideoLinks_PropertChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((VideoLinkPanel)o).VideoLinksChanged((ObservableCollection<VideoLink>)e.NewValue);
        }

        public bool VideoLinksAvailable
        {
            get
            {
                return m_VideoLinksAvailable;
            }
            
            set
            {
                m_VideoLinksAvailable = value;
                VideoPanel.Visibility = value == true ? Visibility.Visible : Visibility.Collapsed;
                PlaceholderImage.Visibility = value == true ? Visibility.Collapsed : Visibility.Visible;
                
            }
        }

        public ObservableCollection<VideoLink> Links
        {
            get
            {
                return m_Links;
            }

            set
            {
                m_Links = value;
                if (VideoLinkList != null)
                {
                    VideoLinkList.ItemsSource = m_Links;
                }
            }
        }

        public void VideoLinksChanged(ObservableCollection<VideoLink> links)
        {
            if (links != null)
            {
                if (links.Count > 0)
                {
                    for (int i = links.Count - 1; i >= 0; i--)                
                    {                        
                        if (string.IsNullOrEmpty(links[i].VideoURI))
                        {
                            links.RemoveAt(i);
                        }
                    }
                }
                VideoLinksAvailable = links.Count == 0 ? false : true;
                Links = links.Count == 0 ? null : links;
            }
            else
            {
                VideoLinksAvailable = false;
                Links = null;
            }
        }
    }
}
