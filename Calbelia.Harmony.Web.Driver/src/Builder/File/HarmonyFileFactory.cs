/*
 * Chooses the IHarmonyFile type from the config's Name, tested case-insensitively for "ezhex",
 * "eztut" and "ezupgrade" in that order. A null name, a null stream or a name matching none of
 * them throws System.Exception.
 */
using Calbelia.Harmony.Web.Driver.Builder.Interfaces;
using Calbelia.Harmony.Web.Driver.Utility;

namespace Calbelia.Harmony.Web.Driver.Builder.File
{
    public static class HarmonyFileFactory
    {
        const string ConstName = "name";
        const string ConstEzHex = "ezhex";
        const string ConstEzTut = "eztut";
        const string ConstEzUpgrade = "ezupgrade";

        public static IHarmonyFile CreateHarmonyFile(IHarmonyFileConfig config, byte[] stream)
        {

            string name = config.Name;
            if (name == null)
            {
                throw new System.Exception("Invalid file configuration parameter for file creation");
            }
            if (stream == null)
            {
                throw new System.Exception("Null file stream parameter for file creation");
            }

            // This is a substring match and the first hit wins: "Remote_EzTut_Main" lowercases to
            // "remote_eztut_main" and becomes an EzTutFile, while a name containing both "ezhex"
            // and "eztut" becomes an EzHexFile.
            if (name.ToLower().Contains(ConstEzHex))
            {
                return new EzHexFile(config, stream);
            }
            else if (name.ToLower().Contains(ConstEzTut))
            {
                return new EzTutFile(config, stream);
            }
            else if (name.ToLower().Contains(ConstEzUpgrade))
            {
                return new EzUpgradeFile(config, stream);
            }
            else
            {
                throw new System.Exception(string.Format("Unsupported file type for file {0}", name));
            }
        }
    }
}
