/*
 * Finds the device an activity uses by default. The activity's type picks a preferred role, and
 * the first of the activity's roles with that role type supplies a device id, which is then looked
 * up on the account in GlobalState.
 */
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Data.Web;
using System.Linq;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Common
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
    public class ActivityRoleHelper
    {
        public static Device GetDefaultDeviceForActivity(Activity activity)
        {
            ActivityType type = activity.Type;
            ActivityRole activeDeviceRoleType = GetPreferredRoleType(type);
            // Roles are checked in collection order and the first match wins. A matching role's
            // DeviceId must be set, since .Value is read on it.
            var roleObj = activity.Roles.Where((role) =>
            {
                return (role.GetRoleType().Equals(activeDeviceRoleType));
            }).Select((role) =>
            {
                return role.DeviceId.Value;
            }).FirstOrDefault();
            // When the query yields null, no account lookup is made and the method returns null.
            if (roleObj == null)
            {
                return null;
            }
            return GlobalState.Account.GetDeviceById((long)roleObj);
        }

        /// <summary>
        /// Maps each listed activity type to the role of the device that serves it; for example,
        /// WatchDvd gives UseDevBoardPlayback and ListenTv gives UseDevTvAudio. Any type not
        /// listed, such as Undefined, gives ActivityRole.Undefined, so the lookup above then
        /// matches only roles of that type.
        /// </summary>
        public static ActivityRole GetPreferredRoleType(ActivityType activityType)
        {
            ActivityRole type = ActivityRole.Undefined;
            switch (activityType)
            {
                case ActivityType.WatchTV:
                    type = ActivityRole.UseDevDisplay;
                    break;
                case ActivityType.WatchDvd:
                    type = ActivityRole.UseDevBoardPlayback;
                    break;
                case ActivityType.ListenToMusic:
                    type = ActivityRole.UseDevAudio;
                    break;
                case ActivityType.LaunchAppOrGame:
                    type = ActivityRole.UseDevBoardKeyboard;
                    break;
                case ActivityType.ListenTv:
                    type = ActivityRole.UseDevTvAudio;
                    break;
                case ActivityType.WatchHdr:
                    type = ActivityRole.UseDevHdr;
                    break;
                case ActivityType.WatchVcr:
                    type = ActivityRole.UseDevVcr;
                    break;
                case ActivityType.WatchDwhdCamera:
                    type = ActivityRole.UseDevCamera;
                    break;
                case ActivityType.VideoConference:
                    type = ActivityRole.UseDevVideoConference;
                    break;
                case ActivityType.WatchCalbeliaGoogleTv:
                    type = ActivityRole.UseDevGoogleTv;
                    break;
                case ActivityType.WatchRoku:
                    type = ActivityRole.UseDevRoku;
                    break;
                case ActivityType.WatchAppleTV:
                    type = ActivityRole.UseDevAppleTv;
                    break;
                case ActivityType.WatchSmartTv:
                    type = ActivityRole.UseDevSmartTv;
                    break;
            }
            return type;
        }
    }
}
