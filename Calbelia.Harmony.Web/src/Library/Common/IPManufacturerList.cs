/*
 * Holds two static lists of manufacturer keys. BlackList builds a fresh list on every read, while
 * WhiteList builds its list on first read and then hands back that same instance.
 */
using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Library.Common
{
    public class IPManufacturerList
    {
        /// <summary>
        /// A new list per call means a caller that edits the result cannot change what later
        /// callers see.
        /// </summary>
        public static List<string> BlackList
        {
            get 
            { 
                return new List<string>() { "august", "poly-controls" };
            }
        }

        private static List<string> _whiteList;
        public static List<string> WhiteList
        {
            get
            {
                // Only the first read fills the list; any later edits to the returned list persist
                // for all callers.
                if (_whiteList == null)
                {                    
                    _whiteList = new List<string>();
                    // Every entry is lowercase, and List<string>.Contains compares ordinally, so
                    // keys must be lowercased before checking.
                    _whiteList.Add("hue");
                    _whiteList.Add("chromecast");
                    _whiteList.Add("rokuplayer");
                    // json coming back like "SonosPlayer" and is being compared against whitelist consisting of "sonosplayer". Adding this key value pair to support either cases. 
                    _whiteList.Add("sonosplayer");
                    _whiteList.Add("smarttv");
                    _whiteList.Add("gameconsolewithdvd");
                    _whiteList.Add("lutroncaseta");
                    _whiteList.Add("appletv");
                    _whiteList.Add("firetv");
                    _whiteList.Add("androidtv-stb");
                    _whiteList.Add("lifx"); // bulb APIs available, UX not designed.
                    _whiteList.Add("hopperdvr");
                    _whiteList.Add("joeydvr");
                    _whiteList.Add("directv-dvr");
                    _whiteList.Add("qivicon");
                    _whiteList.Add("generic");
                    _whiteList.Add("hunterdouglas");
                    _whiteList.Add("wemo");
                    _whiteList.Add("heos");
                    _whiteList.Add("sonyiptv");
                };

                return _whiteList;
            }
        }             
    }
}
