/*
 * Lists twelve device kinds, numbered 0 through 11 in declaration order, so inserting or
 * reordering members changes those integers.
 */
namespace Calbelia.Harmony.Web.Data.Web.ContentManager
{
    public enum OpenAuthHCDeviceType
    {
        Nest,
        SmartThings,
        Honeywell,
        PEQ,
        Rheem,
        August,
        Insteon,
        Qivicon,
        Ecobee,
        Hue,
        Lutron,
        PHILIPS,
    };
}
