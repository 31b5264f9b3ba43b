/*
 * Code-behind that picks the favorites list box style and item template from the active remote
 * family when the view is built. It then forwards list selection changes and Save and Cancel
 * clicks to the view model exposed as ActivitiesReorderingViewModel, with no logic of its own
 * beyond that routing.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Views
{
    using Library.Common;
    using Library.Core;
    using Library.WFM.Silverlight.Views;
    using MartiniWeb.Common.State;
    using System.Windows;
    using Web.Data.Web;
    public partial class ActivityReorderingView : View
    {
        public ActivityReorderingView()
        {
            InitializeComponent();

            // Ravenswood, Classic and Gin remotes share one list box style; any other family keeps
            // the style set in XAML.
            if (GlobalState.IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.Ravenswood) ||
                GlobalState.IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.Classic) ||
                GlobalState.IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.Gin))
            {
                favListBox.Style = (Style)Resources["local_Ravenswood_ActivitiesFavoritesListBox_Style"];

                // Only Ravenswood gets its own item template, so Classic and Gin both use the Gin
                // template.
                if (GlobalState.IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.Ravenswood))
                {
                    favListBox.ItemTemplate = (DataTemplate)Resources["Ravenswood_ActivitiesFavoritesListBox_ItemTemplate_DataTemplate"];
                }
                else
                {
                    favListBox.ItemTemplate = (DataTemplate)Resources["Gin_ActivitiesFavoritesListBox_ItemTemplate_DataTemplate"];
                }
            }
        }

        public ViewModels.ActivitiesReorderingViewModel ActivitiesReorderingViewModel
        {
            // The as cast yields null when ViewModel is of another type.
            get { return ViewModel as ViewModels.ActivitiesReorderingViewModel; }
        }

        /// <summary>
        /// The activity picked is the one renamed in the name box.
        /// </summary>
        private void favListBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            ActivitiesReorderingViewModel.SelectionChanged();
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            ActivitiesReorderingViewModel.HandleSaveClicked();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            ActivitiesReorderingViewModel.HandleCancelAction();
        }
    }
}
