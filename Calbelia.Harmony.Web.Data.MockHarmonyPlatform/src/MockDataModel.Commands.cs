namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager;

    /// <summary>
    /// The commands taught to the user's devices, kept beside the commands each device has from
    /// the catalogue.
    /// </summary>
    public partial class MockDataModel
    {
        private readonly Dictionary<long, ObservableCollection<Command>> m_TaughtCommands = new Dictionary<long, ObservableCollection<Command>>();

        // above the catalogue's command ids
        private long m_LastCommandId = 1000;

        /// <summary>
        /// The commands taught to the device; none where nothing was taught.
        /// </summary>
        public IEnumerable<Command> TaughtCommandsOf(long deviceId)
        {
            ObservableCollection<Command> taught;
            return m_TaughtCommands.TryGetValue(deviceId, out taught) ? taught : Enumerable.Empty<Command>();
        }

        /// <summary>
        /// Keeps a command taught to the device under a new id, in place of one taught before
        /// under the same name.
        /// </summary>
        public void AddTaughtCommand(long deviceId, string name)
        {
            ObservableCollection<Command> taught;
            if (!m_TaughtCommands.TryGetValue(deviceId, out taught))
            {
                m_TaughtCommands[deviceId] = taught = new ObservableCollection<Command>();
            }
            foreach (Command old in taught.Where(c => c.Name == name).ToList())
            {
                taught.Remove(old);
            }
            // a taught command is learned, its transport not yet known
            taught.Add(new Command { Id = new CommandId { Value = ++m_LastCommandId }, Name = name, IsLearned = true, TransportType = "unknown" });
            ConfigurationChanged = true;
        }

        /// <summary>
        /// Removes the taught commands with those ids from the device.
        /// </summary>
        public void DeleteTaughtCommands(long deviceId, IEnumerable<long> commandIds)
        {
            ObservableCollection<Command> taught;
            if (m_TaughtCommands.TryGetValue(deviceId, out taught))
            {
                var ids = (commandIds ?? Enumerable.Empty<long>()).ToList();
                foreach (Command command in taught.Where(c => ids.Contains(Convert.ToInt64(c.Id.Value))).ToList())
                {
                    taught.Remove(command);
                }
            }
            ConfigurationChanged = true;
        }
    }
}
