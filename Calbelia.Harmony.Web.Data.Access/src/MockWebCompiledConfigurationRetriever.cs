/*
 * Stands in for the compile service: RetrieveAsync skips compiling and fetches a fixed sample
 * configuration over HTTP with a WebClient. The request and the caller's callback travel inside a
 * CompilationPollingState, wrapped in a HarmonyWebUserState. The completion handler unwraps them,
 * stores the downloaded bytes on the request, sets its polling status and calls the external
 * callback. ReadStream copies the response stream into a byte array.
 */
using System;
using System.Net;
using System.IO;

using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Data.Access
{
    public class MockWebCompiledConfigurationRetriever : ICompiledConfigurationRetriever
    {
        public void RetrieveAsync(CompileRequest compileRequest, Action<CompileRequest, ResponseData> externalCallback,
            Action<CompileRequest, Action<CompileRequest, ResponseData>, object> completionCallback, object userState)
        {
            // Every request is pointed at the same sample file, whatever it asked to compile.
            compileRequest.DownloadUrl = "http://devweb.example/MartiniDoc/MartiniFirmware/SampleConfig.ezhex";
            CompilationPollingState pollingState = new CompilationPollingState
                {

                    CompileRequest = compileRequest,
                    Callback = externalCallback,
                    CompletionCallback = completionCallback,
                    UserState = userState,
                    CompilationStartTimeStamp = DateTime.Now
                };
            // WebClient carries a single user-state object, so the polling state travels inside it
            // and the handler reads it back through UserState.
            DownloadConfigURI(new Uri(compileRequest.DownloadUrl), new HarmonyWebUserState(pollingState, null));
        }

        protected void DownloadConfigURI(Uri firmwareuri, HarmonyWebUserState state)
        {
            WebClient webclient = new WebClient();
            webclient.OpenReadCompleted += webclient_OpenReadCompleted;
            webclient.OpenReadAsync(firmwareuri, state);

        }

        protected void webclient_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            HarmonyWebUserState state = (HarmonyWebUserState)e.UserState;
            if (e.Error == null)
            {
                byte[] binaryData = ReadStream(e.Result);
                CompilationPollingState compilationPollingState = state.UserState as CompilationPollingState;
                // A successful download fills BinaryConfiguration and marks the request OK before
                // the callback runs, so the callback sees the finished request.
                compilationPollingState.CompileRequest.BinaryConfiguration = binaryData;
                compilationPollingState.CompileRequest.CompilationPollingStatus = CompilationPollingStatus.OK;
                compilationPollingState.Callback(compilationPollingState.CompileRequest, new ResponseData(false, null, compilationPollingState.UserState));

            }
            else
            {
                CompilationPollingState compilationPollingState = state.UserState as CompilationPollingState;
                // On a failed download BinaryConfiguration is left untouched and only the status
                // is changed to Error.
                compilationPollingState.CompileRequest.CompilationPollingStatus = CompilationPollingStatus.Error;
                compilationPollingState.Callback(compilationPollingState.CompileRequest, new ResponseData(false, null, compilationPollingState.UserState));
            }
        }

        protected byte[] ReadStream(Stream stream)
        {
            // Reads in 32768-byte chunks until Read returns zero, so a short read is just another
            // pass; for example, a 70,000-byte body read in full chunks gives 32768, 32768, 4464,
            // then 0, and returns 70,000 bytes.
            byte[] buffer = new byte[32768];
            using (MemoryStream ms = new MemoryStream())
            {
                while (true)
                {
                    int read = stream.Read(buffer, 0, buffer.Length);
                    if (read <= 0)
                    {
                        return ms.ToArray();
                    }
                    ms.Write(buffer, 0, read);
                }
            }
        }

    }
}
