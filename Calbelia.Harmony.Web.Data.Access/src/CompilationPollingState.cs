/*
 * Bundles a compilation poll's request, callbacks, user state, start time and current web request
 * into one object passed through each asynchronous polling step.
 */
using System;
using System.Net;
using Calbelia.Harmony.Web.Data.Web;
namespace Calbelia.Harmony.Web.Data.Access
{
    public class CompilationPollingState
    {
        public DateTime CompilationStartTimeStamp { get; set; }

        public CompileRequest CompileRequest
        {
            get;
            set;
        }
        public Action<CompileRequest, ResponseData> Callback
        {
            get;
            set;
        }
        public Action<CompileRequest, Action<CompileRequest, ResponseData>, object> CompletionCallback
        {
            get;
            set;
        }
        public object UserState
        {
            get;
            set;
        }
        /// <summary>
        /// Replaced on each poll, so the response handler ends the latest request.
        /// </summary>
        public HttpWebRequest WebRequest
        {
            get;
            set;
        }
    }
}
