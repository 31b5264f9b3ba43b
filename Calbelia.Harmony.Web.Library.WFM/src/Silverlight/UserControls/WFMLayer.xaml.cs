using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls
{
    /// <summary>
    /// A single layer consists of the translucent overlay and the main content within. To push another layer, 
    /// activate the overlay with the push animation to block user input. The push animation applied to the content 
    /// depends on what view needs to be in this layer.
    /// </summary>
    public partial class WFMLayer : UserControl
    {
        public WFMLayer()
        {
            InitializeComponent();
            KeyUp += WFMLayer_KeyUp;
        }

        /// <summary>
        /// Overlay panel is visibile as default to block user input
        /// </summary>

        public static readonly DependencyProperty HideOverlayProperty =
            DependencyProperty.Register("HideOverlay", typeof(bool), typeof(WFMLayer),
                                        new PropertyMetadata(OnHideOverlayChanged));

        public bool HideOverlay
        {
            get { return (bool)GetValue(HideOverlayProperty); }
            set { SetValue(HideOverlayProperty, value); }
        }

        /// <summary>
        /// Not used in this class; the offset applied comes from the caller through LayerActivated.
        /// </summary>
        private const int layerOffset = 30;

        /// <summary>
        /// Layout of the panel as we push new layer on top
        /// </summary>
        public void LayerActivated(double left, double right)
        {
            Margin = new Thickness(left, right,0,0);
        }


        /// <summary>
        /// Layout of the panel when we return to this layer
        /// </summary>
        public void LayerDeactivated()
        {
            Margin = new Thickness(0, 0, 0, 0);
        }

        private static void OnHideOverlayChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (WFMLayer)d;
            // True collapses the overlay and lets input through; false, the default, keeps it
            // visible and blocks the content.
            if ((bool)e.NewValue)
            {
                control.OvelayPanel.Visibility = Visibility.Collapsed;
            }
            else
            {
                control.OvelayPanel.Visibility = Visibility.Visible; 
            }
            
        }

        void WFMLayer_KeyUp(object sender, KeyEventArgs e)
        {
            // The check runs on key up with Ctrl still held, so releasing 1 or NumPad0 during
            // Ctrl, or releasing Ctrl itself, publishes the message.
            if (e.Key == Key.D1 || e.Key == Key.Ctrl || e.Key == Key.NumPad0)
            {
                if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                {
                    Messenger.Publish(new SubmitLogsMessage());
                }
            }
        }

        
    }

}
