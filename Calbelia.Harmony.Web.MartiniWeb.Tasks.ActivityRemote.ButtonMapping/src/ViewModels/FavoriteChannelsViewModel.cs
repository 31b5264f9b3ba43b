using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;
using Ninject.Core;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;

    /// <summary>
    /// View model of FavoriteChannelsView: the selected device's favourite channels as the dashboard hands them
    /// over ("temp/button/mappinglist"), those added on AddFavoriteChannelsView ("FavStore") after them, saved
    /// on the device's button map (none listed with no device picked); in the outside application's flow (the
    /// customer-support start) its map read here, the flow ended where it saves or cancels.
    /// </summary>
    public class FavoriteChannelsViewModel : ViewModel
    {
        private const string FavoriteChannelsMenu = "FavoriteChannels";

        private ObservableCollection<SoftRemoteButton> m_FavoriteChannelList = new ObservableCollection<SoftRemoteButton>();

        [Inject]
        public ButtonMappingStore ButtonMappingStore { get; set; }

        public ObservableCollection<SoftRemoteButton> FavoriteChannelList
        {
            get { return m_FavoriteChannelList; }
            set
            {
                m_FavoriteChannelList = value;
                RaisePropertyChanged("FavoriteChannelList");
            }
        }

        protected override void Activated()
        {
            base.Activated();
            ObservableCollection<SoftRemoteButton> added = State.Interaction.GetState<ObservableCollection<SoftRemoteButton>>("FavStore");
            RemoveStateValue(StateType.InteractionState, "FavStore");
            Device device = GlobalState.GetValue<Device>("/temp/selectedDevice");
            if (device == null)
            {
                // reached with no device picked: no channels listed, not an earlier pick's
                return;
            }
            if (GlobalState.GetValue<ObservableCollection<AbstractButtonMap>>("temp/button/originalmappinglist") == null)
            {
                // the customer-support start hands over only the device: its map is read as the dashboard's Favorites
                // tab reads it, kept where the save takes it from, its channels listed before those added
                var deviceIds = new ObservableCollection<AbstractId> { device.Id };
                UIStateHelper.ShowBusy();
                ButtonMappingStore.GetUserButtonMappings(deviceIds, new ObservableCollection<AbstractId>(), (buttonMaps, response) =>
                {
                    UIStateHelper.HideBusy();
                    if (response.Error != null)
                    {
                        RaiseGlobalEvent(response.Error);
                        return;
                    }
                    ButtonMappingStore.FillSurfaceData(buttonMaps);
                    GlobalState.SetValue("temp/button/originalmappinglist", buttonMaps);
                    FavoriteChannelList = new ObservableCollection<SoftRemoteButton>(buttonMaps.SelectMany(m => m.Buttons.OfType<SoftRemoteButton>())
                        .Where(b => b.MenuItem != null && b.MenuItem.MenuName == FavoriteChannelsMenu).Concat(added ?? new ObservableCollection<SoftRemoteButton>()));
                });
            }
            else if (added != null)
            {
                // back from AddFavoriteChannelsView: its channels follow those listed when it was opened
                FavoriteChannelList = new ObservableCollection<SoftRemoteButton>(
                    GetStateValue<StatefulObservableCollection<SoftRemoteButton>>(StateType.TaskState, "ExistingFavoriteChannels") ?? new StatefulObservableCollection<SoftRemoteButton>());
                foreach (SoftRemoteButton channel in added)
                {
                    FavoriteChannelList.Add(channel);
                }
            }
            else
            {
                ObservableCollection<SoftRemoteButton> mappings = GlobalState.GetValue<ObservableCollection<SoftRemoteButton>>("temp/button/mappinglist");
                FavoriteChannelList = new ObservableCollection<SoftRemoteButton>((mappings ?? new ObservableCollection<SoftRemoteButton>())
                    .Where(b => b.MenuItem != null && b.MenuItem.MenuName == FavoriteChannelsMenu));
            }
        }

        public void HandleDeleteChannel(SoftRemoteButton channel)
        {
            FavoriteChannelList.Remove(channel);
        }

        /// <summary>
        /// AddFavoriteChannelsView checks the new labels against the listed channels and counts them against
        /// the product's limit; with channels listed, its channels come back here without a commands entry.
        /// </summary>
        public void HandleAddClick()
        {
            var existing = new StatefulObservableCollection<SoftRemoteButton>();
            foreach (SoftRemoteButton channel in FavoriteChannelList)
            {
                existing.Add(channel);
            }
            SetStateValue(StateType.TaskState, "ExistingFavoriteChannels", existing);
            SetStateValue(StateType.TaskState, "ItemCount", FavoriteChannelList.Count);
            SetStateValue(StateType.TaskState, "PreviousView", FavoriteChannelList.Count > 0 ? "FavoriteChannelsView" : string.Empty);
            Navigate("addfavorite");
        }

        /// <summary>
        /// The list takes the place of the device's favourite channels on its button map.
        /// </summary>
        public void HandleSaveClick()
        {
            UIStateHelper.ShowBusy();
            ButtonMappingStore.SaveFavoriteChannelList(FavoriteChannelList, responseData =>
            {
                UIStateHelper.HideBusy();
                if (responseData.Error != null || responseData.Cancelled)
                {
                    RaiseGlobalEvent(responseData.Error);
                    return;
                }
                if (DeviceOperationHelper.IsFlaskIntegrationFlow())
                {
                    // the outside application's flow ends where the channels are saved
                    FlaskIntegrationHelper.TerminateOperation();
                    return;
                }
                Navigate("save");
            });
        }

        public void HandleCancelClick()
        {
            if (DeviceOperationHelper.IsFlaskIntegrationFlow())
            {
                FlaskIntegrationHelper.TerminateOperation();
                return;
            }
            Navigate("cancel");
        }
    }
}
