using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.RemoteManager;
using System.Json;

namespace Calbelia.Harmony.Web.Data.Access
{
    /// <summary>
    /// The values are implicit, so Pending is 0, Compiling 1, Successful 2, Canceled 3 and Error 4.
    /// Inserting or reordering a member shifts every value after it, which changes what any stored
    /// or transmitted integer means.
    /// </summary>
    public enum CompilationStatus:int { Pending, Compiling, Successful, Canceled, Error };
}

namespace Calbelia.Harmony.Web.Data.Access.Interfaces
{
    /// <summary>
    /// Contract for starting a server-side compile of a remote's configuration and reading the
    /// result. Every start method returns at once; the CompileRequest handed to the callback
    /// carries the identifier needed to follow the same compile later and to download its output.
    /// </summary>
    public interface IWebCompileManager
    {

        /// <summary>
        /// Initiates the compilation process asynchronously for the specified remote on the server.  To track the progress of the complimation you must 
        /// poll using the GetCompilationStatus method.
        /// </summary>
		/// <param name="remoteId">RemoteId object contains id of the remote or customer remote.</param>
        /// <param name="callback">HTTP response will be returned in the callback delegate. CompileRequest object is returned if it succeeds.
        /// CompliationReqest object contains the unique identifier for tracking the status of your
        /// compilation request ( {GUID}),  localeId and error code.</param>
        /// <param name="userState">The userstate object can be retrieved from the callback method.</param>
        void StartCompileAsync(RemoteId remoteId,Action<CompileRequest, ResponseData> callback, object userState);

        /// <summary>
        /// Intitaites the compilation process asynchronously for the specified remote.   To track the progress of a compilation you most
        /// poll using the GetCompiliationStatus method.
        /// </summary>
        /// <param name="remoteId">RemoteId object contains id of the remote or customer remote.</param>
        /// <param name="localeId">Unique Id of the locale associated with the remote.</param>
        /// <param name="callback">HTTP response will be returned in the callback delegate. CompileRequest object is returned if it succeeds.
        /// CompliationReqest object contains the unique identifier for tracking the status of your
        /// compilation request.  ( {GUID}), localeId and error code.</param>
        /// <param name="userState">The userstate object can be retrieved from the callback method.</param>
        void StartCompileWithLocaleAsync(RemoteId remoteId, string localeId, Action<CompileRequest, ResponseData> callback, object userState);

        /// <summary>
        /// Initiates the compilation process asynchronously for the specified remote on the server.  To track the progress of the compilation you must 
        /// poll using the GetCompilationStatus method.
        /// </summary>
        /// <param name="remoteId">RemoteId object contains id of the remote or customer remote.</param>
        /// <param name="localeId">Unique Id of the locale associated with the remote.</param>
        /// <param name="remoteSettings">Config settings for the remote, such as deep sleep, led brightness.</param>
        /// <param name="callback">HTTP response will be returned in the callback delegate. CompileRequest object is returned if it succeeds.
        /// CompliationReqest object contains the unique identifier for tracking the status of your
        /// compilation request ( {GUID}),  localeId and error code.</param>
        /// <param name="userState">The userstate object can be retrieved from the callback method.</param>
        void StartCompileWithLocaleAndSettingsAsync(RemoteId remoteId, string localeId, RemoteSettings remoteSettings, Action<CompileRequest, ResponseData> callback, object userState);

        /// <summary>
        /// Check if remote is requires     firmware update and return the date of last synchronization.
        /// </summary>
        /// <param name="remoteId">Remote id is sent.</param>
        /// <param name="callback">Remote Sync Required Response and Response Data.</param>
        void IsRemoteSyncRequiredAsync(RemoteId remoteId, Action<RemoteSyncRequiredResponse, ResponseData> callback, object userState);

        /// <summary>
        /// Check if user configies changed and return the date of last synchronization.
        /// </summary>
        /// <param name="remoteId">Remote id is sent.</param>
        /// <param name="callback">User Config Changed Response and Response Data.</param>
        void IsUserConfigChangedAsync(RemoteId remoteId, Action<UserConfigChangedResponse, ResponseData> callback, object userState);
        /// <summary>
        /// Downloads the compiled command for the specific account and compile status. 
        /// </summary>
        /// <param name="compileRequest">CompileRequest Object</param>
        /// <param name="callback">Compile Request and Response Data.</param>
        void DownloadCommandAsync(CompileRequest compileRequest, Action<CompileRequest, ResponseData> callback, object userState);
    }
}
