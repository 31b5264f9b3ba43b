/*
 * Model for a button on a soft remote, adding display text, an image reference, image bytes, a
 * menu item and layout flags to its base button, with a change notification raised on each set.
 * The image is either a stored BitmapImage or, when its source looks like a web address, a
 * BitmapImage rebuilt from ButtonImagePath. In the web case, the image's download events feed
 * Progress and IsStreamDownloaded. The menu item's own change events are forwarded into the
 * button's handler for as long as that item is attached. Clone copies this state into a new
 * button, rebuilding the menu item and the channel action.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Windows.Media.Imaging;
using Calbelia.Harmony.Web.Data.Web.Attributes;




namespace Calbelia.Harmony.Web.Data.Web 
{
    [DataContract(Namespace = "http://www.remotecontrol.example/2009/08/Harmony.Web.Data.Web/")]
    public class SoftRemoteButton : AbstractRemoteButton
    {

        private string m_TextOnRemote;

        private ButtonImageId m_ImageId;

        private byte[] m_ImageData;

        private MenuItem m_MenuItem;

        private BitmapImage m_ImageSource;

        private bool m_isWebUrl;

        private string m_ButtonImageKey;

        private string m_ButtonImagePath;

        private bool m_NumPadOrGesturePadDeleteVisibility = true;

        private string m_Leftmargin="0,0,0,0";

        private byte[] m_ScaledImageData;

        [DataMember]
        public MenuItem MenuItem
        {
            get { return m_MenuItem; }

            set
            {
                // The old item is detached before being replaced. Otherwise a discarded menu item
                // would keep invoking OnChildItemsPropertyChanges on this button and keep it
                // reachable through its event. A null value leaves no item subscribed.
                if (!Object.Equals(m_MenuItem, value))
                {
                    if (m_MenuItem != null)
                    {
                        m_MenuItem.PropertyChanged -= new PropertyChangedEventHandler(OnChildItemsPropertyChanges);
                    }
                    m_MenuItem = value;
                    if (m_MenuItem != null)
                    {
                        m_MenuItem.PropertyChanged += new PropertyChangedEventHandler(OnChildItemsPropertyChanges);
                    }
                    OnPropertyChanged("MenuItem");
                }
            }
        }

        [DataMember]
        public ButtonImageId ImageId
        {
            get { return m_ImageId; }

            set
            {
                if (!Object.Equals(m_ImageId, value))
                {
                    m_ImageId = value;
                    OnPropertyChanged("ImageId");
                }
            }
        }

        [DataMember]
        public String TextOnRemote
        {
            get { return m_TextOnRemote; }

            set
            {
                if (!Object.Equals(m_TextOnRemote, value))
                {
                    m_TextOnRemote = value;
                    OnPropertyChanged("TextOnRemote");
                }
            }
        }

        [NonWebConvertable]
        public Boolean IsWebUrl
        {
            get { return m_isWebUrl; }
            // No equality check here: every assignment, even of the same value, raises IsWebUrl.
            set 
            {
                
                    m_isWebUrl = value;
                    OnPropertyChanged("IsWebUrl");
                
            }

        }

        [DataMember]
        public String ButtonImageKey
        {
            get { return m_ButtonImageKey; }
            set
            {
                if (!Object.Equals(m_ButtonImageKey, value))
                {
                    m_ButtonImageKey = value;
                    OnPropertyChanged("ButtonImageKey");
                }
            }
        }

        [DataMember]
        public String ButtonImagePath
        {
            get { return m_ButtonImagePath; }
            set
            {
                if (!Object.Equals(m_ButtonImagePath, value))
                {
                    m_ButtonImagePath = value;
                    OnPropertyChanged("ButtonImagePath");
                }
            }
        }
        /// <summary>
        /// image data should not be sent to firmware. 
        /// </summary>
        [NonWebConvertable]
        public byte[] ImageData
        {
            get { return m_ImageData; }
            set
            {
                // Object.Equals on arrays compares references. A new array with identical bytes
                // still counts as a change, while editing the held array in place raises nothing.
                if (!Object.Equals(m_ImageData, value))
                {
                    m_ImageData = value;
                    OnPropertyChanged("ImageData");   
                }
            }


        }

        [NonWebConvertable]
        public byte[] ScaledImageData
        {
            get { return m_ScaledImageData; }
            set
            {
                if (!Object.Equals(m_ScaledImageData, value))
                {
                    m_ScaledImageData = value;
                    OnPropertyChanged("ScaledImageData");
                }
            }


        }

        [NonWebConvertable]
        public BitmapImage ImageSource
        {
            get 
            {
                // Each read while m_isWebUrl is true builds a new BitmapImage from
                // m_ButtonImagePath, stores it in image and hooks its download progress. The path
                // must be an absolute URI, or the Uri constructor throws. The stored m_ImageSource
                // is returned only for non-web images.
                if (m_isWebUrl)
                {
                    image= new BitmapImage(new Uri(m_ButtonImagePath,UriKind.Absolute));
                    image.DownloadProgress += new EventHandler<DownloadProgressEventArgs>(image_DownloadProgress);
                    return image;
                }
                else
                {
                return m_ImageSource; }
            
            }
            set 
            { 
                    // Classifies the new source. A null source or a non-web URI clears the web
                    // flag and sets m_Progress to 100, while a UriSource string starting with
                    // "htt" (http or https) sets the flag and restarts progress at 0. The fields
                    // are written directly, so only ImageSource is announced, not IsWebUrl or
                    // Progress.
                    m_ImageSource = value;
                    if (m_ImageSource == null)
                    {
                        m_isWebUrl = false;
                        m_Progress = 100;
                    }
                    else if (m_ImageSource.UriSource != null && m_ImageSource.UriSource.OriginalString.StartsWith("htt"))
                    {
                        m_isWebUrl = true;
                        m_Progress = 0;
                    }
                    else
                    {
                        m_isWebUrl = false;
                        m_Progress = 100;
                    }
                    OnPropertyChanged("ImageSource"); 
            }

        }
        BitmapImage image;
        void image_DownloadProgress(object sender, DownloadProgressEventArgs e)
        {
            // Progress follows the download. At 100 the stream is flagged as downloaded and the
            // progress handler is detached, and only then is ImageFailed hooked.
            Progress = e.Progress;
            if (e.Progress == 100)
            {
                IsStreamDownloaded = true;
                image.DownloadProgress -= new EventHandler<DownloadProgressEventArgs>(image_DownloadProgress);
                image.ImageFailed += new EventHandler<System.Windows.ExceptionRoutedEventArgs>(image_ImageFailed);
            }
            else
            {
                IsStreamDownloaded = false;
            }
        }

        void image_ImageFailed(object sender, System.Windows.ExceptionRoutedEventArgs e)
        {
            // Detaches both handlers from the image held in the field, so that image stops
            // reporting into this button.
            image.DownloadProgress -= new EventHandler<DownloadProgressEventArgs>(image_DownloadProgress);
            image.ImageFailed -= new EventHandler<System.Windows.ExceptionRoutedEventArgs>(image_ImageFailed);
        }

        private bool m_IsStreamDownloaded;
        [NonWebConvertable]
        public bool IsStreamDownloaded
        {
            get { return m_IsStreamDownloaded; }

            set
            {

                // Like Progress and the two layout properties below, this notifies on every write,
                // even when the value is unchanged.
                m_IsStreamDownloaded = value;
                OnPropertyChanged("IsStreamDownloaded");

            }



        }

        private int m_Progress;
        [NonWebConvertable]
        public int Progress
        {
            get { return m_Progress; }

            set
            {

                m_Progress = value;
                OnPropertyChanged("Progress");

            }



        }
        [NonWebConvertable]
        public bool NumPadOrGesturePadDeleteVisibility
        {
            get { return m_NumPadOrGesturePadDeleteVisibility; }

            set
            {
                m_NumPadOrGesturePadDeleteVisibility = value;
                OnPropertyChanged("NumPadOrGesturePadDeleteVisibility");
            }
        }
        [NonWebConvertable]
        public string LeftMargin
        {
            get { return m_Leftmargin; }
            set { m_Leftmargin = value; 
            OnPropertyChanged("LeftMargin");
            }

        }

        

        /// <summary>
        /// Copies the button for reuse. The MenuItem is copied afresh, so the copy never shares
        /// change handlers with the source. Image byte arrays and ButtonLongPressAction are shared
        /// by reference. When this button has no menu item, the copy has none either.
        /// </summary>
        public SoftRemoteButton Clone()
        {

            

            // Initializer assignments run in the order written, so IsStreamDownloaded, IsWebUrl
            // and Progress, copied after ImageSource, overwrite whatever the ImageSource setter
            // derived. On a web button, reading this.ImageSource builds a fresh BitmapImage from
            // the path and hooks the source button's progress handler to it. The clone therefore
            // receives that new image object rather than the source's stored one.
            SoftRemoteButton newButton = new SoftRemoteButton()
                { 
                    ButtonAction = new ButtonChannelAction(),
                    ButtonId = this.ButtonId,
                    ButtonImageKey = this.ButtonImageKey,
                    ButtonImagePath = this.ButtonImagePath,
                    ButtonState = this.ButtonState,
                    FunctionGroupType = this.FunctionGroupType,
                    ImageData = this.ImageData,
                    ScaledImageData = this.ScaledImageData,
                    ImageId = this.ImageId ,ImageSource =this.ImageSource,
                    IsStreamDownloaded = this.IsStreamDownloaded,
                    IsWebUrl = this.IsWebUrl,
                    MenuItem = this.MenuItem == null ? null : new MenuItem(){IndexInMenu = this.MenuItem.IndexInMenu, MenuName = this.MenuItem.MenuName},
                    Progress = this.Progress, TextOnRemote = this.TextOnRemote,
                    NumPadOrGesturePadDeleteVisibility = this.NumPadOrGesturePadDeleteVisibility,
                    LeftMargin = this.LeftMargin,
                    ButtonLongPressAction= this.ButtonLongPressAction
                };

            // ButtonAction always starts as an empty ButtonChannelAction in the copy.
            // ChannelNumber and DeviceId are filled in only when the source's action is itself a
            // ButtonChannelAction, so any other action type is not carried over to the clone.
            if (ButtonAction != null)
            {
                if (this.ButtonAction is ButtonChannelAction)
                {
                    ButtonChannelAction action = this.ButtonAction as ButtonChannelAction;
                    (newButton.ButtonAction as ButtonChannelAction).ChannelNumber = action.ChannelNumber;
                    (newButton.ButtonAction as ButtonChannelAction).DeviceId = action.DeviceId;
                }                
            }
            return newButton;
        }
    }
  
}
