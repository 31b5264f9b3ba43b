/*
 * Maps status codes of the form "DS" plus four digits to readable messages and tells the single
 * success code apart from every error code. The exception, event and parser types in this driver
 * pass these constants in one of two ways. Some pass them raw. Others pass them through
 * GetMessage, which looks up text in the Driver resource table and prefixes it with the code.
 */
namespace Calbelia.Harmony.Web.Driver
{
    public static class DesktopServiceCodeRepository
    {
        /// <summary>
        /// Private, so callers test for success through IsSuccess rather than comparing against
        /// this value themselves.
        /// </summary>
        private const string ConstantSuccess = "DS0000";

        /// <summary>
        /// Codes are grouped by leading digits, with DS0100 and DS0200 as general fallbacks and
        /// DS0101 to DS0103 for engine call failures.
        /// </summary>
        public const string ConstantErrorDefault = "DS0100";
        public const string ConstantErrorRuntime = "DS0200";

        public const string ConstantErrorOperatingSystemNotSupported = "DS1001";
        public const string ConstantErrorOperatingSystemSVersionNotSupported = "DS1002";
        public const string ConstantErrorBrowserNotSupported = "DS1003";
        public const string ConstantErrorBrowserVersionNotSupported = "DS1004";
        public const string ConstantErrorPlugInNotInstalled = "DS1005";
        public const string ConstantErrorPlugInNeedUpdate = "DS1006";

        public const string ConstantErrorSimpleDummyEngineInvoke = "DS0101";
        public const string ConstantErrorSimpleDummyEngineArgument = "DS0102";
        public const string ConstantErrorSimpleDummyEngineBufferOverflow = "DS0103";

        public const string ConstantErrorRomBuild = "DS3000";
        public const string ConstantErrorRomParse = "DS3001";
        public const string ConstantErrorRomBadTemplate = "DS3002";
        public const string ConstantErrorRomBadDataSize = "DS3003";
        public const string ConstantErrorRomBadChecksum = "DS3004";
        public const string ConstantErrorRomBadFileExtension = "DS3005";
        public const string ConstantErrorRomFileNotFound = "DS3006";
        public const string ConstantErrorRomDependency = "DS3007";
        public const string ConstantErrorRomInputBinary = "DS3008";
        public const string ConstantErrorRomUnknownAction = "DS3009";

        public const string ConstantErrorUnitTemplateNotFound = "DS4001";
        public const string ConstantErrorUnitInitializationFailed = "DS4002";

        public const string ConstantErrorOperationError = "DS5001";
        public const string ConstantErrorOperationFatal = "DS5002";
        public const string ConstantErrorOperationDisconnect = "DS5003";
        public const string ConstantErrorOperationCancel = "DS5004";
        public const string ConstantErrorOperationTimeout = "DS5005";
        public const string ConstantErrorOperationMaxCheck = "DS5006";
        public const string ConstantErrorOperationInvalidStatus = "DS5007";
        public const string ConstantErrorOperationSimpleDummyEngineError = "DS5008";
        public const string ConstantErrorOperationInvalidSimpleDummyEngineResponse = "DS5009";
        public const string ConstantErrorOperationNotSupported = "DS5010";
        public const string ConstantErrorOperationPostActionCheckFailed = "DS5011";
        public const string ConstantErrorOperationPostActionSetFailed = "DS5012";
        public const string ConstantErrorOperationOngoing = "DS5013";
        public const string ConstantErrorOperationWaitForFinalizedAction = "DS5014";
        public const string ConstantErrorOperationPostActionValidationFailed = "DS5015";
        public const string ConstantErrorOperationPostActionResponseError = "DS5016";

        /// <summary>
        /// These three are the codes the Teach parser raises: distance for unusable calibration
        /// words, bad header for durations recorded before calibration, and incomplete data for a
        /// failed or out-of-order capture packet.
        /// </summary>
        public const string ConstantErrorIRDistance = "DS6001";
        public const string ConstantErrorIRBadHeader = "DS6002";
        public const string ConstantErrorIRIncompleteData = "DS6003";

        public const string ConstantErrorProtocol = "DS7000";

        public const string ConstantErrorUtilityRuntime = "DS8000";
        public const string ConstantErrorUtilityIncorrectStringFormat = "DS8001";

        public const string ConstantHBusCommandNullReferenceDuringOperation = "DS9001";

        /// <summary>
        /// Joins a code and its resource text, so a found message reads as "DS5004::" followed by
        /// the text.
        /// </summary>
        private const string ConstantMessageCodeSeparator = "::";
        public static string GetMessage(string code)
        {
            // The code itself is the resource key; a code with no entry yields null here, and then
            // the bare code is returned so callers still have something to show.
            string value = Resources.Driver.ResourceManager.GetString(code);
            if (value != null)
            {
                return code + ConstantMessageCodeSeparator + value;
            }
            return code;
        }

        public static bool IsSuccess(string code)
        {
            // Plain string equality, so any difference in case or whitespace counts as failure,
            // and a null code returns false.
            return code == ConstantSuccess;
        }
    }
}
