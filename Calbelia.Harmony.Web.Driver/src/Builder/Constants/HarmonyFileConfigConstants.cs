/*
 * Lowercase string constants naming the keys of a file's configuration properties. Being const
 * fields, their values are compiled into every assembly that references them, so changing one
 * means rebuilding those callers.
 */
namespace Calbelia.Harmony.Web.Driver.Builder.Constants
{
    public static class HarmonyFileConfigConstants
    {
        public const string Name = "name";
        public const string Path = "path";
        public const string Reset = "reset";
        public const string RegionId = "regionid";
        public const string FirmwareVersion = "firmwareversion";
        public const string RegionVersion = "regionversion";
        public const string SkinId = "skinid";
        public const string Size = "size";
        public const string OperationType = "operationtype";
        public const string ArchitectureId = "architectureid";
        public const string FirmwareTypeId = "firmwaretypeid";
    }
}
