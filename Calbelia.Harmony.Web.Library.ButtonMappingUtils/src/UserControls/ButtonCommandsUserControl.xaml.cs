/*
 * Code-behind for a draggable list of button commands. It behaves like the long-press command list
 * when the model reports the list is filled: it collapses to the first known height, scrolls to
 * the top and clears the busy indicator. It also lets each command be dragged out as a copy. The
 * public constructor first runs the protected one to build the view model and subscribe to it,
 * then stores the C1DragDropManager through the overridable SetDragDropManager. When an item
 * loads, the element just beneath its ListBoxItem gets a left-button handler that starts the drag,
 * and it is registered with the manager through the model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls.ViewModels;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using C1.Silverlight;


namespace Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls
{
	public partial class ButtonCommandsUserControl : WFM.Silverlight.UserControls.StatefulUserControl
	{
        /// <summary>
        /// Null until SetDragDropManager runs. The mouse-down handler dereferences it, so a
        /// subclass built only through the protected constructor must set it before any item is
        /// pressed.
        /// </summary>
        private C1.Silverlight.C1DragDropManager m_DragDropManager = null;

        private double m_CommandListHeight;

		/// <summary>
		/// Chaining to this() ensures InitializeComponent and the model setup have run before the
		/// manager is stored.
		/// </summary>
		public ButtonCommandsUserControl(C1.Silverlight.C1DragDropManager manager)
			: this()
		{
			SetDragDropManager(manager);
		}

		protected ButtonCommandsUserControl()
        {
            InitializeComponent();

            this.ViewModel = new ButtonCommandsUserControlModel();
            this.ButtonCommandsModel.ListBoxPopulatedEvent += new EventHandler(ButtonCommandsUserControl_ListBoxPopulatedEvent);
        }

        public void ProgramaticButtonCommandsUserControl()
        {
            this.Commands = new ListBox();
        }

        public ButtonCommandsUserControlModel ButtonCommandsModel
        {
            get
            {
                return (ButtonCommandsUserControlModel)this.ViewModel;
            }
        }


        // Event handler for the command list box
        protected virtual void ButtonCommandsUserControl_ListBoxPopulatedEvent(object sender, EventArgs e)
        {
            // Captured once from ActualHeight on the first population; 0 means not yet captured.
            if (m_CommandListHeight == 0)
            {
                m_CommandListHeight = ActualHeight;
            }

            // Only frames 0 and 2 of the first animation child take the stored height; at least
            // three frames are required.
            DoubleAnimationUsingKeyFrames keyframes = (DoubleAnimationUsingKeyFrames)ChangeMode_ListCollapse.Children[0];
            keyframes.KeyFrames[0].Value = m_CommandListHeight;
            keyframes.KeyFrames[2].Value = m_CommandListHeight;
            ChangeMode_ListCollapse.Begin();

            if (Commands.Items != null && Commands.Items.Count > 0)
            {
                Commands.UpdateLayout();
                Commands.ScrollIntoView(Commands.Items[0]);
            }


            // Force any busy state to proceed to the next state since any remaining busy state indicators should be complete.
            WFM.Silverlight.Data.UIStateHelper.HideTopMostBusy();
        }

        protected virtual void SetDragDropManager(C1.Silverlight.C1DragDropManager manager)
        {
            m_DragDropManager = manager;
        }
        protected void CommandItem_Loaded(object sender, RoutedEventArgs e)
        {
            // Walks up to the first ListBoxItem; prev ends as that container's direct child, i.e.
            // the root of the item's content.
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
                prev.MouseLeftButtonDown += new MouseButtonEventHandler(previousElement_MouseLeftButtonDown);
                // Registration happens on every Loaded raise and passes the current manager field,
                // which may still be null at this point.
                this.ButtonCommandsModel.RegisterItemsWithDragDropManager(prev, m_DragDropManager);
            }
        }
        

        protected void previousElement_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            UIElement current = (UIElement)sender;

            // Starts a drag of the pressed element with Copy as its effect.
            m_DragDropManager.DoDragDrop(current, e, DragDropEffect.Copy);
        }
	}
}
