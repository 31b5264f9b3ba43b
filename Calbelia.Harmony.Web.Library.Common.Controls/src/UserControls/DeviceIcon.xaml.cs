using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Media.Imaging;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Resources;
using Calbelia.Harmony.Web.Library.Models.Messages;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls
{
    /// <summary>
    /// A control that shows a device icon with a caption and a subtitle
    /// 
    /// Icons are taken either from CDN or from the local assets folder
    /// depending on settings and state.
    /// 
    /// It's visually represented as a square with the caption in the middle
    /// and a subtitle at the base.
    /// 
    /// If selected, the background of the control changes color.
    /// 
    /// </summary>
    public partial class DeviceIcon : UserControl, IsSelectable
    {
        public DeviceIcon()
        {
            InitializeComponent();
            // Handlers are attached before the first SetImage so the fallback and the loaded
            // notice already cover the first source assignment.
            image.ImageFailed += new EventHandler<ExceptionRoutedEventArgs>(img_ImageFailed);
            image.Loaded += new RoutedEventHandler(image_Loaded);
            // Icon is still unset at this point, so this normally just clears the source;
            // GotoState puts the tile in its unselected state.
            SetImage(this);
            GotoState();
        }

        /// <summary>
        /// Notifies listeners that the icon image has been loaded
        /// </summary>
        private void image_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded is raised when the Image joins the visual tree, not when the bitmap finishes
            // downloading, so this is published even for a failed or empty icon.
            Messenger.Publish<ActivityIconsLoadedMessage>(new ActivityIconsLoadedMessage());
        }

        /// <summary>
        /// A property that shows that a device is selected.
        /// 
        /// The visually presentation is a change in the background
        /// color.    
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register(
            "IsSelected",
            typeof(bool),
            typeof(DeviceIcon),
            new PropertyMetadata(OnPropertyChanged));

        public bool IsSelected
        {
            get
            {
                return (bool)GetValue(IsSelectedProperty);
            }
            set
            {
                SetValue(IsSelectedProperty, value);
            }
        }

        /// <summary>
        /// A property for the height of the Icon.
        /// Setting the height allows positioning the icon next to
        /// the related text.
        /// </summary>
        public static readonly DependencyProperty LayoutHeightProperty =
            DependencyProperty.Register(
            "LayoutHeight",
            typeof(double),
            typeof(DeviceIcon),
            new PropertyMetadata(OnLayoutHeightChanged));

        public double LayoutHeight
        {
            get
            {
                return (double)GetValue(LayoutHeightProperty);
            }
            set
            {
                SetValue(LayoutHeightProperty, value);
            }
        }

        /// <summary>
        /// Handles the change event of the height property. The height
        /// is set in the layout root element.
        /// </summary>
        /// <param name="obj">The DeviceIcon</param>
        /// <param name="e">Holds the new height</param>
        public static void OnLayoutHeightChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            DeviceIcon deviceIcon = obj as DeviceIcon;
            if (deviceIcon != null)
            {
                // Only LayoutRoot is resized; the control's own Height is left alone.
                deviceIcon.LayoutRoot.Height = (double)e.NewValue;
            }
        }

        /// <summary>
        /// A property for the used style for the caption text block
        /// </summary>
        public static readonly DependencyProperty TextBlockStyleProperty =
            DependencyProperty.Register(
            "TextBlockStyle",
            typeof(Style),
            typeof(DeviceIcon),
            new PropertyMetadata(OnTextBlockStyleChanged));

        public Style TextBlockStyle
        {
            get
            {
                return (Style)GetValue(TextBlockStyleProperty);
            }
            set
            {
                SetValue(TextBlockStyleProperty, value);
            }
        }

        /// <summary>
        /// Handles the visual state change when the 
        /// IsSelected property is changed.
        /// </summary>
        /// <param name="obj">The DeviceIcon</param>
        /// <param name="e">not used</param>
        public static void OnPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            DeviceIcon deviceIcon = obj as DeviceIcon;
            if (deviceIcon != null)
            {
                deviceIcon.GotoState();
            }
        }

        /// <summary>
        /// Sets the style of the Captions text block
        /// </summary>
        public static void OnTextBlockStyleChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            DeviceIcon deviceIcon = obj as DeviceIcon;
            if (deviceIcon != null)
            {
                // A value that is not a Style clears the caption style.
                deviceIcon.textBlock.Style = e.NewValue as Style;
            }
        }

        /// <summary>
        /// Selects this control
        /// </summary>
        public void DoSelect()
        {
            this.IsSelected = true;
        }

        /// <summary>
        /// Deselects this control
        /// </summary>
        public void DoDeselect()
        {
            this.IsSelected = false;
        }

        /// <summary>
        /// A property that can be used to specify a temporary
        /// path used for the icon rather than what's in the global state.
        /// </summary>
        public string UE_TestAssetsPath
        {
            get { return (string)GetValue(UE_TestAssetsPathProperty); }
            set { SetValue(UE_TestAssetsPathProperty, value); }
        }

        public static readonly DependencyProperty UE_TestAssetsPathProperty =
            DependencyProperty.Register("UE_TestAssetsPath", typeof(string), typeof(DeviceIcon), new PropertyMetadata(null, OnUE_TestAssetsPathChanged));

        private static void OnUE_TestAssetsPathChanged(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            SetImage(d);
        }

        /// <summary>
        /// Dependency property for the title
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
            "Title", typeof(string), typeof(DeviceIcon), new PropertyMetadata(new PropertyChangedCallback(TitleChanged)));

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public static void TitleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DeviceIcon devIcon = d as DeviceIcon;
            // A title change re-checks the subtitle, because the subtitle is hidden when it
            // matches the title.
            devIcon.textBlock.Text = (string)e.NewValue;
            RefreshSubTitle(devIcon);
        }

        /// <summary>
        /// Dependency property for the subtitle
        /// </summary>
        public static readonly DependencyProperty SubTitleProperty = DependencyProperty.Register(
            "SubTitle", typeof(string), typeof(DeviceIcon), new PropertyMetadata(new PropertyChangedCallback(SubTitleChanged)));

        public string SubTitle
        {
            get { return (string)GetValue(SubTitleProperty); }
            set { SetValue(SubTitleProperty, value); }
        }

        public static void SubTitleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DeviceIcon devIcon = d as DeviceIcon;
            string subtitle = (string)e.NewValue;
            devIcon.SubTitle = subtitle;
            RefreshSubTitle(devIcon);
        }

        private static void RefreshSubTitle(DeviceIcon devIcon)
        {
            // The subtitle is hidden when it is empty, whitespace or equal to the title ignoring
            // case. With Title "TV", SubTitle "tv" stays hidden and SubTitle "Den" shows as
            // "[Den]".
            if (string.IsNullOrEmpty(devIcon.SubTitle) || string.IsNullOrWhiteSpace(devIcon.SubTitle)
                || string.Compare(devIcon.SubTitle, devIcon.textBlock.Text, StringComparison.OrdinalIgnoreCase) == 0)
            {
                devIcon.subTitleText.Visibility = Visibility.Collapsed;
            }
            else
            {
                devIcon.subTitleText.Visibility = Visibility.Visible;
                devIcon.subTitleText.Text = "[" + devIcon.SubTitle + "]";
            }
        }

        /// <summary>
        /// Dependency property for the message
        /// </summary>
        public static readonly DependencyProperty MessageProperty = DependencyProperty.Register(
            "Message", typeof(string), typeof(DeviceIcon), new PropertyMetadata(new PropertyChangedCallback(MessageChanged)));

        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }

        public static void MessageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DeviceIcon devIcon = d as DeviceIcon;
            devIcon.MessageText.Text = (string)e.NewValue;
            // Message already holds the new value here, so RefreshMessage sees what was just set.
            RefreshMessage(devIcon);
        }

        /// <summary>
        /// Dependency property for the icon
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register(
            "Icon", typeof(string), typeof(DeviceIcon), new PropertyMetadata(new PropertyChangedCallback(IconChanged)));

        public string Icon
        {
            get { return (string)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public static void IconChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SetImage(d);
        }

        private static void RefreshMessage(DeviceIcon devIcon)
        {
            // A null or empty message collapses the line instead of leaving a blank row.
            if (string.IsNullOrEmpty(devIcon.Message))
            {
                devIcon.MessageText.Visibility = Visibility.Collapsed;
            }
            else
            {
                // Only an exact, case-sensitive match with the fixed or skipped text is shown in
                // green. Any other non-empty message is shown in red.
                if (devIcon.Message == Library_UserControls_CommonControls_DeviceStateToMessageConverter.FixedStateText || devIcon.Message == Library_UserControls_CommonControls_DeviceStateToMessageConverter.SkippedStateText)
                {
                    devIcon.MessageText.Visibility = Visibility.Visible;
                    devIcon.MessageText.Text = devIcon.Message;
                    devIcon.MessageText.Foreground = new SolidColorBrush(Colors.Green);
                }
                else
                {
                    devIcon.MessageText.Visibility = Visibility.Visible;
                    devIcon.MessageText.Text = devIcon.Message;
                    devIcon.MessageText.Foreground = new SolidColorBrush(Colors.Red);
                }
            }
        }

        /// <summary>
        /// Dependency property for the AssetsPath. Not used any more.
        /// </summary>
        public static readonly DependencyProperty AssetsPathProperty = DependencyProperty.Register(
            "AssetsPath", typeof(string), typeof(DeviceIcon), new PropertyMetadata(new PropertyChangedCallback(AssetsPathChanged))
        );

        [Obsolete("AssetsPath is not needed to be injected anymore. The control itself is responsible for getting it.")]
        public string AssetsPath
        {
            get { return (string)GetValue(AssetsPathProperty); }
            set { SetValue(AssetsPathProperty, value); }
        }

        /// <summary>
        /// Kept so existing bindings to AssetsPath still compile and set without effect.
        /// </summary>
        public static void AssetsPathChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Do nothing
        }

        /// <summary>
        /// Performs a transition to the right visual state
        /// based on the value of the IsSelected dependency
        /// property
        /// </summary>
        private void GotoState()
        {
            // The state names must match the VisualState names in the XAML, or the call changes
            // nothing.
            if (IsSelected)
            {
                VisualStateManager.GoToState(this, "Selected", true);
            }
            else
            {
                VisualStateManager.GoToState(this, "Normal", true);
            }
        }

        /// <summary>
        /// Sets the image path of the Icon based on the Icon dependency
        /// property, the UE_TestAssetsPath dependency property and values
        /// from the MartiniWeb Global State: image asset path and image store info.
        /// </summary>
        /// <param name="d">The DeviceIcon.</param>
        private static void SetImage(DependencyObject d)
        {
            // This is only reached from DeviceIcon callbacks, so the cast is expected to succeed.
            DeviceIcon deviceIcon = d as DeviceIcon;

            string path = GlobalState.GetValue<string>("/martiniWeb/ImageAssetPath");            
            ImageStoreInfo imgStoreInfo = GlobalState.GetValue<ImageStoreInfo>("/martiniweb/ImageStoreInfo");            

            // A non-empty test path overrides the global asset path.
            if (!string.IsNullOrEmpty(deviceIcon.UE_TestAssetsPath))
            {
                path = deviceIcon.UE_TestAssetsPath;
            }

            // If no path is available, or if the store info is missing for an icon without a known
            // prefix, the current Source is left unchanged rather than cleared.
            if (!string.IsNullOrEmpty(path) && !string.IsNullOrEmpty(deviceIcon.Icon))
            {
                // This makes sure exactly one separator is used. "Assets/Icons" with Icon "TV.png"
                // becomes "Assets/Icons/TV.png".
                if (!path.EndsWith("/"))
                {
                    path = path + "/";
                }

                // The prefix checks are case-sensitive. Icons with these prefixes always come from
                // the asset path, never from the image store.
                if (deviceIcon.Icon.StartsWith("DeviceIcon_"))
                {
                    deviceIcon.image.Source = new BitmapImage(new Uri(path + deviceIcon.Icon, UriKind.RelativeOrAbsolute));
                }
                else if (deviceIcon.Icon.StartsWith("Groupicon_"))
                {
                    deviceIcon.image.Source = new BitmapImage(new Uri(path + deviceIcon.Icon, UriKind.RelativeOrAbsolute));
                }
                else if (null != imgStoreInfo)
                {
                    // Check the presence of alternate icons path in icon file path
                    // If the alternate path exists, ignore transformation
                    if (deviceIcon.Icon.Contains("/" + imgStoreInfo.Path + "/"))
                    {
                        deviceIcon.image.Source = new BitmapImage(new Uri(deviceIcon.Icon, UriKind.RelativeOrAbsolute));
                        return;
                    }

                    // Products with this capability load from the image store. UriBase "B/" with
                    // Path "P" and Icon "tv.png" gives "B/P/Default/tv.png". Nothing is inserted
                    // between UriBase and Path, so UriBase must carry its own trailing separator.
                    if (GlobalState.Product.HasCapability(SupportedCapability.DaVinci, false))
                    {
                        deviceIcon.image.Source = new BitmapImage(new Uri(imgStoreInfo.UriBase + imgStoreInfo.Path 
                            + "/Default/" + deviceIcon.Icon, UriKind.RelativeOrAbsolute));
                    }
                    else
                    {
                        deviceIcon.image.Source = new BitmapImage(new Uri(path + deviceIcon.Icon, UriKind.RelativeOrAbsolute));
                    }
                }
            }

            // An empty icon always clears the picture, whatever the path settings are.
            if (string.IsNullOrEmpty(deviceIcon.Icon))
            {
                deviceIcon.image.Source = null;
            }
        }  

        /// <summary>
        /// Function to load Device icons which failed to download
        /// loads the default device image for that particular device type
        /// </summary>
        /// <param name="sender">image control which trigggered this function call, assumed</param>
        /// <param name="e">event arguments</param>        
        private static void img_ImageFailed(object sender, ExceptionRoutedEventArgs e)
        {
            // The handler is attached only to the image element, so the sender is always that
            // Image.
            Image failedImageControIInstance = (Image)sender;            
            // The relative URI resolves inside the application package, so the fallback does not
            // depend on the asset path or the image store.
            BitmapImage imageNotFoundBMP = new BitmapImage(new Uri("Assets/Images/DeviceTypeImageUnavailable.png", UriKind.Relative));

            failedImageControIInstance.Source = imageNotFoundBMP;
        }
    }
}
