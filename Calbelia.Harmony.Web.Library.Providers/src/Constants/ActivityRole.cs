/*
 * Enumerates activity roles, with implicit values counting up from zero.
 */
namespace Calbelia.Harmony.Web.Library.Providers.Constants
{
    public enum ActivityRole
    {
        /// <summary>
        /// Zero, so default(ActivityRole) is Unknown.
        /// </summary>
        Unknown,
        DisplayPicture,
        ChangeChannel,
        PlayMovie,
        PlayMedia,
        PlayGame,
        ControlVolume,
        HasInput,
        DisplayPriority,
        PassThrough
    }
}
