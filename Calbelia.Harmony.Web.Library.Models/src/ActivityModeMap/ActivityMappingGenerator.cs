/*
 * Fills a mode-to-activity dictionary with default assignments for the six press modes.
 * GetDefaultMapping keeps the caller's dictionary by reference. It splits unmapped activities into
 * three groups: the first of each recognised type, later ones of the same type, and all others. It
 * then places each activity, in that group order, in the lowest-ranked free mode from
 * ActivityMappingSet for its type. Afterwards each short-press mode holding an activity lends it
 * to its long-press counterpart if that mode is still free. Only the passed dictionary changes,
 * and once all six modes are taken further activities are not placed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Calbelia.Harmony.Web.Library.Models.ActivityModeMap
{
    using Calbelia.Harmony.Web.Data.Web;

    public class ActivityMappingGenerator
    {
        /// <summary>
        /// Rank tables for each activity type, built once in the constructor and read by
        /// MapActivityToMode.
        /// </summary>
        public ActivityMappingSet _activityMappingSet;
        List<Activity> _activities = new List<Activity>();
        /// <summary>
        /// Filled by SegregateActivities: the first activity of each of the five recognised types;
        /// later ones of a type go to the sub list, everything else to the random list.
        /// </summary>
        List<Activity> _knownTypeActivities = new List<Activity>();
        List<Activity> _knownTypeSubActivities = new List<Activity>();
        List<Activity> _knownTypeRandomActivities = new List<Activity>();

        /// <summary>
        /// The activity mapping mode with activity.
        /// </summary>
        public Dictionary<ActivityMappingMode, Activity> _activityMappingModeWithActivity;


        public ActivityMappingGenerator()
        {
            _activityMappingSet = new ActivityMappingSet();
        }
        /// <summary>
        /// Maps the unmapped activities to the free modes by activity type and
        /// assigns each long press mode the activity of its short press mode, if not specified.
        /// </summary>
        /// <param name="unmappedActivitiesList">The unmapped activities list.</param>
        /// <param name="mappedActivitiesList">List<Activity> mappedActivitiesList - the activities that already exist on LogiTouch</param>
        /// <param name="mappingModeWithActivity">Dictionary of existing activities</param>
        public void GetDefaultMapping(List<Activity> unmappedActivitiesList, List<Activity> mappedActivitiesList, Dictionary<ActivityMappingMode, Activity> mappingModeWithActivity)
        {
            // Kept as a reference, not a copy, so every mapping added later lands in the caller's
            // dictionary; it must not be null when either list has items, since both branches read
            // its count.
            _activityMappingModeWithActivity = mappingModeWithActivity;

            // With nothing new to place, existing mappings only get their long-press defaults
            // filled in.
            if (unmappedActivitiesList == null || unmappedActivitiesList.Count == 0)
            {
                if (mappedActivitiesList != null && mappedActivitiesList.Count > 0)
                {
                    _activities = mappedActivitiesList;
                    AssignDefaultForLongPress();
                }

                return;
            }

            // Grouping must run before mapping, and long-press defaults come last so they only
            // fill long modes still free after every activity has been placed.
            _activities = unmappedActivitiesList;
            SegregateActivities();

            AssignDefaultMappings();
            AssignDefaultForLongPress();
        }
        /// <summary>
        /// Segregates the unmapped as per activity types
        /// </summary>
        private void SegregateActivities()
        {
            // Reset on every call so groups from an earlier call are not mapped again, including
            // when the early return below leaves them empty.
            _knownTypeActivities = new List<Activity>();
            _knownTypeSubActivities = new List<Activity>();
            IEnumerable<Activity> mutipleActivites = _activities.Where(a => (a.Type == ActivityType.TV || a.Type == ActivityType.DigitalReceiver || a.Type == ActivityType.Media || a.Type == ActivityType.Tuner || a.Type == ActivityType.HomeTheater));

            // Where never yields null, so the count is the real test; with no recognised types
            // every activity falls into the random group.
            if (mutipleActivites == null || mutipleActivites.Count() == 0)
            {
                _knownTypeRandomActivities = _activities;
                return;
            }
            List<Activity> mutipleActivitesList = mutipleActivites.ToList();
            foreach (Activity item in mutipleActivitesList)
            {
                // Example: [TV a, Media b, TV c] gives first-of-type [a, b] and sub [c].
                if (_knownTypeActivities.Where(a => (a.Type == item.Type)).Count() == 0)
                {
                    _knownTypeActivities.Add(item);
                }
                else
                {
                    _knownTypeSubActivities.Add(item);
                }
            }
            // Except compares with default equality and yields distinct items, so an instance
            // repeated among the rest is mapped once.
            _knownTypeRandomActivities = _activities.Except(mutipleActivitesList).ToList();
        }
        private void AssignDefaultMappings()
        {
            _knownTypeActivities.ForEach(a => { MapActivityToMode(a); });//Mapping the firstActivities, for a given type
            _knownTypeSubActivities.ForEach(a => { MapActivityToMode(a); });//Mapping the next activities, of the same type as above
            _knownTypeRandomActivities.ForEach(a => { MapActivityToMode(a); });//Other activities
        }
        private void MapActivityToMode(Activity activity)//maps each activity to the appropriate mode
        {
            // A null activity is skipped; once all six modes are taken the loop below finds no
            // free key either.
            if (_activityMappingModeWithActivity.Count > 6 || activity == null)
            {
                return;
            }

            // Any type outside the five recognised ones uses the Other rank table.
            ActivityType activityType = (activity.Type == ActivityType.DigitalReceiver || activity.Type == ActivityType.Media
                || activity.Type == ActivityType.Tuner || activity.Type == ActivityType.TV || activity.Type == ActivityType.HomeTheater)
                 ? activity.Type : ActivityType.Other;


            // Modes are tried in ascending rank. Example: a HomeTheater activity (ranks 2,3,1,...)
            // tries ShortWatchMovie, then ShortListenToMusic, then ShortWatchTV, then the long
            // modes, while a TV activity tries ShortListenToMusic first.
            foreach (var item in _activityMappingSet.ActivityMappingSetWithActivityType.Where(a => a.Key == activityType).FirstOrDefault().Value.OrderBy(i => i.Value).ToDictionary(i => i.Key, i => i.Value)
                )
            {
                // The first free mode wins and the loop stops, so each activity takes at most one
                // mode.
                if (_activityMappingModeWithActivity.Where(a => a.Key == item.Key).Count() == 0)
                {
                    _activityMappingModeWithActivity.Add(item.Key, activity);
                    break;
                }
            }
        }
        //Assigning the same activity that was assigned for short PM for all the long press modes. If not specified.
        private void AssignDefaultForLongPress()
        {
            Activity mappingModeWithActivityValue;
            // Counted before the loop, so entries added inside it do not widen the range of
            // positions visited.
            int totalActivitiesMapped = _activityMappingModeWithActivity.Count();

            // LongWatchMovie is the last mode (5), so at most six positions are checked.
            for (int i = 0; i < (int)ActivityMappingMode.LongWatchMovie + 1; i++)
            {
                if (i >= totalActivitiesMapped)
                {
                    return;
                }
                // Only short modes have a long counterpart; other keys fall through the switch.
                // Example: {ShortWatchTV: b} gains LongWatchTV: b.
                mappingModeWithActivityValue = _activityMappingModeWithActivity.ElementAt(i).Value;
                switch (_activityMappingModeWithActivity.ElementAt(i).Key)
                {
                    case ActivityMappingMode.ShortListenToMusic:
                        AddMappingModeWithActivityForDefault(ActivityMappingMode.LongListenToMusic, mappingModeWithActivityValue);
                        break;
                    case ActivityMappingMode.ShortWatchTV:
                        AddMappingModeWithActivityForDefault(ActivityMappingMode.LongWatchTV, mappingModeWithActivityValue);
                        break;
                    case ActivityMappingMode.ShortWatchMovie:
                        AddMappingModeWithActivityForDefault(ActivityMappingMode.LongWatchMovie, mappingModeWithActivityValue);
                        break;
                }
            }
        }
        /// <summary>
        /// Adds the specified mapping mode and activity.
        /// </summary>
        private void AddMappingModeWithActivityForDefault(ActivityMappingMode key, Activity activity)
        {
            // An existing long-press assignment is never overwritten.
            if (_activityMappingModeWithActivity.Where(a => a.Key == key).Count() == 0)
            {
                _activityMappingModeWithActivity.Add(key, activity);
            }
        }
    }
}
