/*
 * Navigation inputs for activity setup: each field holds the string a navigator returns to name
 * the next step. The controller in this document returns SkipToSync, WiFiNext and NextHarmonyApp
 * after the activities summary. These are static readonly fields rather than const, so their
 * values are read at run time instead of being copied into referencing assemblies.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Constants
{
    /// <summary>
    /// This class holds the navigation constants for the Activity Setup task.
    /// </summary>
    public static class ActivitySetupNavigationConstants
    {
        public static readonly string ActiveInput = "activeInput";
        public static readonly string ActivityRole = "ActivityRole";
        public static readonly string AddActivityDeviceSelector = "addActivityDeviceSelector";
        /// <summary>
        /// This field and AddActivityDeviceSelector hold different strings, so they are not
        /// interchangeable as navigation inputs.
        /// </summary>
        public static readonly string AddActivtyDeviceSelector = "addActivtyDeviceSelector";
        public static readonly string AddActivityZoneSelector = "addActivityZoneSelector";
        /// <summary>
        /// The value ends in "Selector" although the field name does not.
        /// </summary>
        public static readonly string AddActivityStartingChannel = "addActivityStartingChannelSelector";
        public static readonly string AddActivitySpeakerSelector = "addActivitySpeakerSelector";
        public static readonly string AddWatchTv = "AddWatchTv";
        public static readonly string NextActivityRole = "nextActivityRole";
        public static readonly string NextInput = "nextInput";
        public static readonly string NextHarmonyApp = "nextHarmonyApp";
        public static readonly string PreviousActiveInput = "previousActiveInput";
        public static readonly string PreviousActivityRole = "previousActivityRole";
        public static readonly string PreviousInput = "previousInput";
        public static readonly string PreviousRole = "previousRole";
        public static readonly string SkipToActivitiesSummary = "skipToActivitiesSummary";
        public static readonly string SkipToInputs = "skipToInputs";
        /// <summary>
        /// SkipInputs and SkipToInputs are distinct inputs with different values.
        /// </summary>
        public static readonly string SkipInputs = "skipInputs";
        public static readonly string SkipToSync = "skipToSync";
        public static readonly string WiFiNext = "wifiNext";
        public static readonly string NextActivityMapping = "nextActivityMapping";
        public static readonly string WifiSummary = "wifisummary";
    }
}
