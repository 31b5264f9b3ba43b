/*
 * Holds one client-side user event: its event, target, operation and subtype enums, two
 * timestamps, and two name/value maps. Only Parameters and LogDateTime are data members, so they
 * are the only properties that go out through the data contract.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Library.Common
{
	[DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
	public class ClientSideLogEntry
	{
		public ClientSideLogEntry()
		{
			UserEventDate = System.DateTime.Now;
            // Each stamp reads the clock separately, so the two can differ slightly. LogDateTime
            // is the culture-formatted string that gets serialized.
            LogDateTime = System.DateTime.Now.ToString();
			Parameters = new Dictionary<string, string>();
            PiiParameters = new Dictionary<string, string>();
		}

		[DataMember]
		public Dictionary<string, string> Parameters { get; set; }

        /// <summary>
        /// Excluded from the data contract, so values placed here stay with the in-memory entry and
        /// are not serialized.
        /// </summary>
        [IgnoreDataMember]
        public Dictionary<string, string> PiiParameters { get; set; }

		[DataMember]
		public string LogDateTime { get; set; }

		public DateTime UserEventDate { get; private set; }

		public UserEventType UserEventType { get; set; }
		public TargetType UserTargetType { get; set; }
		public TargetOperation UserTargetOperation { get; set; }
        public SubType UserSubType { get; set; }
	}
}
