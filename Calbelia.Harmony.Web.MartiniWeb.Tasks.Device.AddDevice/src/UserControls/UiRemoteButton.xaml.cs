/*
 * A Button subclass that looks up its default template under its own type and exposes six
 * dependency properties for that template to bind to: an image, a name, a hub name and three
 * Thickness margins. Each property is registered without metadata, so none has a change callback,
 * and each CLR property only wraps GetValue and SetValue.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls
{
    public class UIRemoteButton : Button
    {
        public UIRemoteButton()
        {
            // Pointing DefaultStyleKey at this type makes the theme's implicit style keyed by
            // UIRemoteButton apply instead of Button's.
            this.DefaultStyleKey = typeof(UIRemoteButton);
        }

        #region Remote Image
        /// <summary>
        /// Bindings, styles and animations write the value straight through the property system,
        /// bypassing the CLR setter, so logic added to a setter here would not run for them.
        /// </summary>
        private static readonly DependencyProperty RemoteImageProperty =
          DependencyProperty.Register(
            "RemoteImage", typeof(ImageSource), typeof(UIRemoteButton), null);

        public ImageSource RemoteImage
        {
            get { return this.GetValue(RemoteImageProperty) as ImageSource; }
            set { this.SetValue(RemoteImageProperty, value); }
        }
        #endregion

        #region Remote Name
        private static readonly DependencyProperty RemoteNameProperty =
          DependencyProperty.Register(
            "RemoteName", typeof(string), typeof(UIRemoteButton), null);

        public string RemoteName
        {
            // Unset, a string property with no metadata reads back as null.
            get { return (string)this.GetValue(RemoteNameProperty); }
            set { this.SetValue(RemoteNameProperty, value); }
        }
        #endregion

        #region TitleMargin

        private static readonly DependencyProperty TitleMarginProperty =
        DependencyProperty.Register(
          "TitleMargin", typeof(Thickness), typeof(UIRemoteButton), null);

        public Thickness TitleMargin
        {
            get { return (Thickness)GetValue(TitleMarginProperty); }
            set { SetValue(TitleMarginProperty, value); }
        }
        #endregion

        #region HubName
        /// <summary>
        /// Registered like RemoteName, with no metadata or callback.
        /// </summary>
        private static readonly DependencyProperty HubNameProperty =
          DependencyProperty.Register(
            "HubName", typeof(string), typeof(UIRemoteButton), null);

        public string HubName
        {
            get { return (string)this.GetValue(HubNameProperty); }
            set { this.SetValue(HubNameProperty, value); }
        }
        #endregion

        #region HubNameMargin

        /// <summary>
        /// The margin properties carry plain values for the template and trigger nothing on change.
        /// </summary>
        private static readonly DependencyProperty HubNameMarginProperty =
        DependencyProperty.Register(
          "HubNameMargin", typeof(Thickness), typeof(UIRemoteButton), null);

        public Thickness HubNameMargin
        {
            get { return (Thickness)GetValue(HubNameMarginProperty); }
            set { SetValue(HubNameMarginProperty, value); }
        }
        #endregion

        #region ContentMargin

        /// <summary>
        /// Last of the three margins, following the same pattern as TitleMargin and HubNameMargin.
        /// </summary>
        private static readonly DependencyProperty ContentMarginProperty =
        DependencyProperty.Register(
          "ContentMargin", typeof(Thickness), typeof(UIRemoteButton), null);

        public Thickness ContentMargin
        {
            get { return (Thickness)GetValue(ContentMarginProperty); }
            set { SetValue(ContentMarginProperty, value); }
        }
        #endregion
    }
}
