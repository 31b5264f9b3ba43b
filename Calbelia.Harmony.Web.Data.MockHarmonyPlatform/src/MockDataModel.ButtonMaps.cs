namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager;

    /// <summary>
    /// The button maps of the mock platform: one map a device or activity, made with the default
    /// buttons when first asked for, replaced by what a save sends, with the sequences saved on it.
    /// </summary>
    public partial class MockDataModel
    {
        private readonly List<AbstractButtonMap> m_ButtonMaps = new List<AbstractButtonMap>();
        private long m_LastButtonMapId;
        private long m_LastSequenceId;

        private static bool SameId(AbstractId a, AbstractId b)
        {
            return a != null && b != null && a.Value != null && b.Value != null && Convert.ToString(a.Value) == Convert.ToString(b.Value);
        }

        // DeviceButtonMap declares its own id and buttons over the base's
        private static ButtonMapId IdOf(AbstractButtonMap map)
        {
            var deviceMap = map as DeviceButtonMap;
            return deviceMap != null ? deviceMap.ButtonMapId : map.ButtonMapId;
        }

        private static AbstractId OwnerOf(AbstractButtonMap map)
        {
            var deviceMap = map as DeviceButtonMap;
            if (deviceMap != null)
            {
                return deviceMap.DeviceId;
            }
            var activityMap = map as ActivityButtonMap;
            return activityMap != null ? activityMap.ActivityId : null;
        }

        /// <summary>
        /// The map of the device or activity with that id; a new one with the default buttons,
        /// kept from now on, where none is held yet.
        /// </summary>
        public AbstractButtonMap ButtonMapOf(AbstractId ownerId, bool isActivity)
        {
            AbstractButtonMap map = m_ButtonMaps.FirstOrDefault(m => (m is ActivityButtonMap) == isActivity && SameId(OwnerOf(m), ownerId));
            if (map == null)
            {
                var id = new ButtonMapId { Value = ++m_LastButtonMapId };
                if (isActivity)
                {
                    map = new ActivityButtonMap { ButtonMapId = id, ActivityId = new ActivityId { Value = ownerId.Value }, Buttons = new ObservableCollection<AbstractRemoteButton>(), Sequences = new ObservableCollection<Sequence>() };
                }
                else
                {
                    var deviceId = new DeviceId { Value = ownerId.Value };
                    map = new DeviceButtonMap
                    {
                        ButtonMapId = id,
                        DeviceId = deviceId,
                        Buttons = new ObservableCollection<AbstractRemoteButton>
                        {
                            new HardRemoteButton { ButtonKey = "Play", ButtonAction = new ButtonCommandAction { CommandName = "Play", DeviceId = deviceId } },
                            new HardRemoteButton { ButtonKey = "Stop", ButtonAction = new ButtonCommandAction { CommandName = "Stop", DeviceId = deviceId } },
                            new HardRemoteButton { ButtonKey = "Pause", ButtonAction = new ButtonCommandAction { CommandName = "Pause", DeviceId = deviceId } },
                            new HardRemoteButton { ButtonKey = "Guide", ButtonAction = new ButtonCommandAction { CommandName = "Guide", DeviceId = deviceId } },
                            new HardRemoteButton { ButtonKey = "Exit", ButtonAction = new ButtonCommandAction { CommandName = "Exit", DeviceId = deviceId } }
                        },
                        Sequences = new ObservableCollection<Sequence>()
                    };
                    // a Harmony 800's devices also map the keys of its slide-out keypad
                    if (SignedInAccount.Remotes[0].SkinId == Harmony800SkinId)
                    {
                        ((DeviceButtonMap)map).Buttons.Add(new SlideOutKeypadButton { ButtonKey = "Enter" });
                    }
                }
                m_ButtonMaps.Add(map);
            }
            return map;
        }

        /// <summary>
        /// The maps of the devices and activities with those ids, devices first.
        /// </summary>
        public ObservableCollection<AbstractButtonMap> ButtonMapsOf(IEnumerable<AbstractId> deviceIds, IEnumerable<AbstractId> activityIds)
        {
            var maps = new ObservableCollection<AbstractButtonMap>();
            foreach (AbstractId id in deviceIds ?? Enumerable.Empty<AbstractId>())
            {
                maps.Add(ButtonMapOf(id, false));
            }
            foreach (AbstractId id in activityIds ?? Enumerable.Empty<AbstractId>())
            {
                maps.Add(ButtonMapOf(id, true));
            }
            return maps;
        }

        private static readonly Web.ButtonState[] DeletedStates = { Web.ButtonState.Deleted, Web.ButtonState.Pending_Delete };

        /// <summary>
        /// Each map takes the place of the one held with its id, or of its device's or activity's;
        /// a map without an id gets a new one.
        /// </summary>
        public void SaveButtonMaps(IEnumerable<AbstractButtonMap> maps)
        {
            foreach (AbstractButtonMap map in maps ?? Enumerable.Empty<AbstractButtonMap>())
            {
                ButtonMapId id = IdOf(map);
                m_ButtonMaps.RemoveAll(m => SameId(IdOf(m), id) || ((m is ActivityButtonMap) == (map is ActivityButtonMap) && SameId(OwnerOf(m), OwnerOf(map))));
                if (id == null || id.Value == null || Convert.ToInt64(id.Value) == 0)
                {
                    id = new ButtonMapId { Value = ++m_LastButtonMapId };
                    var deviceMap = map as DeviceButtonMap;
                    if (deviceMap != null)
                    {
                        deviceMap.ButtonMapId = id;
                    }
                    else
                    {
                        map.ButtonMapId = id;
                    }
                }
                // the buttons the client marks as deleted (the web's Deleted, Delete, Pending_Delete) leave the map
                ObservableCollection<AbstractRemoteButton> buttons = map is DeviceButtonMap ? ((DeviceButtonMap)map).Buttons : map.Buttons;
                foreach (var deleted in (buttons ?? new ObservableCollection<AbstractRemoteButton>()).Where(b => DeletedStates.Contains((Web.ButtonState)(int)b.ButtonState)).ToList())
                {
                    buttons.Remove(deleted);
                }
                m_ButtonMaps.Add(map);
            }
            ConfigurationChanged = true;
        }

        /// <summary>
        /// Drops the maps with those ids, so the next read makes them again with the default buttons.
        /// </summary>
        public void RestoreButtonMaps(IEnumerable<AbstractId> buttonMapIds)
        {
            var ids = (buttonMapIds ?? Enumerable.Empty<AbstractId>()).ToList();
            m_ButtonMaps.RemoveAll(m => ids.Any(id => SameId(IdOf(m), id)));
            ConfigurationChanged = true;
        }

        /// <summary>
        /// Drops the maps of those devices and activities.
        /// </summary>
        public void DeleteButtonMaps(IEnumerable<AbstractId> deviceIds, IEnumerable<AbstractId> activityIds)
        {
            var devices = (deviceIds ?? Enumerable.Empty<AbstractId>()).ToList();
            var activities = (activityIds ?? Enumerable.Empty<AbstractId>()).ToList();
            m_ButtonMaps.RemoveAll(m => (m is ActivityButtonMap ? activities : devices).Any(id => SameId(OwnerOf(m), id)));
            ConfigurationChanged = true;
        }

        /// <summary>
        /// Keeps the sequence on the map with that id, in place of the one with its sequence id; a
        /// new sequence gets a new id. Null where no map has that id.
        /// </summary>
        public Sequence SaveSequence(ButtonMapId buttonMapId, Sequence sequence)
        {
            AbstractButtonMap map = m_ButtonMaps.FirstOrDefault(m => SameId(IdOf(m), buttonMapId));
            if (map == null || sequence == null)
            {
                return null;
            }
            if (map.Sequences == null)
            {
                map.Sequences = new ObservableCollection<Sequence>();
            }
            if (sequence.SequenceId == 0)
            {
                sequence.SequenceId = ++m_LastSequenceId;
            }
            foreach (Sequence old in map.Sequences.Where(s => s.SequenceId == sequence.SequenceId).ToList())
            {
                map.Sequences.Remove(old);
            }
            map.Sequences.Add(sequence);
            ConfigurationChanged = true;
            return sequence;
        }

        /// <summary>
        /// Removes the sequence from the map; false where the map or the sequence isn't held.
        /// </summary>
        public bool DeleteSequence(ButtonMapId buttonMapId, long sequenceId)
        {
            AbstractButtonMap map = m_ButtonMaps.FirstOrDefault(m => SameId(IdOf(m), buttonMapId));
            Sequence sequence = map == null || map.Sequences == null ? null : map.Sequences.FirstOrDefault(s => s.SequenceId == sequenceId);
            ConfigurationChanged |= sequence != null;
            return sequence != null && map.Sequences.Remove(sequence);
        }

        /// <summary>
        /// The user mode mappings saved for each account.
        /// </summary>
        public Dictionary<long, ObservableCollection<UserModeMappingInfo>> UserModeMappings { get; } = new Dictionary<long, ObservableCollection<UserModeMappingInfo>>();

        /// <summary>
        /// The activity mode mappings saved for each account.
        /// </summary>
        public Dictionary<long, ObservableCollection<UserActivityModeMappingInfo>> UserActivityModeMappings { get; } = new Dictionary<long, ObservableCollection<UserActivityModeMappingInfo>>();

        /// <summary>
        /// The root map of the surface, made empty when first asked for.
        /// </summary>
        public AbstractButtonMap RootButtonMapOf(SurfaceId surfaceId)
        {
            AbstractButtonMap map = m_ButtonMaps.FirstOrDefault(m => m is RootButtonMap && SameId(m.SurfaceId, surfaceId));
            if (map == null)
            {
                map = new RootButtonMap { ButtonMapId = new ButtonMapId { Value = ++m_LastButtonMapId }, SurfaceId = surfaceId, ButtonMapSurfaceId = surfaceId, Buttons = new ObservableCollection<AbstractRemoteButton>(), Sequences = new ObservableCollection<Sequence>() };
                m_ButtonMaps.Add(map);
            }
            return map;
        }

        /// <summary>
        /// Takes the buttons calling any of the taught commands off the maps of those devices and
        /// activities.
        /// </summary>
        public void DeleteTaughtCommandButtons(IEnumerable<AbstractId> deviceIds, IEnumerable<AbstractId> activityIds, IEnumerable<string> taughtCommandNames)
        {
            var names = (taughtCommandNames ?? Enumerable.Empty<string>()).ToList();
            foreach (AbstractButtonMap map in ButtonMapsOf(deviceIds, activityIds))
            {
                ObservableCollection<AbstractRemoteButton> buttons = map is DeviceButtonMap ? ((DeviceButtonMap)map).Buttons : map.Buttons;
                foreach (AbstractRemoteButton button in (buttons ?? new ObservableCollection<AbstractRemoteButton>()).Where(b => b.ButtonAction is ButtonCommandAction && names.Contains(((ButtonCommandAction)b.ButtonAction).CommandName)).ToList())
                {
                    buttons.Remove(button);
                    ConfigurationChanged = true;
                }
            }
        }
    }
}
