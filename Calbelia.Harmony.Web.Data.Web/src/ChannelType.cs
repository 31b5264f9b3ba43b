/*
 * Explicit values differ from declaration order: Content is 1 and Manual is 2.
 */
namespace Calbelia.Harmony.Web.Data.Web
{
    public enum ChannelType
    {
        Popular = 0,        
        Manual = 2,
        Content = 1
    }
}
