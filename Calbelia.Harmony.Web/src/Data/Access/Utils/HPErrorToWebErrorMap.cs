using System.Collections.Generic;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;

namespace Calbelia.Harmony.Web.Data.Access.Utils
{
    /// <summary>
    /// Translates platform error numbers to user-facing codes. The map is built once in the static
    /// constructor and only read afterwards, so no entries are added at run time.
    /// </summary>
    public static class HPErrorToWebErrorMap
    {
        private static Dictionary<long, CustomErrorCodes> m_ErrorMap;

        static HPErrorToWebErrorMap()
        {
            m_ErrorMap = new Dictionary<long, CustomErrorCodes>();
            InitializeHarmonyPlatformErrorCodeMap();
        }

        /// <summary>
        /// Logs the raw number on every call, so it is kept even when several numbers share one
        /// user code. Anything unmapped becomes UE1000.
        /// </summary>
        public static CustomErrorCodes GetMessageCodeForErrorCode(long hpErrorCode)
        {
            if (m_ErrorMap.ContainsKey(hpErrorCode))
            {
                // Only the incoming number is logged, not the code returned below.
                ClientSideLogger.Log(
                    TargetOperation.None, UserEventType.ClientSideEvent, TargetType.None, SubType.None,
                    new NameValuePair[]
                    {
                        new NameValuePair() {Name = "ActualHPErrorCode", Value = string.Format("Error Code From HP: {0}.", hpErrorCode)}
                    });
                
                return m_ErrorMap[hpErrorCode];
            }

            ClientSideLogger.Log(
                    TargetOperation.None, UserEventType.ClientSideEvent, TargetType.None, SubType.None,
                    new NameValuePair[]
                    {
                        new NameValuePair() 
                        {
                            Name = "Comment", 
                            Value = string.Format("Unable to find a matching CustomErrorCode for hpErrorCode: {0}. So returning CustomErrorCodes.UE1000.", hpErrorCode)
                        }
                    });
                
            // For example, 9999 is not in the map, so the caller gets UE1000 after the comment
            // above is logged.
            return CustomErrorCodes.UE1000;
        }

        private static void InitializeHarmonyPlatformErrorCodeMap()
        {
			// Entries use the indexer rather than Add, so assigning a number twice replaces the
			// earlier value instead of throwing. Many numbers deliberately share one user code.
			m_ErrorMap[1135] = CustomErrorCodes.HP1001;
			m_ErrorMap[1136] = CustomErrorCodes.HP1002;
			m_ErrorMap[1139] = CustomErrorCodes.HP1003;
			m_ErrorMap[1141] = CustomErrorCodes.HP1004; // basic control
			m_ErrorMap[1157] = CustomErrorCodes.HP1004; // basic control
			m_ErrorMap[1158] = CustomErrorCodes.HP1004; // basic control
			m_ErrorMap[1169] = CustomErrorCodes.HP1004; // basic control
			m_ErrorMap[1160] = CustomErrorCodes.HP1004; // basic control
			m_ErrorMap[1174] = CustomErrorCodes.HP1004; // basic control

			m_ErrorMap[1153] = CustomErrorCodes.HP1005;
			m_ErrorMap[1171] = CustomErrorCodes.HP1006;
            m_ErrorMap[1175] = CustomErrorCodes.HP1007;
            m_ErrorMap[1172] = CustomErrorCodes.HP1008;
			m_ErrorMap[1164] = CustomErrorCodes.HP1009; // HARMONY_ACTIVE_STATUS_CALLBACK_FAILED_CONNECTION_MAY_BE_DEGRADED
			m_ErrorMap[1165] = CustomErrorCodes.HP1009; // HARMONY_ACTIVE_STATUS_CALLBACK_FAILED_CONNECTION_MAY_BE_DOWN
            m_ErrorMap[1032] = CustomErrorCodes.HP1038; // Illegal argument; Need to update this when we have a valid code. but for now we can re-use the existing code that the users are not familiar with.
			m_ErrorMap[1035] = CustomErrorCodes.HP1010; // HARMONY_NET_ERROR_SSL_INIT_FAIL
			m_ErrorMap[1038] = CustomErrorCodes.HP1012; // HARMONY_NET_ERROR_CLOSED_BY_REMOTE_HOST - Connection closed by remote host

            m_ErrorMap[1200] = CustomErrorCodes.HP1020; // HARMONY_DB_ERROR_STATEMENT_PREPARE_FAIL

			m_ErrorMap[1203] = CustomErrorCodes.HP1021;
			m_ErrorMap[1208] = CustomErrorCodes.HP1021;
			m_ErrorMap[1105] = CustomErrorCodes.HP1021;
			m_ErrorMap[1106] = CustomErrorCodes.HP1021;

			m_ErrorMap[1205] = CustomErrorCodes.HP1030;
			m_ErrorMap[1212] = CustomErrorCodes.HP1036; //HARMONY_DB_ERROR_SQL
			
			m_ErrorMap[1252] = CustomErrorCodes.HP1031;
			m_ErrorMap[1258] = CustomErrorCodes.HP1032;
			m_ErrorMap[1315] = CustomErrorCodes.HP1032; // HARMONY_CLIENT_GET_PREM_FAILED = 1315,
			m_ErrorMap[1331] = CustomErrorCodes.HP1033; // HARMONY_MISSING_DEVICE_MANUFACTURERS_FILE
			m_ErrorMap[1350] = CustomErrorCodes.HP1034;
			m_ErrorMap[1351] = CustomErrorCodes.HP1034;
			// 1212 was already set above. This later assignment overwrites it, so lookups of 1212
			// return HP1032, not HP1036.
			m_ErrorMap[1212] = CustomErrorCodes.HP1032; // HARMONY_SQL_CHECK_COLUMN_ERROR = 1212,
			// Cloud related errors consolidated.. at CU decision was to present the user with single cloud error
			m_ErrorMap[1410] = CustomErrorCodes.HP1032; // CHALUPA BAD REQUEST, SHOP 500 FAIL... consolidated in to fetch CHALUPA callbackdata fail
			m_ErrorMap[1421] = CustomErrorCodes.HP1032; // CHALUPA_CLOUD_FAILED..  Chalupa Cloud command failed (Server denied or no connection)
			m_ErrorMap[1460] = CustomErrorCodes.HP1036; // harmonyMigrateHubIdHelper.GetMigratedHub() fail
			m_ErrorMap[1462] = CustomErrorCodes.HP1036; // harmonyCompanionToken.GetCompanionToken() fail
			m_ErrorMap[1464] = CustomErrorCodes.HP1036; // harmonyCompanionToken.CloudGetCompanionToken() fail
			m_ErrorMap[1470] = CustomErrorCodes.HP1036; // harmonyMigrateHubIdHelper.GetMigratedHubID() fail
			m_ErrorMap[1472] = CustomErrorCodes.HP1036; // harmonyCompanionToken.GetCompanionToken() fail
			m_ErrorMap[1473] = CustomErrorCodes.HP1036; // harmonyMigrateHubIdHelper.GetMigratedHub() fail 
			m_ErrorMap[1476] = CustomErrorCodes.HP1036; // harmonyMigrateHubIdHelper.GetMigratedHub() fail 
			m_ErrorMap[1478] = CustomErrorCodes.HP1036; // harmonyMigrateHubIdHelper.GetMigratedHub() fail 
			m_ErrorMap[1479] = CustomErrorCodes.HP1036; // harmonyMigrateHubIdHelper.GetMigratedHub() fail 
			m_ErrorMap[1500] = CustomErrorCodes.HP1036; // HARMONY_CLOUD_INFRASTRUCTURE_INITIALIZE_FAILED
			m_ErrorMap[1402] = CustomErrorCodes.HP1036;

			m_ErrorMap[1134] = CustomErrorCodes.HP1036; // harmonyMigrateHubIdHelper.GetMigratedHub() fail
			m_ErrorMap[1133] = CustomErrorCodes.HP1036; // harmonyMigrateHubIdHelper.GetMigratedHub() fail
			m_ErrorMap[1497] = CustomErrorCodes.HP1036; // harmonyMigrateHubIdHelper.GetMigratedHub() fail
			m_ErrorMap[1116] = CustomErrorCodes.HP1036; // harmonyMigrateHubIdHelper.GetMigratedHub() fail
			m_ErrorMap[1102] = CustomErrorCodes.HP1037; // HARMONY_WEB_CACHE_EXCEPTION
			m_ErrorMap[1127] = CustomErrorCodes.HP1037; // HARMONY_WEB_CACHE_NEWER_HUB_HAS_BEEN_CACHED
			m_ErrorMap[1190] = CustomErrorCodes.HP1032; // HARMONY_MYSQL_ERR
			
			// Proxy Server Errors MUST be added before this line
			m_ErrorMap[2000] = CustomErrorCodes.HP2000;
			m_ErrorMap[2001] = CustomErrorCodes.HP2001;
        }   
    }
}
