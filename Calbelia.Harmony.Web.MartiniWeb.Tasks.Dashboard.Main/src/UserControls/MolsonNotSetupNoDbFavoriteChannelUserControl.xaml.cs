/*
 * Molson favourite-channel prompt. It builds a description from the product's maximum
 * favourite-channel count and exposes it as a property that raises PropertyChanged. Its title link
 * publishes a navigation request keyed "tempsetuppage". The text is assigned in the constructor
 * after InitializeComponent, so a binding to the property learns of the new value through the
 * event.
 */
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls
{
    public partial class MolsonNotSetupNoDbFavoriteChannelUserControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// This starts as an empty string, so readers get "" until the constructor assigns the
        /// formatted text.
        /// </summary>
        private string molsonSetupFavoriteChannelDesc = string.Empty;

        public event PropertyChangedEventHandler PropertyChanged;

        public string MolsonSetupFavoriteChannelDesc
        {
            get
            {
                return this.molsonSetupFavoriteChannelDesc;
            }

            set
            {
                // The comparison skips the event when the same text is assigned again, so
                // listeners refresh only on a real change.
                if (this.molsonSetupFavoriteChannelDesc != value)
                {
                    this.molsonSetupFavoriteChannelDesc = value;
                    this.RaisePropertyChanged("MolsonSetupFavoriteChannelDesc");
                }
            }
        }

        private void RaisePropertyChanged(string propertyName)
        {
            // The event is null when nothing is attached, and invoking it then would throw a
            // NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public MolsonNotSetupNoDbFavoriteChannelUserControl()
        {
            InitializeComponent();
            // Example: if MaxFavoriteChannels is 6, the format method receives 6, and its result
            // becomes the description.
            int favoriteChannelsCount = GlobalState.Product.MaxFavoriteChannels;
            this.MolsonSetupFavoriteChannelDesc = Tasks_Dashboard_Main_FavoritesControl.MolsonSetupFavoriteChannelDescriptionFormat(favoriteChannelsCount);
        }

        private void ManageFavoriteChannelTitle_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Messenger.Publish(new WFMNavigationRequest("tempsetuppage"));
        }
    }
}
