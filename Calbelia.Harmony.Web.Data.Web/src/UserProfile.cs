using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// UserProfile keeps its preferences two dictionaries deep: an outer key, then an inner key,
    /// then a UserService. UserService and UserBookmark both refer to stations through UserStation,
    /// which holds only an id.
    /// </summary>
    public class UserBookmark
    {
        public Dictionary<string, UserStation> hints { get; set; }
    }

    public class UserProfile
    {
        public string id { get; set; }
        public string user_profile_uri { get; set; }
        public Dictionary<string, string> contentRatings { get; set; }
        public Dictionary<string, string> stationRatings { get; set; }
        public Dictionary<string, Dictionary<string, UserService>> preferences { get; set; }
        public Location location { get; set; } 
    }

    public class UserService
    {
        /// <summary>
        /// These are public fields rather than properties, and Json.NET still serializes public
        /// fields by default.
        /// </summary>
        public ICollection<UserStation> stations;
        public ICollection<UserBookmark> bookmarks;
    }

    public class UserStation
    {
        public string id { get; set; }
    }
}
