/*
 * Classifies activities by type and suggested display text, and builds placeholder activity
 * objects for the current account from recommended activity types. The classifiers remove all
 * spaces from both the activity's SuggestedDisplay and the display constants, then compare them
 * ignoring case, so spacing and letter case never matter. Activity names come from the
 * ActivityNames resource table. The key is either the enum member name of the activity type or the
 * suggested display with hyphens removed, and the raw display text is used when no resource
 * exists.
 */
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Models.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Calbelia.Harmony.Web.Library.Models.Activity
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;

    /// <summary>
    /// A collection of utilities for dealing with activities
    /// </summary>
    public static class ActivityUtilities
    {
        /// <summary>
        /// Display strings matched against SuggestedDisplay; since spaces are stripped on both
        /// sides, the space-free WatchNetflixDisplay still matches a display written with a space
        /// in it.
        /// </summary>
        public const string WatchNexusPlayerDisplay = "Watch Nexus Player";
        public const string WatchShieldTVDisplay = "Watch Shield TV";
        public const string WatchNetflixDisplay = "WatchNetflix";
        public const string NextflixOnlineInputName = "Netflix";

        /// <summary>
        /// Returns the localized name of an activity type
        /// </summary>
        /// <param name="activityType">Type of the activity.</param>
        /// <returns></returns>
        public static string GetLocalizedActivityName(ActivityType activityType)
        {
            // The enum member name is the resource key; ResourceManager.GetString returns null
            // when no resource has that key, so callers can receive null.
            return ActivityNames.ResourceManager.GetString(activityType.ToString());
        }

        public static bool IsTweakedAcivity(Activity activity)
        {
            // True for WatchTV, WatchMovies or ViewShows activities whose non-null display matches
            // any of the three display constants, in any pairing of type and display. A ViewShows
            // activity needs only a non-null display, because the last clause accepts its type
            // whatever the text is.
            return activity != null && (activity.Type == ActivityType.WatchTV || activity.Type == ActivityType.WatchMovies || activity.Type == ActivityType.ViewShows) &&
                (activity.SuggestedDisplay != null && (
                    activity.SuggestedDisplay.Replace(" ", "").Equals(WatchNexusPlayerDisplay.Replace(" ", ""), StringComparison.OrdinalIgnoreCase) ||
                    activity.SuggestedDisplay.Replace(" ", "").Equals(WatchNetflixDisplay.Replace(" ", ""), StringComparison.OrdinalIgnoreCase) ||
                    activity.SuggestedDisplay.Replace(" ", "").Equals(WatchShieldTVDisplay.Replace(" ", ""), StringComparison.OrdinalIgnoreCase) || activity.Type == ActivityType.ViewShows));
        }


        public static bool IsNexusActivity(Activity activity)
        {
            // Narrower than IsTweakedAcivity: the type must be WatchTV and only the first display
            // constant is accepted.
            return activity != null && activity.Type == ActivityType.WatchTV && activity.SuggestedDisplay != null && activity.SuggestedDisplay.Replace(" ", "").Equals(WatchNexusPlayerDisplay.Replace(" ", ""), StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsShieldActivity(Activity activity)
        {
            // Same shape as IsNexusActivity, but it matches the WatchShieldTVDisplay constant.
            return activity != null && activity.Type == ActivityType.WatchTV && activity.SuggestedDisplay != null && activity.SuggestedDisplay.Replace(" ", "").Equals(WatchShieldTVDisplay.Replace(" ", ""), StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsNetflixActivity(Activity activity)
        {
            // Requires WatchMovies rather than WatchTV, and matches only the WatchNetflixDisplay
            // constant.
            return activity != null && activity.Type == ActivityType.WatchMovies && activity.SuggestedDisplay != null && activity.SuggestedDisplay.Replace(" ", "").Equals(WatchNetflixDisplay.Replace(" ", ""), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// SuggestedDisplay must be non-null, since Replace is called on it before any check.
        /// </summary>
        private static string GetActivityName(RecommendedActivity type)
        {
            string str = string.Empty;

            string sugDisp = type.SuggestedDisplay;
            sugDisp = sugDisp.Replace("-", "");

            // Hyphens are removed to form the resource key; the original text, hyphens included,
            // is kept for the fallback.
            string customActName = ActivityNames.ResourceManager.GetString(sugDisp);
            if (!string.IsNullOrEmpty(customActName))
            {
                // The resource is treated as a format string with an empty argument, and the
                // resulting double space is collapsed; for example "Watch {0} TV" becomes "Watch
                // TV", then "Watch TV". A single Replace pass turns three spaces into two, not
                // one.
                str = string.Format(customActName, string.Empty).Replace("  ", " ");
            }
            else
            {
                str = type.SuggestedDisplay;
            }
            return str;
        }

        /// <summary>
        /// Creates a collection of empty activity objects from the activities types.
        /// </summary>
        /// <param name="activityTypes">The activity types.</param>
        /// <returns></returns>
        public static ObservableCollection<Activity> CreateEmptyActivities(IList<RecommendedActivity> activityTypes)
        {
            // Produces one Activity per recommended type, in input order; an empty input yields an
            // empty collection. GlobalState.Account must be set, because its Id is read for every
            // item.
            var result = new ObservableCollection<Activity>();

            foreach (RecommendedActivity activityType in activityTypes)
            {
                var activity = new Activity
                {
                    AccountId = GlobalState.Account.Id,
                    Type = activityType.Type,
                    Name = GetActivityName(activityType),
                    SuggestedDisplay = activityType.SuggestedDisplay
                };

                result.Add(activity);
            }

            string imageStoreHost = string.Empty;

            // The stored ImageStoreInfo is dereferenced without a null check, so this key must
            // hold a value even when the input list is empty.
            ImageStoreInfo imageStoreInfo = GlobalState.GetValue<ImageStoreInfo>("/martiniweb/ImageStoreInfo");
            imageStoreHost = imageStoreInfo.UriBase + imageStoreInfo.Path + "/Default/";

            return result;
        }

        private static bool IsRoviDevice(Device device)
        {
            // A null device or a null capability list counts as not having the RoviGuide
            // capability.
            if (device == null || device.DeviceCapabilitiesWithPriority == null) return false;
            return device.DeviceCapabilitiesWithPriority.Any(capability => capability.DeviceCapability == DeviceCapabilityType.RoviGuide);
        }

        private static bool DevicesAvailableWithSpecificRole(AbstractActivityRole targetRole)
        {
            return false;
        }



    }
}
