namespace Calbelia.Harmony.Web.Data.DesktopServices.Service
{
    /// <summary>
    /// The values are plain strings compared by the page, so changing a value changes what the page
    /// receives. HBusCommandNullResponsePackets has the value "HBusCommandNullResponse", which
    /// differs from its field name.
    /// </summary>
    public static class RemoteErrorKeys
    {
        /// <summary>
        /// No coressponding error key defined
        /// It will have no errors
        /// </summary>
        public static readonly string None = "None";

        //*****************************************************************
        //General Driver Errors

        /// <summary>
        /// General driver error
        /// </summary>
        public static readonly string Communication = "Communication";

        //*****************************************************************

        /// <summary>
        /// Network adapter not configured
        /// </summary>
        public static readonly string ComputerConfiguration = "ComputerConfiguration";

        //*****************************************************************

        /// <summary>
        /// Browser side general error will return this remote error key
        /// </summary>
        public static readonly string Browser = "Browser";

        //*****************************************************************

        /// <summary>
        /// General error with No sub category, will return this error key
        /// </summary>
        public static readonly string General = "General";
        //*****************************************************************

        /// <summary>
        /// Error which occurs while reading and writing I/R lights
        /// </summary>
        public static readonly string RemoteReadIrProblem = "RemoteReadIrProblem";

        //*****************************************************************
        /// <summary>
        /// Command not detected
        /// </summary>
        public static readonly string CommandNotDetected = "CommandNotDetected";

        //*****************************************************************
        /// <summary>
        /// HBus Error Command Null Response Packets
        /// </summary>
        public static readonly string HBusCommandNullResponsePackets = "HBusCommandNullResponse";
    }
}
