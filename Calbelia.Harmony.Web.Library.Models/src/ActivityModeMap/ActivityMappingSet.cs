/*
 * Builds, once per instance, a rank table for each of six activity types that tells
 * ActivityMappingGenerator which press mode to try first. A lower rank is tried earlier. The three
 * long-press modes always rank 4 to 6, so an activity reaches a long mode only after every short
 * mode is taken. TV and Other share one order, DigitalReceiver, Media and Tuner share another, and
 * HomeTheater has a third.
 */
using System.Collections.Generic;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Models.Constants;

namespace Calbelia.Harmony.Web.Library.Models.ActivityModeMap
{
    public class ActivityMappingSet
    {
        public Dictionary<ActivityType, Dictionary<ActivityMappingMode, int>> ActivityMappingSetWithActivityType
        {
            get { return _activityMappingSetWithActivityType; }
        }

        /// <summary>
        /// Scratch field overwritten by every ConstructActivityMappingSet call; it ends up holding
        /// the last table built, Other's.
        /// </summary>
        Dictionary<ActivityMappingMode, int> _activityMappingModeWithRank;

        Dictionary<ActivityType, Dictionary<ActivityMappingMode, int>> _activityMappingSetWithActivityType;

        public ActivityMappingSet()
        {
            _activityMappingSetWithActivityType = new Dictionary<ActivityType, Dictionary<ActivityMappingMode, int>>();

            _activityMappingSetWithActivityType.Add(ActivityType.TV, ConstructActivityMappingSet(1, 2, 3, 4, 5, 6));
            // Ranks 2,1,3 put ShortWatchTV first, then ShortListenToMusic, then ShortWatchMovie.
            _activityMappingSetWithActivityType.Add(ActivityType.DigitalReceiver, ConstructActivityMappingSet(2, 1, 3, 4, 5, 6));
            _activityMappingSetWithActivityType.Add(ActivityType.Media, ConstructActivityMappingSet(2, 1, 3, 4, 5, 6));
            _activityMappingSetWithActivityType.Add(ActivityType.Tuner, ConstructActivityMappingSet(2, 1, 3, 4, 5, 6));
            _activityMappingSetWithActivityType.Add(ActivityType.HomeTheater, ConstructActivityMappingSet(2, 3, 1, 4, 5, 6));
            _activityMappingSetWithActivityType.Add(ActivityType.Other, ConstructActivityMappingSet(1, 2, 3, 4, 5, 6));
        }

        //Different key value pairs for Short and Long press.
        //Currently, Activities will be mapped based on the Activity type and the rank given to each mode. 
        private Dictionary<ActivityMappingMode, int> ConstructActivityMappingSet(int shortListenToMusic, int shortWatchTV, int shortWatchMovie, int
         longListenToMusic, int longWatchTV, int longWatchMovie)
        {
            // A fresh dictionary per call is needed because each type stores the returned table by
            // reference; reusing one would make all types share the last ranks.
            _activityMappingModeWithRank = new Dictionary<ActivityMappingMode, int>();

            //for short press
            _activityMappingModeWithRank.Add(ActivityMappingMode.ShortListenToMusic, shortListenToMusic);
            _activityMappingModeWithRank.Add(ActivityMappingMode.ShortWatchTV, shortWatchTV);
            _activityMappingModeWithRank.Add(ActivityMappingMode.ShortWatchMovie, shortWatchMovie);

            //for long press
            _activityMappingModeWithRank.Add(ActivityMappingMode.LongListenToMusic, longListenToMusic);
            _activityMappingModeWithRank.Add(ActivityMappingMode.LongWatchTV, longWatchTV);
            _activityMappingModeWithRank.Add(ActivityMappingMode.LongWatchMovie, longWatchMovie);

            return _activityMappingModeWithRank;
        }
    }
}
