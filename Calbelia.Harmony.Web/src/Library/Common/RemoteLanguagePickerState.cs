namespace Calbelia.Harmony.Web.Library.Common
{
    /// <summary>
    /// Where the remote language picker was reached from and how it ended, kept in the global
    /// state "martiniWeb/NavigatedFromLanguagePicker"; Unknown = 0 is the value set at start.
    /// </summary>
    public enum RemoteLanguagePickerState
    {
        Unknown,
        None,
        NONE,
        NotApplicable,
        NotYetInitiated,
        NotFromLanguagePicker,
        NOT_PICKING_LANGUAGE,
        LanguagePickerFirstChanceEntry,
        RemoteLanguagePicker,
        POINTING_TO_HUB,
        Dashboard,
        Success,
        Failure
    }
}
