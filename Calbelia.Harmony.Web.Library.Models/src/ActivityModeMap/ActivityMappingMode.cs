/*
 * Six press modes, short ones first; LongWatchMovie, with value 5, bounds the generator's loop.
 */
namespace Calbelia.Harmony.Web.Library.Models.ActivityModeMap
{
    public enum ActivityMappingMode
    {
        ShortListenToMusic,
        ShortWatchTV,
        ShortWatchMovie,
        LongListenToMusic,
        LongWatchTV,
        LongWatchMovie
    }
}
