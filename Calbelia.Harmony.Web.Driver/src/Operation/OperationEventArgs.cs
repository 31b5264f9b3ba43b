/*
 * Event data for operation progress and results. It adds an operation name, a progress value, a
 * resolved message and a string result map to the unit-level event arguments. Messages are turned
 * from codes into text by DesktopServiceCodeRepository.GetMessage, and results are read by key
 * through GetResult.
 */
using System;
using System.Collections.Generic;
using Calbelia.Harmony.Web.Driver.Unit;
using Calbelia.Harmony.Web.Driver.Parser;

namespace Calbelia.Harmony.Web.Driver.Operation
{
    public class OperationEventArgs : UnitEventArgs
    {
        public string Name
        {
            get;
            internal set;
        }

        public int Progress
        {
            get;
            internal set;
        }

        public string Message
        {
            get;
            internal set;
        }

        public Dictionary<string, string> ResultSet
        {
            get;
            internal set;
        }

        /// <summary>
        /// Reads the learned infrared data from the result map under the key that PostActionFactory
        /// derives from "arg::learnir_data"; it is null when there is no map or no such entry.
        /// </summary>
        public string LearnIRData
        {
            get { return GetResult(PostActionFactory.GetProcessedKey("arg::learnir_data")); }
        }

        /// <summary>
        /// The first two constructors leave Progress at 0 and ResultSet null, so GetResult returns
        /// null for events built with them.
        /// </summary>
        public OperationEventArgs(string name, IUnit unit)
            : base(unit)
        {
            Name = name;
            Message = "";
        }

        public OperationEventArgs(string name, IUnit unit, Exception error)
            : base(unit, error)
        {
            Name = name;
            Message = "";
        }

        public OperationEventArgs(string name, IUnit unit, int progress, string messageId)
            : base(unit)
        {
            Name = name;
            Progress = progress;
            // Stores the code together with its resource text, for example "DS5004::" plus the
            // message, or only the code when no text exists.
            Message = DesktopServiceCodeRepository.GetMessage(messageId);
        }

        public OperationEventArgs(string name, IUnit unit, int progress, string messageId, Dictionary<string, string> resultSet)
            : base(unit)
        {
            Name = name;
            Progress = progress;
            Message = DesktopServiceCodeRepository.GetMessage(messageId);
            // The dictionary is kept by reference, so later changes to it by the caller are
            // visible through GetResult.
            ResultSet = resultSet;
        }

        public string GetResult(string key)
        {
            string result = null;
            if (ResultSet != null)
            {
                // TryGetValue leaves result null when the key is missing.
                ResultSet.TryGetValue(key, out result);
            }
            return result;
        }
    }
}
