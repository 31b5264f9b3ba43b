namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Views
{
    using System.Windows;
    using Library.WFM.Silverlight.Views;
    using ViewModels;
    using Web.Data.Web;

    /// <summary>
    /// The favourite channels of the selected device: each removed from the list, more added on
    /// AddFavoriteChannelsView, the list saved on the device's button map.
    /// </summary>
    public partial class FavoriteChannelsView : View
    {
        public FavoriteChannelsView()
        {
            InitializeComponent();
        }

        public FavoriteChannelsViewModel FavoriteChannelsViewModel
        {
            get { return ViewModel as FavoriteChannelsViewModel; }
        }

        private void DeleteChannel_Click(object sender, RoutedEventArgs e)
        {
            FavoriteChannelsViewModel.HandleDeleteChannel((sender as FrameworkElement).DataContext as SoftRemoteButton);
        }

        private void AddChannels_Click(object sender, RoutedEventArgs e)
        {
            FavoriteChannelsViewModel.HandleAddClick();
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            FavoriteChannelsViewModel.HandleSaveClick();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            FavoriteChannelsViewModel.HandleCancelClick();
        }
    }
}
