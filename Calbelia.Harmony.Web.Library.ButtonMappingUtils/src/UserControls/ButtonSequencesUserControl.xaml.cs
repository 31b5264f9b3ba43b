/*
 * Code-behind for a list of button sequences that can be edited, deleted or dragged out as copies.
 * The public constructor runs the protected one to create the view model, then stores the
 * C1DragDropManager through the overridable SetDragDropManager. When a sequence item loads, the
 * walk up the visual tree finds the element just beneath its ListBoxItem. That element gets a
 * left-button handler that starts a Copy drag and is registered with the manager through the
 * model. Edit and Delete clicks read the Sequence from the Tag of a "DisplayContent" element
 * beside the button and pass it to the model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls.ViewModels;
using Calbelia.Harmony.Web.Library.Common;
using C1.Silverlight;
using Calbelia.Harmony.Web.Library.Common.Controls;


namespace Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls
{
	public partial class ButtonSequencesUserControl : WFM.Silverlight.UserControls.StatefulUserControl
	{
        /// <summary>
        /// Null until SetDragDropManager runs; the mouse-down handler uses it unconditionally.
        /// </summary>
        private C1.Silverlight.C1DragDropManager m_DragDropManager = null;

		/// <summary>
		/// this() runs first, so the view model exists before the manager is stored.
		/// </summary>
		public ButtonSequencesUserControl(C1.Silverlight.C1DragDropManager manager)
			: this()
		{
			SetDragDropManager(manager);
		}

		protected ButtonSequencesUserControl()
        {
            InitializeComponent();

            this.ViewModel = new ButtonSequencesUserControlModel();
        }


        public ButtonSequencesUserControlModel ButtonSequencesModel
        {
            get
            {
                return (ButtonSequencesUserControlModel)this.ViewModel;
            }
        }

        protected virtual void SetDragDropManager(C1.Silverlight.C1DragDropManager manager)
        {
            m_DragDropManager = manager;
        }
       

        protected void SequenceItem_Loaded(object sender, RoutedEventArgs e)
        {
            // For sender TextBlock → Grid → ListBoxItem, the loop stops at the ListBoxItem with
            // prev = Grid. With no parent, prev stays null and nothing is wired.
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
                // Passes the current manager field, which may still be null if SetDragDropManager
                // has not run.
                this.ButtonSequencesModel.RegisterItemsWithDragDropManager(prev, m_DragDropManager);
            }
        }
        

        protected void previousElement_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            UIElement current = (UIElement)sender;

            // Starts a drag of the pressed element with Copy as its effect.
            m_DragDropManager.DoDragDrop(current, e, DragDropEffect.Copy);
        }

         private void EditButton_Click(object sender, RoutedEventArgs e)
        {

            // The sender must be a Button with a FrameworkElement parent, or this line throws. A
            // non-Sequence Tag arrives at the model as null.
            FrameworkElement item = ((FrameworkElement)(sender as Button).Parent).GetNamedImmediateChild("DisplayContent");
            if (item != null && this.ButtonSequencesModel != null)
            {
                this.ButtonSequencesModel.HandleEditSequenceClick(item.Tag as Sequence);
            }
        }

         private void DeleteButton_Click(object sender, RoutedEventArgs e)
         {

             // The Sequence comes from the "DisplayContent" element's Tag, as in the Edit handler.
             FrameworkElement item = ((FrameworkElement)(sender as Button).Parent).GetNamedImmediateChild("DisplayContent");
             if (item != null && this.ButtonSequencesModel != null)
             {
                 this.ButtonSequencesModel.HandleDeleteSequenceClick(item.Tag as Sequence);
             }
         }
	}
}
