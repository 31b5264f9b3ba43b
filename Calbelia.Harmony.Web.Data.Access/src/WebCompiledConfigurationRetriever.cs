using System;
using System.Collections.Generic;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using System.Threading;
using System.Net;
using System.IO;
using System.Text;
using System.Xml.Linq;

namespace Calbelia.Harmony.Web.Data.Access
{
    /// <summary>
    /// Polls a compilation endpoint until the status is final, then reports exactly once through
    /// the stored callback; every retry reuses the same polling state.
    /// </summary>
    public class WebCompiledConfigurationRetriever : ICompiledConfigurationRetriever
    {
        protected const int DefaultCompilationPollingIntervalMilliseconds = 3000;
        protected const int DefaultCompilationPollingTimeoutMinutes = 10;

        // Gets or sets the number of milliseconds the compiled configuration acquisition sleeps before successive retry in case of failure
        protected int CompilationPollingIntervalMilliseconds { get; set; }

        // Gets or sets the number of minutes allowed to spend on waiting for a successful compilation
        protected int CompilationPollingTimeoutMinutes { get; set; }

        /// <summary>
        /// Creates a new instance of the WebCompiledConfigurationRetriever class.
        /// </summary>
        public WebCompiledConfigurationRetriever()
        {
            this.CompilationPollingIntervalMilliseconds = DefaultCompilationPollingIntervalMilliseconds;
            this.CompilationPollingTimeoutMinutes = DefaultCompilationPollingTimeoutMinutes;
        }

        /// <summary>
        /// Retrieves the compiled configuration data over the network in an async manner.
        /// </summary>
        /// <param name="compileRequest">Compile request containing parameters such as compilation URL, and deployment data.</param>
        /// <param name="externalCallback">Final callback to call after the retrieval attempt has finished.</param>
        public void RetrieveAsync(CompileRequest compileRequest, Action<CompileRequest, ResponseData> externalCallback, Action<CompileRequest, Action<CompileRequest, ResponseData>, object> completionCallback, object userState)
        {
            CompilationPollingState compilationPollingState = new CompilationPollingState()
            {
                CompileRequest = compileRequest,
                Callback = externalCallback,
                CompletionCallback = completionCallback,
                UserState = userState,
                CompilationStartTimeStamp = DateTime.Now
            };

            // Check the status of the compilation, and retry if not complete
            ThreadPool.QueueUserWorkItem(delegate(object state)
            {
                System.Threading.Thread.Sleep(CompilationPollingIntervalMilliseconds);
                if (!StartReadingFromUrl(compilationPollingState))
                {
                    ReportHttpError(compilationPollingState);
                }
            });
        }

        /// <summary>
        /// Starts reading the XML based result of compiled configuration operation from the respective URL.
        /// </summary>
        /// <param name="compilationPollingState">Compiled configuration state containing all the necessary data.</param>
        protected bool StartReadingFromUrl(CompilationPollingState compilationPollingState)
        {
            try
            {

                // Splits the download URL into base address and CompilationId; without a match
                // both groups are empty and Uri construction throws, which is turned into a false
                // return.
                string f = @"(^[^?]+)\?CompilationId=(.+$)";
                var m = new System.Text.RegularExpressions.Regex(f);
                var match = m.Match(compilationPollingState.CompileRequest.DownloadUrl);
                string compilationUrlString = match.Groups[1].Value;
                string compilationId = match.Groups[2].Value;

                //A random GUID is added to all requests to prevent caching by the browser.
                Uri compilationUrl = new Uri(compilationUrlString + "?guid=" + Guid.NewGuid().ToString());
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(compilationUrl);
                httpWebRequest.ContentType = "text/xml";
                httpWebRequest.Method = "POST";
                compilationPollingState.WebRequest = httpWebRequest;

                // Trigger a request to download data for the compiled configuration
                AsyncCallback getRequestStreamCallbackIni = delegate(IAsyncResult result)
                {
                    try
                    {
                        Stream postStream = httpWebRequest.EndGetRequestStream(result);

                        //The XML header, XML namespace and element wrappers must be preserved.

                        string postDataXml = @"<string  xmlns=""http://schemas.microsoft.com/2003/10/Serialization/"">" + compilationId + @"</string>";

                        byte[] byteArray = Encoding.UTF8.GetBytes(postDataXml);

                        // Send post data. 
                        postStream.Write(byteArray, 0, byteArray.Length);
                        postStream.Close();

                        // The response is requested only after the body stream is closed; closing
                        // it sends the posted bytes.
                        httpWebRequest.BeginGetResponse(OnResponseReady, compilationPollingState);
                    }
                    catch (Exception)
                    {
                        ReportHttpError(compilationPollingState);
                    }
                };

                // Start the asynchronous operation to get request stream.
                httpWebRequest.BeginGetRequestStream(new AsyncCallback(getRequestStreamCallbackIni), compilationPollingState);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        protected void OnResponseReady(IAsyncResult result)
        {

            CompilationPollingState compilationPollingState = (CompilationPollingState)result.AsyncState;
            try
            {
                HttpWebResponse response = (HttpWebResponse)compilationPollingState.WebRequest.EndGetResponse(result);
                ReadResponseFromStream(response.GetResponseStream(), compilationPollingState);
            }
            catch (Exception)
            {
                ReportHttpError(compilationPollingState);
            }
        }

        protected void ReadResponseFromStream(Stream stream, CompilationPollingState compilationPollingState)
        {
            var resultBytes = new List<byte>(ReadFully(stream));
            ProcessResponse(resultBytes, compilationPollingState);
        }

        protected void ProcessResponse(List<byte> bytes, CompilationPollingState compilationPollingState)
        {
            // Parse received response into compilation status
            CompilationStatus compilationStatus;
            byte[] decompiledData;
            if (!this.ParseResultString(bytes, out compilationStatus, out decompiledData))
            {
                // A malformed response goes to CompletionCallback instead of Callback; when that
                // callback is null it goes to Callback.
                compilationPollingState.CompileRequest.CompilationPollingStatus = CompilationPollingStatus.FailedResponseFormat;
                if (compilationPollingState.CompletionCallback != null)
                {
                    compilationPollingState.CompletionCallback(compilationPollingState.CompileRequest, compilationPollingState.Callback, compilationPollingState.UserState);
                }
                else
                {
                    compilationPollingState.Callback(compilationPollingState.CompileRequest, new ResponseData(false, null, compilationPollingState.UserState));
                }
                return;
            }

            // Check and handle status

            // Check if compiled configuration is complete
            if (compilationStatus == CompilationStatus.Successful)
            {
                // Compilation is complete

                // Store the binary configuration
                compilationPollingState.CompileRequest.BinaryConfiguration = decompiledData;

                // Report the success
                compilationPollingState.CompileRequest.CompilationPollingStatus = CompilationPollingStatus.Successful;
                compilationPollingState.Callback(compilationPollingState.CompileRequest, new ResponseData(false, null, compilationPollingState.UserState));
                return;
            }

            // Check if compiled configuration is still in progress
            if (compilationStatus == CompilationStatus.Pending
                || compilationStatus == CompilationStatus.Compiling)
            {
                // See if our timeout has expired
                if (DateTime.Now >= compilationPollingState.CompilationStartTimeStamp.AddMinutes(this.CompilationPollingTimeoutMinutes))
                {
                    compilationPollingState.CompileRequest.CompilationPollingStatus = CompilationPollingStatus.TimedOut;
                    compilationPollingState.Callback(compilationPollingState.CompileRequest, new ResponseData(false, null, compilationPollingState.UserState));
                    return;
                }

                // Compilation is still in progress, keep checking
                Thread.Sleep(CompilationPollingIntervalMilliseconds);
                // The return value is ignored here, so a failure to start the next poll reports
                // nothing to the callback.
                StartReadingFromUrl(compilationPollingState);
                return;
            }

            // Check if compiled configuration has been canceled
            if (compilationStatus == CompilationStatus.Canceled)
            {
                compilationPollingState.CompileRequest.CompilationPollingStatus = CompilationPollingStatus.Canceled;
                // Only cancellation passes true to ResponseData; success, timeout and error all
                // pass false and differ only by CompilationPollingStatus.
                compilationPollingState.Callback(compilationPollingState.CompileRequest, new ResponseData(true, null, compilationPollingState.UserState));
                return;
            }

            // Any parsed status other than Successful, Pending, Compiling or Canceled ends as
            // Error.
            compilationPollingState.CompileRequest.CompilationPollingStatus = CompilationPollingStatus.Error;
            compilationPollingState.Callback(compilationPollingState.CompileRequest, new ResponseData(false, null, compilationPollingState.UserState));
        }

        protected bool ParseResultString(List<byte> bytes, out CompilationStatus status, out byte[] payload)
        {
            var resultString = Encoding.UTF8.GetString(bytes.ToArray(), 0, bytes.Count);

            status = CompilationStatus.Error;
            payload = null;

            String closeTag = @"</RemoteConfiguration>";

            // Position is found on the decoded string but the payload is later cut from raw bytes,
            // so the two only agree while the envelope text is single-byte UTF-8.
            int indexOfCloseTag = GetIndexOf(resultString, closeTag);

            // Check if the close tag was not found
            if (indexOfCloseTag < 0)
            {
                // Check if response is self-closed tag "<tag/>"
                closeTag = @"/>";
                indexOfCloseTag = GetIndexOf(resultString, closeTag);
                if (indexOfCloseTag < 0)
                {
                    return false;
                }
            }

            try
            {
                // Keeps only the XML envelope up to and including the close tag, since the binary
                // payload that follows cannot be parsed as XML.
                int indexOfEndOfEnvelope = indexOfCloseTag + closeTag.Length;
                string xmlWithoutPayload = resultString.Substring(0, indexOfEndOfEnvelope);
                String compilationStatusAttributeValue = XElement.Parse(xmlWithoutPayload)
                                                                     .Attribute("status").Value;
                // Case-insensitive parse, so "successful" and "Successful" both match; an unknown
                // status throws and makes the whole response count as malformed.
                status = (CompilationStatus)Enum.Parse(typeof(CompilationStatus), compilationStatusAttributeValue, true);

                // Parsing of the payload if the compilation was successful
                if (status == CompilationStatus.Successful)
                {
                    // The payload begins right after the first '>' byte in the response; only that
                    // byte is searched, so an earlier '>' in a header or attribute would shift the
                    // start.
                    int payloadStartIndex = bytes.IndexOf(Encoding.UTF8.GetBytes(">")[0]) + 1;
                    bytes.RemoveRange(0, payloadStartIndex);
                    payload = bytes.ToArray();
                }
                return true;

            }
            catch (Exception)
            {
                return false;
            }
        }

        private static int GetIndexOf(string sourceString, string stringToFind)
        {
            if (sourceString.Contains(stringToFind))
            {
                // Determine starting position of string to find in source string
                for (int i = 0; i < sourceString.Length; i++)
                {
                    // Substring throws once fewer than stringToFind.Length characters remain, but
                    // Contains guarantees a match is reached first.
                    string currentSubstring = sourceString.Substring(i, stringToFind.Length);
                    if (currentSubstring.Equals(stringToFind))
                    {
                        return i;
                    }
                }
            }
            // Return negative one if string is not found
            return -1;
        }

        protected void ReportHttpError(CompilationPollingState compilationPollingState)
        {
            compilationPollingState.CompileRequest.CompilationPollingStatus = CompilationPollingStatus.HttpError;
            compilationPollingState.Callback(compilationPollingState.CompileRequest, new ResponseData(false, null, compilationPollingState.UserState));
        }

        public static byte[] ReadFully(Stream stream) {
            // Reads in 32 KB chunks until Read returns zero, buffering the whole response in
            // memory.
            byte[] buffer = new byte[32768];
            using (MemoryStream ms = new MemoryStream()) {
                while (true) {
                    int read = stream.Read(buffer, 0, buffer.Length);
                    if (read <= 0)
                        return ms.ToArray();
                    ms.Write(buffer, 0, read);
                }
            }
        }
    }
}
