namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Constants
{
    public enum SkipInputsOptions
    {
        /// <summary>
        /// UnKnown is first, so it is the default value (0) for an unassigned field.
        /// </summary>
        UnKnown,
        Yes,
        No
    }

    /// <summary>
    /// This class holds the operation constants.
    /// These constants define Events as well as NavigationManager Operations
    /// </summary>
    public class OperationConstants
    {
        public const string Next = "Next";
        public const string Previous = "Previous";
        public const string Cancel = "Cancel";
        public const string AddNew = "AddNew";
    }
}
