/*
 * Code-behind for a list of button commands that responds to its view model's "list populated"
 * signal. On that signal it plays a collapse storyboard sized to the control's first known height,
 * scrolls the list back to its first command and clears the top-most busy indicator. The
 * constructor must create the view model before subscribing, since the model property is a cast of
 * ViewModel. When a command item loads, its visual ancestors are walked up to the enclosing
 * ListBoxItem, and the element directly beneath that container gets a mouse-leave handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls.ViewModels;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;


namespace Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls
{
    public partial class ButtonCommandsLongPressUserControl : WFM.Silverlight.UserControls.StatefulUserControl
	{
         /// <summary>
         /// Height fed into the collapse storyboard. 0 means "not captured yet"; it is captured
         /// once from ActualHeight and then kept, so later resizes do not change it.
         /// </summary>
         public double m_CommandListHeight;
        
		 public ButtonCommandsLongPressUserControl()
        {
            InitializeComponent();

            // Must come before the subscription below, because ButtonCommandsModel casts ViewModel
            // and would return null until it is set.
            this.ViewModel = new ButtonCommandsUserControlModel();
            this.ButtonCommandsModel.ListBoxPopulatedEvent += new EventHandler(ButtonCommandsUserControl_ListBoxPopulatedEvent);
        }

        /// <summary>
        /// Replaces the Commands reference with a new, empty ListBox. The populated handler then
        /// scrolls this list instead of the one created by InitializeComponent.
        /// </summary>
        public void ProgramaticButtonCommandsUserControl()
        {
            this.Commands = new ListBox();
        }

        public ButtonCommandsUserControlModel ButtonCommandsModel
        {
            get
            {
                // Hard cast: throws InvalidCastException if ViewModel has been set to a different
                // model type.
                return (ButtonCommandsUserControlModel)this.ViewModel;
            }
        }


        // Event handler for the command list box
        protected virtual void ButtonCommandsUserControl_ListBoxPopulatedEvent(object sender, EventArgs e)
        {
            if (m_CommandListHeight == 0)
            {
                m_CommandListHeight = ActualHeight;
            }

            // Expects the storyboard's first child to be a key-frame animation with at least three
            // frames. Frames 0 and 2 get the stored height and frame 1 keeps its XAML value; e.g.
            // a first ActualHeight of 240 sets both outer frames to 240.
            DoubleAnimationUsingKeyFrames keyframes = (DoubleAnimationUsingKeyFrames)ChangeMode_ListCollapse.Children[0];
            keyframes.KeyFrames[0].Value = m_CommandListHeight;
            keyframes.KeyFrames[2].Value = m_CommandListHeight;
            ChangeMode_ListCollapse.Begin();

            if (Commands.Items != null && Commands.Items.Count > 0)
            {
                // Layout is refreshed first so the item containers exist before ScrollIntoView
                // asks for the first item.
                Commands.UpdateLayout();
                Commands.ScrollIntoView(Commands.Items[0]);
            }


            // Force any busy state to proceed to the next state since any remaining busy state indicators should be complete.
            WFM.Silverlight.Data.UIStateHelper.HideTopMostBusy();
        }

       
        protected void CommandItem_Loaded(object sender, RoutedEventArgs e)
        {
            // prev ends as the direct child of the first ListBoxItem ancestor. For sender
            // TextBlock → StackPanel → ListBoxItem, the loop stops with item = ListBoxItem and
            // prev = StackPanel. If the sender has no parent, prev stays null and nothing is
            // attached.
            UIElement prev = null;
            UIElement item = (UIElement)sender;

            UIElement curr = item;
            curr = (UIElement)VisualTreeHelper.GetParent(curr);
            while (curr != null)
            {
                prev = item;
                item = curr;
                if (curr is ListBoxItem)
                {
                    break;
                }
                curr = (UIElement)VisualTreeHelper.GetParent(curr);
            }

            if (prev != null)
            {
                prev.MouseLeave += new MouseEventHandler(previousElement_MouseLeave);
            }
        }
        private void previousElement_MouseLeave(object sender, MouseEventArgs e)
        {
        }
	}
}
