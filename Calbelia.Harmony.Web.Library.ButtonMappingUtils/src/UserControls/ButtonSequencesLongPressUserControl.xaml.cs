/*
 * Code-behind for a list of button sequences with no drag support. It creates a
 * ButtonSequencesUserControlModel as its ViewModel and forwards Edit and Delete button clicks to
 * that model. Each button locates its sequence through a sibling named "DisplayContent" under the
 * button's parent, whose Tag holds the Sequence.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls.ViewModels;
using Calbelia.Harmony.Web.Library.Common;


namespace Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls
{
	public partial class ButtonSequencesLongPressUserControl : WFM.Silverlight.UserControls.StatefulUserControl
	{

		public ButtonSequencesLongPressUserControl()
        {
            InitializeComponent();

            this.ViewModel = new ButtonSequencesUserControlModel();
        }


        public ButtonSequencesUserControlModel ButtonSequencesModel
        {
            get
            {
                // Hard cast; any other ViewModel type throws here.
                return (ButtonSequencesUserControlModel)this.ViewModel;
            }
        }

       

        protected void SequenceItem_Loaded(object sender, RoutedEventArgs e)
        {
            UIElement item = (UIElement)sender;

            UIElement curr = item;
            curr = (UIElement)VisualTreeHelper.GetParent(curr);
            while (curr != null)
            {
                item = curr;
                if (curr is ListBoxItem)
                {
                    break;
                }
                curr = (UIElement)VisualTreeHelper.GetParent(curr);
            }
        }



         private void EditButton_Click(object sender, RoutedEventArgs e)
        {

            // The sender must be a Button whose parent is a FrameworkElement, otherwise this line
            // throws. A Tag that is not a Sequence reaches the model as null.
            FrameworkElement item = ((FrameworkElement)(sender as Button).Parent).GetNamedImmediateChild("DisplayContent");
            if (item != null && this.ButtonSequencesModel != null)
            {
                this.ButtonSequencesModel.HandleEditSequenceClick(item.Tag as Sequence);
            }
        }

         private void DeleteButton_Click(object sender, RoutedEventArgs e)
         {

             // Same lookup as Edit: the Sequence comes from the Tag of the "DisplayContent"
             // element beside the button.
             FrameworkElement item = ((FrameworkElement)(sender as Button).Parent).GetNamedImmediateChild("DisplayContent");
             if (item != null && this.ButtonSequencesModel != null)
             {
                 this.ButtonSequencesModel.HandleDeleteSequenceClick(item.Tag as Sequence);
             }
         }
	}
}
