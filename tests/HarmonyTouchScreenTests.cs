using System.Linq;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The dashboard's Harmony Touch favourite channels page (026 HarmonyTouchSelectedFavoriteChannelUserControl)
    /// from the start, as favoritechannelsuser.</summary>
    [Collection("Start")]
    public class HarmonyTouchScreenTests
    {
        /// <summary>The Favorites tab of a remote that selects channels, whose household keeps favourites for the TV of
        /// its default PowerOff activity in a supported country: the selected favourites page, with the provider read
        /// from the content service.</summary>
        [Fact]
        public void TheFavoritesTabShowsTheKeptFavoriteChannelsOfTheProvider()
        {
            using (Screen screen = Screen.SignedInOnTheDashboard("favoritechannelsuser"))
            {
                screen.Pick("MenuItemsListBox", item => item.GetType().GetProperty("Name").GetValue(item).ToString() == "Favorites");
                screen.View("HarmonyTouchSelectedFavoriteChannelUserControl", 30);
                Assert.True(screen.Until(() => GlobalState.ActiveRemoteStateInfo.ProviderName == "Bay Cable"), "provider: " + GlobalState.ActiveRemoteStateInfo.ProviderName);
                Assert.Equal("FavoriteChannelsDetails", screen.Text("FavoriteChannelsDetails"));
                Assert.Equal("AddMoreFavoritesDetails", screen.Text("AddMoreFavoritesDetailsCount"));
            }
        }
    }
}
