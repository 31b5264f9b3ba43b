using System;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Data.Access
{
    /// <summary>
    /// Interface that defines the set of methods and events that would help retrieve the compiled configuration from the server.
    /// </summary>
    public interface ICompiledConfigurationRetriever
    {
        /// <summary>
        /// Retrieves the Compiled Configuration or downloads the Compiled Configuration from the server asynchronously.
        /// </summary>
        /// <param name="compileRequest">Compile request which helps determine which compiled configuration needs to be retrieved.</param>
        /// <param name="externalCallback">External callback which will be called at the end of retrieving/downloading the compiled configuration asynchronously. </param>
        /// <param name="completionCallback">Callback which will be called once the retrieve or a download of the complied configuraion is successful.</param>
        /// <param name="userState">User state object which will be passed from the Caller. This object will be passed back to the Callers.</param>
        void RetrieveAsync(CompileRequest compileRequest, Action<CompileRequest, ResponseData> externalCallback, Action<CompileRequest, Action<CompileRequest, ResponseData>, object> completionCallback, object userState);
    }
}
