/*
 * Holds the favorite-channel buttons and screen layout values for a favorite-channel panel, and
 * sends the user to the manage-favorite view. The constructor reads the product's favorite limit
 * and the first display's rows and columns, then works out the list box height. It subscribes to
 * the two favorite-list messages only when the temp/previousview global value is an empty string.
 * Either message replaces FavoriteChannelList with the collection stored under
 * FavoritesCollection. A click on the manage link records this view as temp/previousview, stores a
 * copy of the list under temp/button/mappinglist and navigates to managefavorite.
 */
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using System;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels
{
    public class MolsonSetupNoDbFavoriteChannelUserControlModel : ViewModel
    {
        private ObservableCollection<SoftRemoteButton> m_FavoriteChannelList;
        private int screenColumns;
        private int favoriteChannelListBoxHeight;
        private int maxFavoriteChannels;
        private int screenRows;

        // Public Property

        public ObservableCollection<SoftRemoteButton> FavoriteChannelList
        {
            get
            {
                // A null list is replaced on its next read by a new empty collection, without
                // raising PropertyChanged. This includes a list set to null by a message whose
                // entry has another type.
                if (m_FavoriteChannelList == null)
                {
                    m_FavoriteChannelList = new ObservableCollection<SoftRemoteButton>();
                    return m_FavoriteChannelList;
                }
                else
                {
                    return m_FavoriteChannelList;
                }
            }
            set
            {
                m_FavoriteChannelList = value;
                RaisePropertyChanged("FavoriteChannelList");
            }
        }

        public int ScreenColumns
        {
            get { return screenColumns; }
            set
            {
                screenColumns = value;
                RaisePropertyChanged("ScreenColumns");
            }
        }
        public int FavoriteChannelListBoxHeight
        {
            get { return favoriteChannelListBoxHeight; }
            set
            {
                favoriteChannelListBoxHeight = value;
                RaisePropertyChanged("FavoriteChannelListBoxHeight");
            }
        }
        public int MaxFavoriteChannels
        {
            get { return maxFavoriteChannels; }
            set
            {
                maxFavoriteChannels = value;
                RaisePropertyChanged("MaxFavoriteChannels");
            }
        }
        public int ScreenRows
        {
            get { return screenRows; }
            set
            {
                screenRows = value;
                RaisePropertyChanged("ScreenRows");
            }
        }

        public string RemoteBackground
        {
            get
            {
                // With no active remote, or on a MONOCHROME_SCREEN product,
                // IsActiveRemoteHarmony800 or IsActiveRemoteHarmonyOne selects the ravenswood
                // image and all others get molson_background. An active remote on any other
                // product gets molson_background_bw.
                if (GlobalState.ActiveRemote == null ||
                    GlobalState.Product.HasCapability(SupportedCapability.MONOCHROME_SCREEN))
                {
                    if (GlobalState.IsActiveRemoteHarmony800() || GlobalState.IsActiveRemoteHarmonyOne())
                    {
                        return "/Web.Library.Common.Controls;component/UserControls/RemoteScreenPanel/Assets/ravenswood_background_bw.png";
                    }

                    return "/Web.Library.Common.Controls;component/UserControls/RemoteScreenPanel/Assets/molson_background.png";
                }
                else
                {
                    return "/Web.Library.Common.Controls;component/UserControls/RemoteScreenPanel/Assets/molson_background_bw.png";
                }
            }
        }

        private void SetHeightForFavoriteChannelListBox()
        {
            // Exactly three rows gives 197, and any other row count, zero included, gives 152.
            // ScreenRows must already be set.
            if (ScreenRows == 3)
            {
                FavoriteChannelListBoxHeight = 197;
            }
            else
            {
                FavoriteChannelListBoxHeight = 152;
            }
        }

        public MolsonSetupNoDbFavoriteChannelUserControlModel()
        {
            // The null check comes first because Equals is called on the stored value.
            // Subscriptions are made only for an empty string, so a missing key or any recorded
            // view name leaves the messages unsubscribed.
            if (GlobalState.GetValue<string>("temp/previousview")!=null && GlobalState.GetValue<string>("temp/previousview") .Equals(string.Empty))
            {
                Messenger.Subscribe<FavoriteChannelListUpdatedMessage>(FavoriteChannelUpdated);
                Messenger.Subscribe<FavoriteChannelListMessage>(FavoriteChannelListPopulated);
            }

            MaxFavoriteChannels = GlobalState.Product.MaxFavoriteChannels;
            // Only the first display is read, so the product must list at least one display.
            ScreenRows = GlobalState.Product.Displays[0].NumRows;
            ScreenColumns = GlobalState.Product.Displays[0].NumColumns;
            // Called last because it reads the ScreenRows value set just above.
            SetHeightForFavoriteChannelListBox();
        }

        /// <summary>The manage link's command (the panel's MolsonManageFavoriteChannelTitle).</summary>
        public RelayCommand ManageLinkClickCommand
        {
            // Each read builds a new RelayCommand around HandleManageFavoriteChannelTitleClick.
            get { return new RelayCommand(HandleManageFavoriteChannelTitleClick); }
        }

        // Public Event Handler
        public void HandleManageFavoriteChannelTitleClick()
        {
            // Once this view name is recorded, the value is no longer empty, so a later instance's
            // constructor skips its message subscriptions.
            GlobalState.SetValue("temp/previousview", "MolsonSetupNoDbFavoriteChannelView");
            // A copy is stored, so its button actions and menu items are separate objects from
            // those bound here.
            GlobalState.SetValue("temp/button/mappinglist", CloneFavCollection(FavoriteChannelList));
            Navigate("managefavorite");
        }

        // Private Helper Functions

        private System.Collections.ObjectModel.ObservableCollection<SoftRemoteButton> CloneFavCollection(System.Collections.ObjectModel.ObservableCollection<SoftRemoteButton> source)
        {
            System.Collections.ObjectModel.ObservableCollection<SoftRemoteButton> resultList = new System.Collections.ObjectModel.ObservableCollection<SoftRemoteButton>();
            foreach (SoftRemoteButton cBtn in source)
            {
                AbstractButtonAction aCtrlCopy;
                // Any action that is not a ButtonCommandAction is copied as a ButtonChannelAction,
                // taking only ChannelNumber and DeviceId.
                if (cBtn.ButtonAction is ButtonCommandAction)
                {
                    aCtrlCopy = new ButtonCommandAction();
                    (aCtrlCopy as ButtonCommandAction).CommandName = (cBtn.ButtonAction as ButtonCommandAction).CommandName;
                    (aCtrlCopy as ButtonCommandAction).FunctionId = (cBtn.ButtonAction as ButtonCommandAction).FunctionId;
                    (aCtrlCopy as ButtonCommandAction).DeviceId = (cBtn.ButtonAction as ButtonCommandAction).DeviceId;
                }
                else
                {
                    aCtrlCopy = new ButtonChannelAction();
                    (aCtrlCopy as ButtonChannelAction).ChannelNumber = (cBtn.ButtonAction as ButtonChannelAction).ChannelNumber;
                    (aCtrlCopy as ButtonChannelAction).DeviceId = (cBtn.ButtonAction as ButtonChannelAction).DeviceId;
                }

                // Actions and MenuItem are rebuilt as new objects. Every other property is
                // assigned straight from the source button, so any reference-typed values among
                // them are shared with it.
                resultList.Add(new SoftRemoteButton()
                {
                    ButtonAction = aCtrlCopy,
                    ButtonId = cBtn.ButtonId,
                    ButtonImageKey = cBtn.ButtonImageKey,
                    ButtonImagePath = cBtn.ButtonImagePath,
                    ButtonState = cBtn.ButtonState,
                    ImageData = cBtn.ImageData,
                    ImageId = cBtn.ImageId,
                    ImageSource = cBtn.ImageSource,
                    IsStreamDownloaded = cBtn.IsStreamDownloaded,
                    IsWebUrl = cBtn.IsWebUrl,
                    MenuItem = new MenuItem() { IndexInMenu = cBtn.MenuItem.IndexInMenu, MenuName = cBtn.MenuItem.MenuName },
                    Progress = cBtn.Progress,
                   
                    TextOnRemote = cBtn.TextOnRemote
                });
            }
            return resultList;
        }

        public void FavoriteChannelUpdated(FavoriteChannelListUpdatedMessage args)
        {
            // The cast yields null when the entry is not an
            // ObservableCollection<SoftRemoteButton>, and the getter then hands out a fresh empty
            // list.
            this.FavoriteChannelList = args.ParameterList["FavoritesCollection"] as ObservableCollection<SoftRemoteButton>;
        }

        public void FavoriteChannelListPopulated(FavoriteChannelListMessage args)
        {
            // Same replacement as FavoriteChannelUpdated, raising PropertyChanged so the bound
            // list refreshes.
            this.FavoriteChannelList = args.ParameterList["FavoritesCollection"] as ObservableCollection<SoftRemoteButton>;
        }
    }
}
