/*
 * Code-behind for a popup that lets the user choose how a language command or sequence is bound to
 * a button: short press, long press, both, or assign. When the control loads, it decides which
 * buttons are shown from the product's button-mapping support. It decides which buttons are
 * enabled from three flags in GlobalState. Each click turns the item in the clicked button's
 * DataContext into a ButtonCommandPressActionMessage, publishes it through Messenger and then
 * force-closes the tooltip popup. The Both handler also clears the unmapped flag, which the next
 * load reads back.
 */
using System.Windows;
using System.Windows.Controls;

using SilverlightUserControl = System.Windows.Controls.UserControl;

using Calbelia.Harmony.Web.Library.ButtonMappingUtils.Messages;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.AttachedProperties;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls
{   
    public partial class LongPressToolTipUserControl : SilverlightUserControl
    {
        #region Constructors
	    /// <summary>
	    /// Button visibility and enabled state are set in the Loaded handler, so they follow
	    /// GlobalState as it stands each time Loaded is raised, not as it was when the control was
	    /// built.
	    /// </summary>
	    public LongPressToolTipUserControl()
        {	
    		InitializeComponent();
            Loaded += LongPressToolTipUserControl_Loaded;
        }

        /// <summary>
        /// Visibility is decided first: the default layout shows short, long and both and hides
        /// assign, and a product with the new button mapping flips that so only assign shows.
        /// Enabled state is set separately afterwards, so a hidden button can still end up enabled.
        /// </summary>
        void LongPressToolTipUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Hide Assign for Activities
            btnAssign.Visibility = Visibility.Collapsed;
            btnShortPress.Visibility = Visibility.Visible;
            btnLongPress.Visibility = Visibility.Visible;
            btnBoth.Visibility = Visibility.Visible;
            if (GlobalState.ProductSupportsNewButtonMapping)
            {
                btnAssign.Visibility = Visibility.Visible;
                btnShortPress.Visibility = Visibility.Collapsed;  // Hide Short Press for MF Remote                                                     
                btnLongPress.Visibility = Visibility.Collapsed;
                btnBoth.Visibility = Visibility.Collapsed;
            }

            // When the button is flagged as unmapped, short, long and assign are disabled; btnBoth
            // is left to the rules below.
            if(GlobalState.GetValue<bool>("martiniweb/ButtonUnMapped"))
            {
                btnShortPress.IsEnabled = false;
                btnLongPress.IsEnabled = false;
                btnAssign.IsEnabled = false;
            }
            else
            {
                btnShortPress.IsEnabled = true;
                btnLongPress.IsEnabled = true;
                btnAssign.IsEnabled = true;
            }
            // Both is enabled only for a button that is not flagged as an activity button.
            btnBoth.IsEnabled = !GlobalState.GetValue<bool>("/martiniWeb/isActivityButton");
            // Because this check runs last, a hue-configured button has long press and both
            // disabled even when the lines above enabled them.
            if (GlobalState.GetValue<bool>("martiniweb/hueConfiguredButton"))
            {
                btnLongPress.IsEnabled = false;
                btnBoth.IsEnabled = false;
            }
        }

        #endregion

        #region Event handlers

        void btnShortPress_Click(object sender, RoutedEventArgs e)
        {
            // The DataContext picks the message kind. A LanguageCommand is sent as a Command
            // action with a null sequence. Anything else is cast to Sequence, which yields null
            // when it is not one, and is sent as a Sequence action with a null command.
            if ((sender as FrameworkElement).DataContext is Data.Web.LanguageCommand)
            {
                Messenger.Publish(new ButtonCommandPressActionMessage((sender as FrameworkElement).DataContext as Data.Web.LanguageCommand, null, ButtonCommandPressActionMessage.ButtonPressAction.CommandShortPress));
            }
            else
            {
                var sq = (sender as FrameworkElement).DataContext as Data.Web.Sequence;
                Messenger.Publish(new ButtonCommandPressActionMessage(null, sq, ButtonCommandPressActionMessage.ButtonPressAction.SequenceShortPress));
            }
            // The popup is closed whichever branch ran.
            AdvancedTooltipService.ForceClosePopup();
        }

        /// <summary>
        /// Same pattern as the short press handler, using the long press actions.
        /// </summary>
        void btnLongPress_Click(object sender, RoutedEventArgs e)
        {
            if ((sender as FrameworkElement).DataContext is Data.Web.LanguageCommand)
            {
                Messenger.Publish(new ButtonCommandPressActionMessage((sender as FrameworkElement).DataContext as Data.Web.LanguageCommand, null, ButtonCommandPressActionMessage.ButtonPressAction.CommandLongPress));
            }
            else
            {
                var sq = (sender as FrameworkElement).DataContext as Data.Web.Sequence;
                Messenger.Publish(new ButtonCommandPressActionMessage(null, sq, ButtonCommandPressActionMessage.ButtonPressAction.SequenceLongPress));
            }
            AdvancedTooltipService.ForceClosePopup();
        }

        void btnBoth_Click(object sender, RoutedEventArgs e)
        {
            if ((sender as FrameworkElement).DataContext is Data.Web.LanguageCommand)
            {
            Messenger.Publish(new ButtonCommandPressActionMessage((sender as FrameworkElement).DataContext as Data.Web.LanguageCommand, null, ButtonCommandPressActionMessage.ButtonPressAction.CommandBoth));
            }
            else
            {
                var sq = (sender as FrameworkElement).DataContext as Data.Web.Sequence;
                Messenger.Publish(new ButtonCommandPressActionMessage(null, sq, ButtonCommandPressActionMessage.ButtonPressAction.SequenceBoth));
            }
            // Clearing the unmapped flag here means the next Loaded enables short, long and assign
            // again.
            EnableShortPressAndLongPressButtons();
            AdvancedTooltipService.ForceClosePopup();
        }
        void btnAssign_Click(object sender, RoutedEventArgs e)
        {
            // Assign is published only for a language command; with a sequence in the DataContext
            // no message is sent, but the popup still closes.
            if ((sender as FrameworkElement).DataContext is Data.Web.LanguageCommand)
            {
                Messenger.Publish(new ButtonCommandPressActionMessage((sender as FrameworkElement).DataContext as Data.Web.LanguageCommand, null, ButtonCommandPressActionMessage.ButtonPressAction.Assign));
            }
            AdvancedTooltipService.ForceClosePopup();
        }

        #endregion
        
        #region Private methods

        /// <summary>
        /// Only writes the GlobalState flag; the buttons themselves change the next time the Loaded
        /// handler reads it.
        /// </summary>
        private void EnableShortPressAndLongPressButtons()
        {
            GlobalState.SetValue<bool>("martiniweb/ButtonUnMapped", false);
        }
        #endregion

        #region PopupMargin
        /// <summary>
        /// Stored as a dependency property so it can take part in bindings; its change callback
        /// does no work, so setting it has no side effect in this class.
        /// </summary>
        public Thickness PopupMargin
        {
            get { return (Thickness)GetValue(PopupMarginProperty); }
            set { SetValue(PopupMarginProperty, value); }
        }

        public static readonly DependencyProperty PopupMarginProperty =
            DependencyProperty.Register("PopupMargin", typeof(Thickness), typeof(LongPressToolTipUserControl), 
                new PropertyMetadata(new PropertyChangedCallback(PopupMarginChanged)));

        private static void PopupMarginChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }
        #endregion

        #region ArrowMargin
        /// <summary>
        /// Same as PopupMargin, for the popup's arrow.
        /// </summary>
        public Thickness PopupArrowMargin
        {
            get { return (Thickness)GetValue(PopupArrowMarginProperty); }
            set { SetValue(PopupArrowMarginProperty, value); }
        }

        public static readonly DependencyProperty PopupArrowMarginProperty =
            DependencyProperty.Register("PopupArrowMargin", typeof(Thickness), typeof(LongPressToolTipUserControl),
                new PropertyMetadata(new PropertyChangedCallback(PopupArrowMarginChanged)));

        private static void PopupArrowMarginChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }
        #endregion
    }
}
