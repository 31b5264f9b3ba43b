/*
 * Collects user-event log entries in a static list guarded by a lock. Log builds a
 * ClientSideLogEntry from the enums and name/value pairs, sends pairs flagged as PII into a
 * separate map, and appends the entry unless BlockLogging is set. LogException turns a class name
 * and an exception into two pairs and goes through Log. GetLogs hands back the live list, and
 * ClearLogs drops it so that the next Log call starts a fresh one.
 */
using System;
using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Library.Common
{
	public static class ClientSideLogger
	{
		private static List<ClientSideLogEntry> m_logEvents;
		private static Object m_lock = new Object();

		public static bool BlockLogging { get; set; }



		/// <summary>
		/// Tracks significant user actions for logging purposes.
		/// </summary>
		/// <param name="targetOperation">The operation performed on the target.</param>
		/// <param name="eventType">The type of user event.</param>
		/// <param name="targetType">The target of the user operation.</param> 
		/// <param name="subType">The subType of the target type.</param> 
		/// <param name="nameValuePairs">Additional event details. Pass null for no additional parameters.</param>
		public static void Log(TargetOperation targetOperation, UserEventType eventType, TargetType targetType, SubType subType = SubType.None, params NameValuePair[] nameValuePairs)
		{
            // The lock covers both the lazy creation of the list and the append, so concurrent
            // callers cannot create two lists or interleave appends.
            lock (m_lock)
            {
                // The list is created even when logging is blocked, so once Log has run, GetLogs
                // returns an empty list rather than null.
                if (m_logEvents == null)
                {
                    m_logEvents = new List<ClientSideLogEntry>();
                }

                if (BlockLogging)
                {
                    return;
                }

                ClientSideLogEntry entry = new ClientSideLogEntry();
                entry.UserTargetOperation = targetOperation;
                entry.UserSubType = subType;
                entry.UserTargetType = targetType;
                entry.UserEventType = eventType;
                if (nameValuePairs != null)
                {
                    foreach (var p in nameValuePairs)
                    {
                        if (!p.IsPiiData)
                        {
                            // For duplicate names the first value is kept; for example, pairs
                            // (A,1) and (A,2) store only A=1.
                            if (!entry.Parameters.ContainsKey(p.Name))
                            {
                                entry.Parameters.Add(p.Name, p.Value);
                            }
                        }
                        else
                        {
                            if (!entry.PiiParameters.ContainsKey(p.Name))
                            {
                                entry.PiiParameters.Add(p.Name, p.Value);
                            }
                        }
                    }
                }

                m_logEvents.Add(entry);
            }
		}

        public static void LogException(TargetOperation targetOperation, UserEventType userEventType, TargetType targetType, SubType subType, string className, System.Exception ex)
        {
            var parameter1 = new NameValuePair() { Name = "Comment", Value = className + ": throw an exception" };
            // A null exception is recorded as explanatory text instead of causing a throw.
            var parameter2 = new NameValuePair() { Name = "Exception", Value = ex == null ? "Exception is null" : ex.ToString() };
			
            var parameters = new[] { parameter1, parameter2 };

            Log(targetOperation, userEventType, targetType, subType, parameters);
        }


		/// <summary>
		/// Returns the shared list itself, not a copy. It is null before the first Log call and
		/// after ClearLogs.
		/// </summary>
		public static List<ClientSideLogEntry> GetLogs()
		{
			return m_logEvents;
		}

		public static void ClearLogs()
		{
			// Setting the list to null lets the next Log call recreate it inside the lock.
			m_logEvents = null;
		}


        public static string AccountEmail { get; set; }

        /// <summary>
        /// Names of the parameters that log entries carry.
        /// </summary>
        public static class VariableNames
        {
            public const string Comment = "Comment";
            public const string Error = "Error";
        }
	}
}
