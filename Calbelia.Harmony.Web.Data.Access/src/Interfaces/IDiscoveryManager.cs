using System;

namespace Calbelia.Harmony.Web.Data.Access.Interfaces
{
    /// <summary>
    /// Manages the retrieving of configuration from Content Manager
    /// </summary>
    public interface IDiscoveryManager
    {
        /// <summary>
        /// Gets the run time config and call back first
        /// </summary>
        /// <param name="callback">user called async callback</param>
        void GetRunTimeConfig(Action<string, Exception> callback);
    }
}
