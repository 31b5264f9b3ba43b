/*
 * Maps hub error codes to the web layer's CustomErrorCodes. The static constructor fills a
 * dictionary once, before first use, and GetMessageCodeForErrorCode only reads it afterwards,
 * falling back to HUB1000 for any code not in the table.
 */
using System.Collections.Generic;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;

namespace Calbelia.Harmony.Web.Data.Access.Utils
{
    public static class HubErrorToWebErrorMap
    {
        /// <summary>
        /// Written only by the static constructor's initializer, so lookups see a fully built
        /// table.
        /// </summary>
        private static Dictionary<long, CustomErrorCodes> m_ErrorMap;

        static HubErrorToWebErrorMap()
        {
            m_ErrorMap = new Dictionary<long, CustomErrorCodes>();
            InitializeHubErrorCodeMap();
        }

        public static CustomErrorCodes GetMessageCodeForErrorCode(long hubErrorCode)
        {
            // For example, 503 returns HUB503, while 404 is absent and drops to the fallback
            // below.
            if (m_ErrorMap.ContainsKey(hubErrorCode))
            {
                return m_ErrorMap[hubErrorCode];
            }
            
            // Code 1000 also maps to HUB1000, so a caller can't tell an unmapped code from a real
            // 1000.
            return CustomErrorCodes.HUB1000;
        }

        private static void InitializeHubErrorCodeMap()
        {
			m_ErrorMap[1000] = CustomErrorCodes.HUB1000;
			m_ErrorMap[1001] = CustomErrorCodes.HUB1001;
			m_ErrorMap[1002] = CustomErrorCodes.HUB1002;
			m_ErrorMap[1003] = CustomErrorCodes.HUB1003;
			m_ErrorMap[1004] = CustomErrorCodes.HUB1004;
			m_ErrorMap[1005] = CustomErrorCodes.HUB1005;
			m_ErrorMap[1006] = CustomErrorCodes.HUB1006;
			m_ErrorMap[1007] = CustomErrorCodes.HUB1007;
			m_ErrorMap[1008] = CustomErrorCodes.HUB1008;
			m_ErrorMap[1009] = CustomErrorCodes.HUB1009;
			m_ErrorMap[1010] = CustomErrorCodes.HUB1010;
			m_ErrorMap[1011] = CustomErrorCodes.HUB1011;
			m_ErrorMap[1012] = CustomErrorCodes.HUB1012;
			m_ErrorMap[1013] = CustomErrorCodes.HUB1013;
			m_ErrorMap[1014] = CustomErrorCodes.HUB1014;
			m_ErrorMap[1015] = CustomErrorCodes.HUB1015;


			m_ErrorMap[500] = CustomErrorCodes.HUB500;
			m_ErrorMap[503] = CustomErrorCodes.HUB503;
			m_ErrorMap[506] = CustomErrorCodes.HUB506;
			m_ErrorMap[507] = CustomErrorCodes.HUB507;
            // 20004 shares HUB500 with 500, so both surface as the same web error.
            m_ErrorMap[20004] = CustomErrorCodes.HUB500;
        }

    }
}
