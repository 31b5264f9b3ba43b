using System.Collections.ObjectModel;
using Uad = Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;

namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    /// <summary>
    /// The activities as the user account director answers them.
    /// </summary>
    public partial class MockDataModel
    {
        /// <summary>
        /// The activities with their start and end steps as lists, empty where they have none, as the platform
        /// answers them (the activity manager's activities carry no steps).
        /// </summary>
        private static ObservableCollection<Uad.Activity> WithSteps(ObservableCollection<Uad.Activity> activities)
        {
            foreach (Uad.Activity activity in activities)
            {
                activity.EnterActions = activity.EnterActions ?? new ObservableCollection<Uad.AbstractActivityAction>();
                activity.LeaveActions = activity.LeaveActions ?? new ObservableCollection<Uad.AbstractActivityAction>();
            }
            return activities;
        }
    }
}
