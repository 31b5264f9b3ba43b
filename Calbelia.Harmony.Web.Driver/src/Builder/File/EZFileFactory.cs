namespace Calbelia.Harmony.Web.Driver.Builder.File
{
    using System.Globalization;

    /// <summary>
    /// EZFile factory class
    /// </summary>
    public static class EZFileFactory
    {
        /// <summary>
        /// EZ upgrade file constant string
        /// </summary>
        public const string ConstantEZUpgrade = "ezupgrade";

        /// <summary>
        /// EZ Hex file constant string
        /// </summary>
        public const string ConstantEZHex = "ezhex";

        /// <summary>
        /// EZ Tutorial file constant string
        /// </summary>
        public const string ConstantEZTutorial = "eztut";

        /// <summary>
        /// Zip hex file constant string
        /// </summary>
        public const string ConstantZipHex = "zip";

        /// <summary>
        /// Create EZ file
        /// </summary>
        /// <param name="stream">ROM file in byte stream</param>
        /// <param name="extension">ROM file extension</param>
        /// <returns>Returns EZFile</returns>
        public static EZFile Create(byte[] stream, string extension)
        {
            // The extension is compared without its dot and without regard to case. Anything other
            // than the four known values throws DS3005, and a null extension throws here as well.
            if (extension.ToLower(CultureInfo.CurrentCulture).Equals(ConstantEZUpgrade))
            {
                return new EZUpgrade(stream);
            }
            else if (extension.ToLower(CultureInfo.CurrentCulture).Equals(ConstantEZHex))
            {
                return new EZHex(stream);
            }
            else if (extension.ToLower(CultureInfo.CurrentCulture).Equals(ConstantEZTutorial))
            {
                return new EZTutorial(stream);
            }
            else if (extension.ToLower(CultureInfo.CurrentCulture).Equals(ConstantZipHex))
            {
                return new EZZip(stream);
            }
            else
            {
                throw new RomBuildException("DS3005");
            }
        }
    }
}
