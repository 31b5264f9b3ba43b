/*
 * Provides a Button subclass with four dependency properties for its control template to bind: a
 * remote image, a remote name and two margins. The default style key makes the button pick up the
 * style defined for this type rather than the plain Button style.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls
{
    public class UIRemoteButton : Button
    {
        #region Constructors and Destructors

        public UIRemoteButton()
        {
            // Setting DefaultStyleKey to this type makes the framework look up the implicit style
            // keyed to UIRemoteButton instead of Button's.
            this.DefaultStyleKey = typeof(UIRemoteButton);
        }

        #endregion

        #region Public Members

        /// <summary>
        /// dependency property, image of the remote
        /// </summary>
        public ImageSource RemoteImage
        {
            // The CLR wrappers only forward to GetValue and SetValue. XAML, bindings and styles
            // set the dependency property directly, so logic added to a wrapper would not run for
            // them.
            get { return (ImageSource)GetValue(RemoteImageProperty); }
            set { SetValue(RemoteImageProperty, value); }
        }

        /// <summary>
        /// dependency name of the remote
        /// </summary>
        public string RemoteName
        {
            get { return (string)GetValue(RemoteNameProperty); }
            set { SetValue(RemoteNameProperty, value); }
        }

        /// <summary>
        /// dependency property, control the margin from the title to the stackpanel
        /// </summary>
        public Thickness TitleMargin
        {
            get { return (Thickness)GetValue(TitleMarginProperty); }
            set { SetValue(TitleMarginProperty, value); }
        }

        /// <summary>
        /// Control the margin from the stackpanel to the content
        /// </summary>
        public Thickness ContentMargin
        {
            get { return (Thickness)GetValue(ContentMarginProperty); }
            set { SetValue(ContentMarginProperty, value); }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// With null metadata there is no change callback and no custom default. RemoteImage and
        /// RemoteName start as null, and the two margins start as a zero Thickness.
        /// </summary>
        public static readonly DependencyProperty RemoteImageProperty = DependencyProperty.Register("RemoteImage", typeof(ImageSource), typeof(UIRemoteButton), null);
        public static readonly DependencyProperty RemoteNameProperty = DependencyProperty.Register("RemoteName", typeof(string), typeof(UIRemoteButton), null);
        /// <summary>
        /// The registered name strings must match the wrapper property names, or XAML and bindings
        /// will not resolve them.
        /// </summary>
        public static readonly DependencyProperty TitleMarginProperty = DependencyProperty.Register("TitleMargin", typeof(Thickness), typeof(UIRemoteButton), null);
        public static readonly DependencyProperty ContentMarginProperty = DependencyProperty.Register("ContentMargin", typeof(Thickness), typeof(UIRemoteButton), null);

        #endregion
    }
}
