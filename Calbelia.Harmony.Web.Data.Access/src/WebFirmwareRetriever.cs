/*
 * Fetches firmware information and firmware images over HTTP, always with asynchronous callbacks.
 * GetLatestFirmware downloads an XML config and picks the Model entry matching a skin id.
 * GetLatestFirmwareImageUpdate sends a request carrying a key header and parses a JSON reply. Both
 * report through GetLatestFirmwareCompleted. DownloadFirmware reads the image bytes and reports
 * through DownloadFirmwareCompleted, and retries failed reads using the firmwareInfo, userState,
 * webclient and RetryCount fields, so one instance serves one download at a time. Per-call data
 * travels in HarmonyWebUserState.UserState, which these methods overwrite.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Browser;
using System.Xml.Linq;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Access.Utils;
using System.Runtime.Serialization.Json;

namespace Calbelia.Harmony.Web.Data.Access {
    public class WebFirmwareRetriever : IFirmwareRetriever {

        #region Properties

        /// <summary>
        /// Firmware of the download in progress. It is kept so that a failed read can call
        /// DownloadFirmware again, and it is cleared after a successful read.
        /// </summary>
        private RemoteFirmware firmwareInfo;

        /// <summary>
        /// Caller state of the download in progress. It is passed back into DownloadFirmware on
        /// each retry and cleared on success.
        /// </summary>
        private HarmonyWebUserState userState;

        /// <summary>
        /// Client from the most recent DownloadFirmwareURI call. The completion handler
        /// unsubscribes from this field, not from the event's sender.
        /// </summary>
        private WebClient webclient;

        /// <summary>
        /// Counts retries of the current download: 0 on the first attempt, 1 after the first retry
        /// and 2 after the second. Only a successful read sets it back to 0.
        /// </summary>
        public int RetryCount {
            get;
            set;
        }
        //************** SUS PD Secure Communicatin : Key for SUS *********
        public const string SecuritySecretKeyName = "Calbelia-SUS-Key";
        public const string SecuritySecretKey = "SUS_SECRET_KEY_PLACEHOLDER";
        //************** SUS PD Secure Communicatin EOF : Key for SUS *********

        #endregion

        #region Event Handling

        public class RemoteFirmwareReadState {

            #region Public Properties

            public HarmonyWebUserState State { get; private set; }

            public RemoteFirmware Firmware { get; private set; }

            #endregion

            #region Constructor

            /// <summary>
            /// Carries the caller's state and the firmware object through OpenReadAsync, so the
            /// completion handler fills FirmwareData on the same object the caller passed in.
            /// </summary>
            public RemoteFirmwareReadState(HarmonyWebUserState state, RemoteFirmware firmware) {
                State = state;
                Firmware = firmware;
            }

            #endregion

        }

        #region GetLatestFirmware

        /// <summary>
        /// Raised by both the config lookup and the image update path. Both paths return early when
        /// there are no subscribers.
        /// </summary>
        public event EventHandler<EventArgs<RemoteFirmware, ResponseData>> GetLatestFirmwareCompleted;

        #endregion GetLatestFirmware

        #region DownloadFirmware

        /// <summary>
        /// Raised when a download succeeds and when DownloadFirmware gets a null firmware; retries
        /// do not raise it.
        /// </summary>
        public event EventHandler<EventArgs<RemoteFirmware, ResponseData>> DownloadFirmwareCompleted;

        #endregion DownloadFirmware


        #endregion

        #region GetLatestFirmware

        public void GetLatestFirmware(string skinId, string firmwareConfigUrl, string assetsPath, HarmonyWebUserState state) {
            // The skin id and assets path are stored in state.UserState, replacing what was there,
            // and webclient_DownloadStringCompleted reads them back as this exact Tuple type.
            var targetParms = new Tuple<string, string>(skinId, assetsPath);

            // The new Guid in the query makes every request URL distinct, so a cached copy of the
            // config is not reused. The format adds its own '?', so firmwareConfigUrl must not
            // already have a query, and it must be absolute or the Uri constructor throws.
            var uri = new Uri(string.Format("{0}?Guid={1}", firmwareConfigUrl, Guid.NewGuid()), UriKind.Absolute);

            state.UserState = targetParms;

            DownloadConfigURI(uri, state);
        }

        protected void DownloadConfigURI(Uri configUri, HarmonyWebUserState state) {
            // Each lookup gets its own WebClient, so overlapping lookups do not share a client or
            // its handler.
            var tempWebClient = new WebClient();

            tempWebClient.DownloadStringCompleted += webclient_DownloadStringCompleted;
            tempWebClient.DownloadStringAsync(configUri, state);
        }

        protected void webclient_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e) {

            // With no subscriber the result is dropped, including a download error, which is then
            // neither logged nor passed to ExceptionHelper.
            if (GetLatestFirmwareCompleted == null) {
                return;
            }

            var state = (HarmonyWebUserState)e.UserState;

            if (e.Error == null) {
                var config = e.Result;

                // Casts back to the tuple stored by GetLatestFirmware. Changing state.UserState
                // while the request is in flight makes this cast throw.
                var skinIdAssetsPathTuple = (Tuple<string, string>)state.UserState;

                var skinId = skinIdAssetsPathTuple.Item1;

                var assetsPath = skinIdAssetsPathTuple.Item2;

                var firmware = GetRemoteFirmware(config, skinId, assetsPath);

                // No Model matched the skin id. This is reported as a response carrying a
                // NullReferenceException and a null firmware.
                if (firmware == null) {
                    var noDataException = new NullReferenceException(string.Format("No firmware info found for the model provided: {0}", skinId));

                    var noDataResponse = new ResponseData(false, noDataException, state);

                    GetLatestFirmwareCompleted(this, new EventArgs<RemoteFirmware, ResponseData>(firmware, noDataResponse));
                } else if (skinId == "72" || skinId == "75") {
                    ClientSideLogger.Log(TargetOperation.Firmware,
                            UserEventType.ManualAnnotation, TargetType.FirmwareRetriever,
                            SubType.Unspecified, new NameValuePair {
                                Name = "Skip Firmware upgrade",
                                Value = "Skip Firmware upgrade"
                            }
                        );

                    var noFirmwareAvailableResponse = new ResponseData(false, null, state);
                    GetLatestFirmwareCompleted(this, new EventArgs<RemoteFirmware, ResponseData>(null, noFirmwareAvailableResponse));
                } else {
                    // A matching model was found: the firmware goes out with a response carrying
                    // no error and the same false first argument that AnalyzeInfraredAsync fills
                    // with the cancelled flag.
                    var response = new ResponseData(false, null, state);

                    GetLatestFirmwareCompleted(this, new EventArgs<RemoteFirmware, ResponseData>(firmware, response));
                }
            } else {

                ClientSideLogger.Log(TargetOperation.Firmware,
                        UserEventType.ManualAnnotation, TargetType.FirmwareRetriever,
                        SubType.Failed, new NameValuePair {
                            Name = "Exception Message",
                            Value = e.Error.Message
                        }
                    );

                // A failed config download is logged and handed to
                // ExceptionHelper.RaiseDataAccessException with the skin-config error code;
                // GetLatestFirmwareCompleted is not raised for it.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.SkinConfigRetrievalFailed);
            }
        }

        /// <summary>
        /// Returns the first Model whose ModelSkin text equals skinid (case-sensitive), or null
        /// when none does. The DownloadUrl text is a format string whose {0} receives assetsPath,
        /// and the result must be an absolute URI. Malformed XML throws from XElement.Parse, and a
        /// Model with any read element missing throws NullReferenceException.
        /// </summary>
        protected RemoteFirmware GetRemoteFirmware(string config, string skinid, string assetsPath) {
            return XElement.Parse(config)
                           .Descendants("Model")
                           .Where(model => {
                               return model.Element("ModelSkin").Value.Equals(skinid);
                           })
                           .Select(model => {
                               return new RemoteFirmware {
                                   DownloadUri = new Uri(string.Format(model.Element("DownloadUrl").Value, assetsPath)),
                                   FirmwareVersion = model.Element("Firmware").Value,
                                   PackageVersion = model.Element("PackageVersion").Value,
                                   RemoteName = model.Element("Name").Value,
                                   RemoteSkin = model.Element("ModelSkin").Value
                               };

                           }).ToList().FirstOrDefault();
        }
        #endregion

        #region GetLatestFirmwareImageUpdate

        /// <summary>
        /// Builds a request on the client HTTP stack that carries the SecuritySecretKeyName header.
        /// It then wraps the caller's existing UserState together with the request in a
        /// CustomWebUserState, so the callback can end the request. The caller's original value
        /// stays reachable as UserState1.
        /// </summary>
        public void GetLatestFirmwareImageUpdate(string requestUri, HarmonyWebUserState state) {
            HttpWebRequest httpWebReq = WebRequestCreator.ClientHttp.Create(new Uri(requestUri)) as HttpWebRequest;

            //*********** SUS PD Secure Communication : Sending the Secret Key *********
            httpWebReq.Headers[SecuritySecretKeyName] = SecuritySecretKey;
            //*********** SUS PD Secure Communication EOF : Sending the Secret Key *********

            state.UserState = new CustomWebUserState() {
                UserState1 = state.UserState,
                UserState2 = httpWebReq
            };
            httpWebReq.BeginGetResponse(GetFirmwareUpdatesResponseCallback, state);
        }

        /// <summary>
        /// fi stays null unless a 200 reply is parsed. Any exception, from EndGetResponse, reading
        /// or parsing, is logged with its stack trace and its message becomes errorMessage. The
        /// completion call after the try block always runs.
        /// </summary>
        public void GetFirmwareUpdatesResponseCallback(IAsyncResult asyncResult) {
            var hws = asyncResult.AsyncState as HarmonyWebUserState;
            var cwus = hws.UserState as CustomWebUserState;
            var httpWebReq = cwus.UserState2 as HttpWebRequest;
            RemoteFirmware fi = null;
            var errorMessage = string.Empty;
            try {
                var response = (HttpWebResponse)httpWebReq.EndGetResponse(asyncResult);

                ClientSideLogger.Log(TargetOperation.SmartUpdateClient,
                            UserEventType.ManualAnnotation,
                            TargetType.FirmwareRetriever, SubType.Failed,
                            new NameValuePair {
                                Name = "SUS Response Status Code",
                                Value = response.StatusCode.ToString()
                            });
                // Only a 200 reply is read. Its body has the result wrapper stripped by
                // JSONParser, is deserialized into FirmwareImage and converted to a
                // RemoteFirmware, and the FirmwareImage object is also kept on that
                // RemoteFirmware.
                if (response.StatusCode == HttpStatusCode.OK) {
                    Stream streamResult = response.GetResponseStream();
                    var sr = new StreamReader(streamResult);
                    var strResponse = sr.ReadToEnd();
                    strResponse = JSONParser.StripResultProperty(strResponse);

                    FirmwareImage firmware = JSONParser.JsonToType<FirmwareImage>(strResponse);
                    fi = FirmwareImageConverter.ConvertToRemoteFirmware(firmware);
                    fi.FirmwareImage = firmware;
                    ClientSideLogger.Log(TargetOperation.SmartUpdateClient,
                            UserEventType.ManualAnnotation,
                            TargetType.FirmwareRetriever, SubType.Failed,
                            new NameValuePair {
                                Name = "SUS Response Json",
                                Value = strResponse
                            });
                    streamResult.Close();
                    sr.Close();
                }
                else if ((response.StatusCode != HttpStatusCode.NoContent) && (response.StatusCode != HttpStatusCode.NotModified)) {
                    ClientSideLogger.Log(TargetOperation.SmartUpdateClient,
                                UserEventType.ManualAnnotation,
                                TargetType.FirmwareRetriever, SubType.Failed,
                                new NameValuePair {
                                    Name = "comment",
                                    Value = "FirmwareRetriever:GetFirmwareUpdatesResponseCallback"
                                },
                                new NameValuePair {
                                    Name = "SUS Failed Response StatusCode",
                                    Value = response.StatusCode.ToString()
                                });
                     response.Close();
                    errorMessage = "SUS Response Failed ";
                }
                response.Close();
            } catch (Exception ex) {
                errorMessage = ex.Message;
                ClientSideLogger.Log(TargetOperation.SmartUpdateClient,
                        UserEventType.ManualAnnotation,
                        TargetType.FirmwareRetriever, SubType.Failed,
                        new NameValuePair {
                            Name = "comment",
                            Value = "FirmwareRetriever:GetFirmwareUpdatesResponseCallback"
                        },
                        new NameValuePair {
                            Name = "Service Exception",
                            Value = ex.Message
                        },
                        new NameValuePair {
                            Name = "StackTrace :",
                            Value = ex.StackTrace
                        });
            }

            // Builds a new HarmonyWebUserState whose UserState is still the CustomWebUserState
            // wrapper, so subscribers find their original value in UserState1.
            GetLatestFirmwareImageUpdateCompleted(
                new HarmonyWebUserState(hws.UserState, hws.Callback), fi, errorMessage);            
        }

        /// <summary>
        /// Any non-empty message becomes a ServerCommunicationException with
        /// FirmwareRetrievalFailed; the message text itself is not passed on. An empty message
        /// gives a response with no error.
        /// </summary>
        protected void GetLatestFirmwareImageUpdateCompleted(HarmonyWebUserState state, RemoteFirmware remoteFirmware, string errorMessage) {
            if (GetLatestFirmwareCompleted == null) {
                return;
            }

            var response = new ResponseData(false, null, state);

            if (!string.IsNullOrEmpty(errorMessage)) {
                var noFirmwareResponse = new ServerCommunicationException() {
                    ErrorCode = CustomErrorCodes.FirmwareRetrievalFailed
                };

                response = new ResponseData(false, noFirmwareResponse, state);
            }

            GetLatestFirmwareCompleted(this, new EventArgs<RemoteFirmware, ResponseData>(remoteFirmware, response));
        }


        #endregion GetLatestFirmwareImageUpdate

        #region DownloadFirmware

        /// <summary>
        /// Stores the firmware and state for the retry logic, then starts the read.
        /// trySecondDownloadUri selects DownloadUri2 instead of DownloadUri. A null firmware is
        /// reported at once through DownloadFirmwareCompleted with a NullReferenceException.
        /// </summary>
        public void DownloadFirmware(RemoteFirmware remotefirmware, HarmonyWebUserState state, bool trySecondDownloadUri = false) {
            if (remotefirmware != null) {
                //Retry Management fields being initialized here.
                firmwareInfo = remotefirmware;
                userState = state;

                DownloadFirmwareURI(remotefirmware, state, trySecondDownloadUri);
            } else {
                var nullFirmware = new ResponseData(false, new NullReferenceException(string.Format("Remotefirmware object is null")), state);
                DownloadFirmwareCompleted(this, new EventArgs<RemoteFirmware, ResponseData>(remotefirmware, nullFirmware));
            }
        }

        protected void DownloadFirmwareURI(RemoteFirmware remotefirmware, HarmonyWebUserState state, bool trySecondDownloadUri = false) {

            // Every attempt creates a new client and replaces this field, so the completion
            // handler detaches from the client of the latest attempt.
            webclient = new WebClient();
            
            webclient.OpenReadCompleted += webclient_OpenReadCompleted;
            
            if (trySecondDownloadUri) {
                webclient.OpenReadAsync(remotefirmware.DownloadUri2, new RemoteFirmwareReadState(state, remotefirmware));
            } else {
                webclient.OpenReadAsync(remotefirmware.DownloadUri, new RemoteFirmwareReadState(state, remotefirmware));
            }
        }

        protected void webclient_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e) {
            var state = (RemoteFirmwareReadState)e.UserState;

            // The handler is detached first, so this client does not call it again if it is
            // reused.
            webclient.OpenReadCompleted -= webclient_OpenReadCompleted;

            if (e.Error == null) {

                // Reads the whole response into memory on the firmware object carried in the read
                // state.
                state.Firmware.FirmwareData = this.ReadStream(e.Result);

                //Reset Retry Management fields.
                firmwareInfo = null;

                // Resetting the retry fields gives the next DownloadFirmware call a fresh set of
                // retries.
                RetryCount = 0;

                userState = null;

                var response = new ResponseData(false, null, state.State);

                DownloadFirmwareCompleted(this, new EventArgs<RemoteFirmware, ResponseData>(state.Firmware, response));
            }
            else {

                //This is a Retry Mechanism. Since the firmware info has already been stored in the FirmwareRetriever this
                //is done at the DataAccess layer. The rationale behind this is that the number of
                //retries should be configurable. The value for this should always reside in the
                //data access layer.

                //Retry Implimentation #1
                if (RetryCount == 0 && firmwareInfo != null) {

                    // Retry sequence traced: the first attempt fails with RetryCount 0, so
                    // DownloadUri is tried again and RetryCount becomes 1. If that fails,
                    // DownloadUri2 is tried when set, otherwise DownloadUri again, and RetryCount
                    // becomes 2. A third failure is logged and handed to ExceptionHelper, which
                    // makes three attempts at most.
                    RetryCount += 1;

                    ClientSideLogger.Log(TargetOperation.DownloadCatalog, UserEventType.ManualAnnotation,
                        TargetType.FirmwareRetriever, SubType.Failed,
                        new NameValuePair {
                            Name = "Exception Message",
                            Value = e.Error.Message
                            // PII - NO PAYLOAD WITH URI
                        },
                        new NameValuePair {
                            Name = "Status",
                            Value = "Retrying Firmware Download with URI1.."
                        }
                    );

                    // DownloadFirmware stores the same firmwareInfo and userState again, so both
                    // values carry through every retry.
                    DownloadFirmware(firmwareInfo, userState);
                }
                    //Retry Implementation #2
                else if (RetryCount == 1 && firmwareInfo != null) {

                    RetryCount += 1;

                    // Without a second URI, the second retry falls back to DownloadUri.
                    if (firmwareInfo.DownloadUri2 != null) {

                        ClientSideLogger.Log(TargetOperation.DownloadCatalog, UserEventType.ManualAnnotation,
                        TargetType.FirmwareRetriever, SubType.Failed,
                        new NameValuePair {
                            Name = "Exception Message",
                            Value = e.Error.Message
                            // PII - NO PAYLOAD WITH URI
                        },  
                        new NameValuePair {
                            Name = "Status",
                            Value = "Retrying Firmware Download with URI2 now.."
                        }
                        );

                        DownloadFirmware(firmwareInfo, userState, true);
                    }
                    else {

                        ClientSideLogger.Log(TargetOperation.DownloadCatalog, UserEventType.ManualAnnotation,
                        TargetType.FirmwareRetriever, SubType.Failed,
                        new NameValuePair {
                            Name = "Exception Message",
                            Value = e.Error.Message
                            // PII - NO PAYLOAD WITH URI
                        },
                        new NameValuePair {
                            Name = "Status",
                            Value = "Retrying Firmware Download with URI1.."
                        }
                        );

                        DownloadFirmware(firmwareInfo, userState);
                    }
                }
                    //Retry Completion and Exception propagation.
                else {

                    ClientSideLogger.Log(TargetOperation.DownloadCatalog, UserEventType.ManualAnnotation,
                       TargetType.FirmwareRetriever, SubType.Failed,
                       new NameValuePair {
                            Name = "Exception Message",
                            Value = e.Error.Message
                           // PII - NO PAYLOAD WITH URI
                        },
                       new NameValuePair {
                            Name = "Status",
                            Value = "Failed Firmware Download Retry"
                        }
                 );

                // This branch does not reset RetryCount or the stored fields, so RetryCount stays
                // at 2. A later download on this instance then comes straight here after its first
                // failure.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.FirmwareDownloadFailed);
                }
            }
        }

        /// <summary>
        /// Copies the stream into a byte array in 32 KB chunks until Read returns 0. An empty
        /// stream gives an empty array, and the input stream is not closed here.
        /// </summary>
        protected byte[] ReadStream(Stream stream) {
            const int readSize = 32768;

            byte[] buffer = new byte[readSize];

            int read;

            byte[] returnBytes;

            using (MemoryStream ms = new MemoryStream()) {
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0) ms.Write(buffer, 0, read);
                returnBytes = ms.ToArray();
            }

            return returnBytes;
        }

        #endregion DownloadFirmware
    }
}
