/*
 * Code-behind that keeps a resolver's choices consistent. The DataContext is treated as an
 * IDeviceTypeResolver. The None checkbox or None radio button sets its IsNoneOptionSelected flag.
 * Picking a radio item deselects every other item and the None radio. Checking a checkbox item
 * only clears the None checkbox, so several items can stay selected.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls
{
    public partial class ResolverUserControl : UserControl
    {
        public ResolverUserControl()
        {
            InitializeComponent();
        }

        void ClearItems()
        {
            (DataContext as IDeviceTypeResolver).ClearSelectedItems();
        }

        private void checkBoxNone_CheckedChanged(object sender, RoutedEventArgs e)
        {
            // Reads the box's current state, so the same handler serves both checking and
            // unchecking.
            SetIsNoneOption(this.checkBoxNone.IsChecked);
        }

        private void radioButtonNone_Checked(object sender, RoutedEventArgs e)
        {
            SetIsNoneOption(this.radioButtonNone.IsChecked);
        }

        private void radioButtonResolverItem_Checked(object sender, RoutedEventArgs e)
        {
            var resolver = DataContext as IDeviceTypeResolver;
            // Each radio button's DataContext is the item it stands for. The loop compares items
            // by reference against it.
            var selectedItem = (sender as FrameworkElement).DataContext as Library.Common.ResolverSelectableItem;
            foreach (var item in resolver.Items)
            {
                if (item != selectedItem)
                {
                    item.IsSelected = false;
                }
            }
            // Keeps an item and None from showing as chosen together.
            this.radioButtonNone.IsChecked = false;
        }

        private void checkBoxResolverItem_Checked(object sender, RoutedEventArgs e)
        {
            this.checkBoxNone.IsChecked = false;
        }

        private void SetIsNoneOption(bool? isChecked)
        {
            var resolver = DataContext as IDeviceTypeResolver;

            // A null (indeterminate) state counts as not selected.
            if (isChecked ?? false)
            {
                resolver.IsNoneOptionSelected = true;
            }
            else
            {
                resolver.IsNoneOptionSelected = false;
            }
        }
    }
}
