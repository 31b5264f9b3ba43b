/*
 * Declares a contract for sending a device's raw infrared capture for analysis; the resulting
 * add-command operation, a string and the response data come back through a callback instead of a
 * return value.
 */
using System;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.Data.Access
{
    public interface IWebInfraredAnalysisManager
    {
        #region Properties
        /// <summary>
        /// Settable, so callers can assign the service client that an implementation works through.
        /// </summary>
        IInfraredAnalysisManagerClient InfraredAnalysisManagerClient { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Analyzes an infrared signal.
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        /// <param name="rawIR">The raw infrared.</param>
        /// <param name="callback">The callback.</param>
        void AnalyzeInfraredAsync(DeviceId deviceId, string rawIR, Action<AddCommandOperation, string, ResponseData> callback);
        /// <summary>
        /// Same as the overload above, plus a caller state object.
        /// </summary>
        void AnalyzeInfraredAsync(DeviceId deviceId, string rawIR, Action<AddCommandOperation, string, ResponseData> callback, object userState);
        #endregion
    }
}
