/*
 * Declares a group of dashboard messages derived from MessageBase. Most have no members, so the
 * message type alone tells the receiver what is being asked. A few add one flag or a condition
 * string for the receiver to read.
 */
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Models;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages
{
    public class ActivityStateChangedRequest : MessageBase
    {

    }

    public class DeleteDeviceCompleted : MessageBase
    {
        
    }

    public class DeleteMultiZoneDevice : MessageBase
    {
       
    }

    public class InitiateSyncConflictCheckRequest : MessageBase
    {
        /// <summary>
        /// Stays false unless the sender sets it, because no constructor assigns it.
        /// </summary>
        public bool BlockerMode { get; set; }
    }

    public class IpScanNavigationRequest : MessageBase
    {
        public bool NavigateToIpScanOnly { get; set; }
    }

    public class LearnIrRequest : MessageBase
    {
        
    }

    public class RemoteGalleryNavigateRequest : MessageBase
    {
         
    }

    public class RenameDevice : MessageBase
    {
        /// <summary>
        /// Backing field for IsMultiZone. The property only reads and writes this field and adds no
        /// notification or checks.
        /// </summary>
        private bool m_IsMultiZone;

        public bool IsMultiZone
        {
            get { return m_IsMultiZone; }
            set { m_IsMultiZone = value; }
        }

        public bool IsSonos { get; set; }
    }

    public class SlideOutKeyboardLanguageSwitchRequest : MessageBase
    {
        public string Condition { get; set; }
        /// <summary>
        /// Stores the given condition as it is, including null. The parameterless constructor
        /// leaves Condition null until someone sets the property.
        /// </summary>
        public SlideOutKeyboardLanguageSwitchRequest(string condition)
        {
            Condition = condition;
        }

        public SlideOutKeyboardLanguageSwitchRequest()
        {
        }
    }


}
