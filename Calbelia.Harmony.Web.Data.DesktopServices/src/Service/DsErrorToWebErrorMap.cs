/*
 * Translates error code strings from the desktop service layer into the coarser remote error keys
 * defined in RemoteErrorKeys. A static constructor fills one shared dictionary before first use.
 * GetRemoteErrorKey first checks the code with ThrowIfUnknown and then reads the mapped key. The
 * table is written only inside that constructor, and afterwards every call only reads it.
 */
using System;
using System.Collections.Generic;


namespace Calbelia.Harmony.Web.Data.DesktopServices.Service
{
    /// <summary>
    /// Static utility to return corresponding remote error keys for the error code returned from
    /// Desktop service layer.
    /// This class acts as a map between Dsop error code to web error code.
    /// </summary>
    public static class DsErrorToWebErrorMap
    {
        /// <summary>
        /// Uses the default ordinal, case-sensitive string comparer, so a code that differs only in
        /// letter case is treated as unknown.
        /// </summary>
        private static Dictionary<string, string> m_ErrorMap;

        /// <summary>
        /// The runtime runs this once, before the first call to GetRemoteErrorKey, so every lookup
        /// sees the complete map.
        /// </summary>
        static DsErrorToWebErrorMap()
        {
            m_ErrorMap = new Dictionary<string, string>();
            InitializeRemoteErrorCodeMap(m_ErrorMap);
        }

        /// <summary>
        /// Returns remote error key corresponding to the Ds layer error code
        /// </summary>
        /// <param name="dsErrorCode"> Ds Error keys eg. 'Ds0001' </param>
        /// <returns></returns>
        public static string GetRemoteErrorKey(string dsErrorCode)
        {
            // Checked first so that an unknown code raises ArgumentOutOfRangeException naming the
            // code, instead of the KeyNotFoundException the indexer would raise. A null code makes
            // ContainsKey throw ArgumentNullException before that check can run.
            ThrowIfUnknown(dsErrorCode);
            // For example, DsErrorCodes.DS0103 returns RemoteErrorKeys.Communication, and
            // DsErrorCodes.DS0000 returns the string RemoteErrorKeys.None, not null.
            return m_ErrorMap[dsErrorCode];
        }

        private static void ThrowIfUnknown(string dsErrorCode)
        {
            if (!m_ErrorMap.ContainsKey(dsErrorCode))
            {
                // The message embeds the rejected code so the failing value appears wherever the
                // exception is reported.
                throw new ArgumentOutOfRangeException("dsErrorCode", "Unknown DS error code: '" + dsErrorCode + "'");
            }
        }

        /// <summary>
        /// Entries are set through the indexer, not Add, so if two constants share a value the
        /// later line replaces the earlier mapping without throwing. Many codes map to the same
        /// key, so the mapping cannot be reversed from key to code.
        /// </summary>
        private static void InitializeRemoteErrorCodeMap(Dictionary<string, string> map)
        {
            //*****************************************************************
            //General Driver Errors
            map[DsErrorCodes.DS0000] = RemoteErrorKeys.None;

            //*****************************************************************
            //Driver Errors
            map[DsErrorCodes.DS0100] = RemoteErrorKeys.Communication;
            map[DsErrorCodes.DS0103] = RemoteErrorKeys.Communication;
            map[DsErrorCodes.DS0200] = RemoteErrorKeys.Communication;
            map[DsErrorCodes.DS0500] = RemoteErrorKeys.Communication;
            map[DsErrorCodes.DS0600] = RemoteErrorKeys.Communication;

            //*****************************************************************
            //Browser Side Errors
            map[DsErrorCodes.DS1001] = RemoteErrorKeys.ComputerConfiguration;
            map[DsErrorCodes.DS1002] = RemoteErrorKeys.ComputerConfiguration;
            // Codes in one block need not share a key: DS1001 and DS1002 map to
            // ComputerConfiguration, while DS1003 through DS1006 map to Browser.
            map[DsErrorCodes.DS1003] = RemoteErrorKeys.Browser;
            map[DsErrorCodes.DS1004] = RemoteErrorKeys.Browser;
            map[DsErrorCodes.DS1005] = RemoteErrorKeys.Browser;
            map[DsErrorCodes.DS1006] = RemoteErrorKeys.Browser;

            //*****************************************************************
            //Hub Layer Errors
            map[DsErrorCodes.DS3000] = RemoteErrorKeys.General;
            map[DsErrorCodes.DS3001] = RemoteErrorKeys.General;
            map[DsErrorCodes.DS3002] = RemoteErrorKeys.General;
            map[DsErrorCodes.DS3003] = RemoteErrorKeys.General;
            map[DsErrorCodes.DS3004] = RemoteErrorKeys.General;
            map[DsErrorCodes.DS3005] = RemoteErrorKeys.General;
            map[DsErrorCodes.DS3006] = RemoteErrorKeys.General;
            map[DsErrorCodes.DS3007] = RemoteErrorKeys.General;
            map[DsErrorCodes.DS3008] = RemoteErrorKeys.General;
            map[DsErrorCodes.DS3009] = RemoteErrorKeys.General;

            //*****************************************************************
            //Netadapters Errors
            map[DsErrorCodes.DS4001] = RemoteErrorKeys.General;
            // Within the network adapter block, DS4001 maps to General but DS4002 maps to
            // Communication.
            map[DsErrorCodes.DS4002] = RemoteErrorKeys.Communication;

            //*****************************************************************
            //IO errors
            map[DsErrorCodes.DS5001] = RemoteErrorKeys.Communication;
            map[DsErrorCodes.DS5002] = RemoteErrorKeys.Communication;
            // Keyed by a literal string rather than a DsErrorCodes member, so a lookup matches
            // only when the caller passes exactly this text.
            map["DS5003"] = RemoteErrorKeys.Communication;
            // DS5004 is the only IO code mapped to None, so callers receive the no-error key for
            // it rather than Communication.
            map[DsErrorCodes.DS5004] = RemoteErrorKeys.None;
            map[DsErrorCodes.DS5005] = RemoteErrorKeys.Communication;
            map[DsErrorCodes.DS5006] = RemoteErrorKeys.Communication;
            map[DsErrorCodes.DS5007] = RemoteErrorKeys.Communication;
            map[DsErrorCodes.DS5008] = RemoteErrorKeys.Communication;
            map[DsErrorCodes.DS5009] = RemoteErrorKeys.Communication;
            map[DsErrorCodes.DS5010] = RemoteErrorKeys.Communication;
            map[DsErrorCodes.DS5011] = RemoteErrorKeys.Communication;
            map[DsErrorCodes.DS5012] = RemoteErrorKeys.Communication;
            map[DsErrorCodes.DS5013] = RemoteErrorKeys.Communication;
            map[DsErrorCodes.DS5014] = RemoteErrorKeys.Communication;
            map["DS5015"] = RemoteErrorKeys.Communication;

            //*****************************************************************
            //Get Remote Request and Post Response errors
            map[DsErrorCodes.DS6001] = RemoteErrorKeys.RemoteReadIrProblem;
            map[DsErrorCodes.DS6002] = RemoteErrorKeys.RemoteReadIrProblem;
            map[DsErrorCodes.DS6003] = RemoteErrorKeys.RemoteReadIrProblem;

            //*****************************************************************
            //eMMC errors
            map[DsErrorCodes.DS7000] = RemoteErrorKeys.General;

            //*****************************************************************
            //OnRemoteChanges and RemoteCommandsUpdated errors
            map[DsErrorCodes.DS8000] = RemoteErrorKeys.Communication;
            map[DsErrorCodes.DS8001] = RemoteErrorKeys.Communication;

            //*****************************************************************
            //HBus errors
            map[DsErrorCodes.DS9001] = RemoteErrorKeys.HBusCommandNullResponsePackets;
        }
    }
}
