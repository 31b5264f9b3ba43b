/*
 * Code-behind for a favorites list control. At construction it picks the list styling from the
 * active remote product family, and afterwards callers can replace the list through the view
 * model. The family check runs once, when the control is created, so it reflects GlobalState at
 * that moment, and a later family change does not restyle it.
 */
using System.Collections.ObjectModel;
using System.Windows;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls
{
    public partial class MolsonSetupNoDbFavoriteChannelUserControl : StatefulUserControl
    {
        public MolsonSetupNoDbFavoriteChannelUserControl()
        {
            InitializeComponent();
            // This must follow InitializeComponent, which creates favListBox and the resources
            // looked up here. The two families share one list box style but get different item
            // templates, and any other family keeps what the XAML set.
            if (GlobalState.IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.Ravenswood)
                || GlobalState.IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.Gin))
            {
                this.favListBox.Style = (Style)this.Resources["local_Ravenswood_FavoritesListBox_Style"];
                if (GlobalState.IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.Ravenswood))
                {
                    this.favListBox.ItemTemplate = (DataTemplate)this.Resources["Ravenswood_FavoritesListBox_ItemTemplate_DataTemplate"];
                }
                else
                {
                    this.favListBox.ItemTemplate = (DataTemplate)this.Resources["Gin_BlueListBox_ItemTemplate_DataTemplate"];
                }
            }
        }

        /// <summary>
        /// This assigns the caller's collection to the view model rather than to the list box, so
        /// what is shown follows whatever the markup binds to that property.
        /// </summary>
        internal void UpdateList(ObservableCollection<SoftRemoteButton> FavoriteChannelList)
        {
            ((ViewModel as MolsonSetupNoDbFavoriteChannelUserControlModel)).FavoriteChannelList = FavoriteChannelList;
        }
    }
}
