using System;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Enum for activity types.
    /// <para>
    /// Since the users can create custom activity types, this will not exhaustively cover all possibile use activity types but
    /// the perferred defintion for commonly used Activity Types
    /// </para>
    /// </summary>
    public class RecommendedActivityTypes
    {
        /// <summary>
        /// These are plain string constants rather than an enum, so user-made activity types that
        /// match none of these values can still be stored as strings.
        /// </summary>
        public const string WatchTV       = "WatchTV";
        public const string WatchDvd      = "WatchDvd";
        public const string PlayGame      = "PlayGame";
        public const string ListenToMusic = "ListenToMusic";
        public const string Custom        = "Custom";
        /// <summary>
        /// The constant name differs from its string value, so code that compares stored activity
        /// types must use the string value, not the name.
        /// </summary>
        public const string MakeVideoCall = "SkypeCall";
        public const string WatchAppleTV  = "WatchAppleTV";
        public const string WatchRoku     = "WatchRoku";
        /// <summary>
        /// The string value has a hyphen that the constant name does not.
        /// </summary>
        public const string PCTV          = "PC-TV";
        public const string SmartTV = "SmartTV";
        public const string WatchFireTV   = "WatchFireTV";
        public const string ListenToSonos = "ListenToSonos";
        public const string WatchApp = "WatchApp";
        public const string ListenToHeos = "ListenToHeos";
        public const string ListenToBose = "ListenToBose";
    }
}
