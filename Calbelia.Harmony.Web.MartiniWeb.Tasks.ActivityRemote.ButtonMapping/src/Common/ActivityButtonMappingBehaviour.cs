/*
 * Attaches click handling to a button element so that pressing it records the button's mode in the
 * bound view model and releasing it opens a mapping popup below the element. On load the behaviour
 * hooks mouse-down handlers on the application's root visual, so a left or right click anywhere
 * closes the popup held in the shared popup field; the view model raising an "IsSelected" change
 * also closes it. OnAttached wires the element's own events, and OnDetaching unwires them, unhooks
 * the root handlers and closes any open popup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interactivity;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.UserControls;
using System.Windows.Media;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels;
using Calbelia.Harmony.Web.Data.Web;
using System.ComponentModel;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Common
{
    using Data = Calbelia.Harmony.Web.Data;
    public class ActivityButtonMappingBehaviour : Behavior<FrameworkElement>
    {

        /// <summary>
        /// The popup opened by the latest mouse release, or null. The root click handlers and
        /// OnDetaching set IsOpen to false and then null the field, so a second close does nothing.
        /// </summary>
        Popup popup;
        /// <summary>
        /// Element centre in root coordinates divided by the enclosing view's rendered size; a
        /// centre at (300, 200) in a 600 by 400 view gives (0.5, 0.5).
        /// </summary>
        Point parentOffset;
        public ActivityButtonMappingBehaviour()
        {


        }

        void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            // Done on Loaded because ActualWidth, ActualHeight and the transform are only
            // meaningful once the element is laid out in the visual tree.
            parentOffset = AssociatedObject.TransformToVisual(Application.Current.RootVisual).Transform(new Point(AssociatedObject.ActualWidth / 2, AssociatedObject.ActualHeight / 2));
            // View must find an enclosing UserControl here, since its RenderSize is read without a
            // null check.
            parentOffset.X /= View.RenderSize.Width;
            parentOffset.Y /= View.RenderSize.Height;

            if (Application.Current.RootVisual != null)
            {
                // Removing first means a repeated Loaded does not stack extra copies of the root
                // handlers.
                DetachRootHandlers();
                Application.Current.RootVisual.MouseLeftButtonDown += new MouseButtonEventHandler(RootElement_MouseLeftButtonDown);
                Application.Current.RootVisual.MouseRightButtonDown += new MouseButtonEventHandler(RootElement_MouseRightButtonDown);
                // Passing true also delivers left clicks that a child control has already marked
                // handled, so the popup still closes. Together with the += subscription above, the
                // handler can run twice for one click; the null check makes the second run do
                // nothing.
                Application.Current.RootVisual.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(RootElement_MouseLeftButtonDown), true);

            }
        }

        void ActivityButtonMappingBehaviour_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Each release builds a new popup and new content, and the field then refers to the
            // newest one.
            popup = new Popup();
            // This local, not the field, holds the element's bottom-left corner in root
            // coordinates; the popup opens there, moved 10 pixels to the left.
            Point parentOffset = AssociatedObject.TransformToVisual(Application.Current.RootVisual).Transform(new Point(0, AssociatedObject.ActualHeight));
            popup.HorizontalOffset = parentOffset.X - 10;
            popup.VerticalOffset = parentOffset.Y;
            ActivityMappingPopup mappingPopup = new ActivityMappingPopup();
            mappingPopup.DataContext = AssociatedObject.DataContext;
            // Only a mode-map view model gets the mode from Tag and the subscription that closes
            // the popup when a selection is made.
            if (mappingPopup.DataContext is ActivityModeMapViewModel)
            {
                (mappingPopup.DataContext as ActivityModeMapViewModel).SelectedModeButtonType = (Data.Web.UserButtonMappingManager.DeviceModeType)(System.Enum.Parse(typeof(Data.Web.UserButtonMappingManager.DeviceModeType), AssociatedObject.Tag.ToString(), true));
                (mappingPopup.DataContext as ActivityModeMapViewModel).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(ActivityButtonMappingBehaviour_PropertyChanged);
            }
            popup.Child = mappingPopup;
            popup.IsOpen = true;
        }

        void ActivityButtonMappingBehaviour_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsSelected") && popup != null)
            {
                popup.IsOpen = false;
            }
        }

        /// <summary>
        /// Nearest UserControl found by walking Parent links up from the element itself, or null
        /// when no UserControl encloses it.
        /// </summary>
        FrameworkElement View
        {
            get
            {
                // NOTE : Apparently Behaviour's AssociatedObject is still not the View that Behaviour is attached to. So converting to View.
                FrameworkElement context = AssociatedObject;
                UserControl view = context as UserControl;
                while (context != null && view == null)
                {
                    context = context.Parent as FrameworkElement;
                    view = context as UserControl;
                }
                return view;
            }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            if (AssociatedObject != null)
            {
                AssociatedObject.MouseLeftButtonUp += new MouseButtonEventHandler(ActivityButtonMappingBehaviour_MouseLeftButtonUp);
                AssociatedObject.MouseLeftButtonDown += new MouseButtonEventHandler(ActivityButtonMappingBehaviour_MouseLeftButtonDown);

                AssociatedObject.Loaded += new RoutedEventHandler(AssociatedObject_Loaded);
            }
        }

        /// <summary>
        /// Tag must hold the name of a DeviceModeType member, matched ignoring case; Enum.Parse
        /// throws otherwise, and a null Tag fails on ToString.
        /// </summary>
        void ActivityButtonMappingBehaviour_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (AssociatedObject.DataContext is ActivityModeMapViewModel)
            {
                (AssociatedObject.DataContext as ActivityModeMapViewModel).SelectedModeButtonType = (Data.Web.UserButtonMappingManager.DeviceModeType)(System.Enum.Parse(typeof(Data.Web.UserButtonMappingManager.DeviceModeType), AssociatedObject.Tag.ToString(), true));
            }
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            DetachRootHandlers();
            if (AssociatedObject != null)
            {
                AssociatedObject.MouseLeftButtonUp -= ActivityButtonMappingBehaviour_MouseLeftButtonUp;
                AssociatedObject.MouseLeftButtonDown -= ActivityButtonMappingBehaviour_MouseLeftButtonDown;
                AssociatedObject.Loaded -= AssociatedObject_Loaded;
            }
            if (popup != null)
            {
                popup.IsOpen = false;
                popup = null;
            }
        }

        /// <summary>
        /// Removes both the plain subscriptions and the handledEventsToo registration made on load.
        /// Does nothing when RootVisual is null.
        /// </summary>
        private void DetachRootHandlers()
        {
            UIElement root = Application.Current.RootVisual;
            if (root != null)
            {
                root.MouseLeftButtonDown -= RootElement_MouseLeftButtonDown;
                root.MouseRightButtonDown -= RootElement_MouseRightButtonDown;
                root.RemoveHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(RootElement_MouseLeftButtonDown));
            }
        }

        void RootElement_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (popup != null)
            {
                popup.IsOpen = false;
                popup = null;
            }
        }

        /// <summary>
        /// This mouse-down also bubbles up from the button element itself, so an open popup closes
        /// before MouseLeftButtonUp opens the next one.
        /// </summary>
        void RootElement_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (popup != null)
            {
                popup.IsOpen = false;
                popup = null;
            }
        }

        /// <summary>
        /// Returns the topmost FrameworkElement reached through VisualTreeHelper.GetParent, or the
        /// input itself when it has no visual parent.
        /// </summary>
        FrameworkElement FindRootElement(FrameworkElement contextElement)
        {
            FrameworkElement currentElement = contextElement;
            FrameworkElement rootElement = contextElement;
            while (currentElement != null)
            {
                currentElement = VisualTreeHelper.GetParent(currentElement) as FrameworkElement;
                if (currentElement != null)
                {
                    rootElement = currentElement;
                }
            }
            return rootElement;

        }

    }
}
