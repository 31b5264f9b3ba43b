/*
 * Lowercase keyword constants such as set, append, key and packets. Being const, their values are
 * compiled into each referencing assembly, so callers must be rebuilt after any change.
 */
namespace Calbelia.Harmony.Web.Driver.Builder.Context
{
    public static class SetWriterConstants
    {
        public const string ConstantSet = "set";

        public const string ConstantAppend = "append";

        public const string ConstantKey = "key";

        public const string ConstantPackets = "packets";

        public const string ConstantPacket = "packet";

        public const string ConstantIndex = "index";

        public const string ConstantPosition = "position";

        public const string ConstantLength = "length";
    }
}
