/*
 * Uploads and deletes remote-button images through an injected image-store client and reports each
 * batch through one callback carrying an S3ResponseDetails. An upload sends two puts for each
 * button that has image data and a key, and a delete sends one request per button. Each request is
 * tagged with a HarmonyWebUserState that holds the button and the caller's callback. The
 * completion handlers share per-instance counters and the details object: each completion is
 * counted and its button is filed as succeeded or failed, and when the count reaches the expected
 * total the batch is closed out. ImageStoreInfo must be set before a non-empty batch, because its
 * bucket, access key, time stamp and signatures go into every request.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using Ninject.Core;


namespace Calbelia.Harmony.Web.Data.Access
{
    public class WebFavoriteChannelImageManager : IWebFavoriteChannelImageManager
    {
        #region Private Variables
        /// <summary>
        /// Read directly by both operations; it stays null until the ImageStoreInfo setter runs, so
        /// a non-empty batch started before then fails at its first use.
        /// </summary>
        private Calbelia.Harmony.Web.Data.Web.ImageStoreInfo m_ImageStoreInfo;
        #endregion

        #region Injected Members
        [Inject]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.Service.IAmazonS3ImageManagerClient AmazonS3ImageManagerClient { get; set; }

        [Inject]
        public Calbelia.Harmony.Web.Data.Access.Interfaces.IWebUserButtonMappingManager WebUserButtonMappingManager { get; set; }

        public Calbelia.Harmony.Web.Data.Web.ImageStoreInfo ImageStoreInfo
        {
            get
            {
                return m_ImageStoreInfo;
            }
            set
            {
                m_ImageStoreInfo = value;
            }
        }

        #endregion

        /// <summary>
        /// uploadCount is the number of put completions expected for the current batch, and
        /// uploadSucceeded counts every completion, failed ones included; the batch closes when the
        /// two are equal.
        /// </summary>
        protected int uploadCount;
        protected int uploadSucceeded;
        /// <summary>
        /// The same pair for deletes, with one expected completion per button in the list.
        /// </summary>
        protected int deleteCount;
        protected int deleteSucceeded;

        /// <summary>
        /// Upload image
        /// </summary>
        /// <param name="favoriteChannelList">Button List</param>
        /// <param name="callback">Callback function</param>
        public void UploadImage(ObservableCollection<Calbelia.Harmony.Web.Data.Web.SoftRemoteButton> favoriteChannelList, Action<ResponseData> callback)
        {
            uploadCount = 0;
            uploadSucceeded = 0;
            // Counts two requests for each button with image data and a key, since each such
            // button sends an original and a scaled copy and so completes twice.
            uploadCount = favoriteChannelList != null ? favoriteChannelList.Where(item => item.ImageData != null && item.ButtonImageKey != null).Count() * 2 : 0;

            // Removing before adding keeps this handler subscribed only once. A second
            // subscription would count each completion twice: with uploadCount 6, the batch would
            // close after three puts. The handler is attached even when nothing is uploaded.
            AmazonS3ImageManagerClient.PutObjectInlineCompleted -= new EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectInlineCompletedEventArgs>(AmazonS3ImageManagerClient_PutObjectInlineCompleted);
            AmazonS3ImageManagerClient.PutObjectInlineCompleted += new EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectInlineCompletedEventArgs>(AmazonS3ImageManagerClient_PutObjectInlineCompleted);

            if (uploadCount > 0)
            {
                // Each batch starts with fresh details, so the lists hold only this batch's buttons.
                details = new S3ResponseDetails();
                details.IsDeleteAction = false;
                // The access-control list and storage class are converted once per batch and
                // shared by every put in it.
                List<Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant> accessControlList = ConversionHelper.Convert<List<Calbelia.Harmony.Web.Data.Web.Grant>, List<Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant>>(m_ImageStoreInfo.AccessControlList);
                Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.StorageClass storageClassType = ConversionHelper.Convert<Calbelia.Harmony.Web.Data.Web.StorageClass, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.StorageClass>(m_ImageStoreInfo.StorageClass);
                
                foreach (var favoriteChannel in favoriteChannelList)
                {
                    // Upload Button Original Image
                    if (favoriteChannel.ImageData != null && favoriteChannel.ButtonImageKey != null)
                    {
                        // Each button enters ActualList once, while each of its two puts later
                        // adds it to SucceededList or FailedList.
                        details.ActualList.Add(favoriteChannel);

                        String tagerKey=favoriteChannel.ButtonImageKey;
                        // The text between the last "_" and the first "." becomes "Original". For
                        // "btn_100x100.png" the "_" is at 3 and the "." at 11, so length is 8 and
                        // Substring(4, 7) gives "100x100", which yields "btn_Original.png". A key
                        // with no "." after its last "_" makes Substring throw
                        // ArgumentOutOfRangeException.
                        int length = tagerKey.IndexOf(".", StringComparison.OrdinalIgnoreCase) - tagerKey.LastIndexOf("_", StringComparison.OrdinalIgnoreCase);
                        string imageSize = tagerKey.Substring(tagerKey.LastIndexOf("_", StringComparison.OrdinalIgnoreCase) + 1, length - 1);
                        string newString = tagerKey.Replace(imageSize, "Original");

                        // The original image goes under the rewritten key and the scaled copy
                        // below goes under the key as given; each put gets its own state object
                        // holding the same button and callback.
                        AmazonS3ImageManagerClient.PutObjectInlineAsync(this.m_ImageStoreInfo.Bucket, newString, null,
                                                                        favoriteChannel.ImageData,
                                                                        favoriteChannel.ImageData.Length,
                                                                        accessControlList.ToArray(),
                                                                        storageClassType,
                                                                        this.m_ImageStoreInfo.AccessKey,
                                                                        this.m_ImageStoreInfo.TimeStamp,
                                                                        this.m_ImageStoreInfo.Signatures[OperationType.PUT],
                                                                        null, new HarmonyWebUserState(favoriteChannel, callback)
                            );

                        // Upload Button Scaled Image
                        AmazonS3ImageManagerClient.PutObjectInlineAsync(this.m_ImageStoreInfo.Bucket, tagerKey, null,
                                                                         favoriteChannel.ScaledImageData,
                                                                         favoriteChannel.ScaledImageData.Length,
                                                                         accessControlList.ToArray(),
                                                                         storageClassType,
                                                                         this.m_ImageStoreInfo.AccessKey,
                                                                         this.m_ImageStoreInfo.TimeStamp,
                                                                         this.m_ImageStoreInfo.Signatures[OperationType.PUT],
                                                                         null, new HarmonyWebUserState(favoriteChannel, callback)
                            );
                    }
                }


            }
            else
            {
                // With a null or empty list, or no button to upload, the callback runs at once
                // with no details. A null
                // callback throws here.
                callback.Invoke(new ResponseData(false, null, null));
            }
        }

        /// <summary>
        /// Shared by upload and delete completions; each non-empty batch replaces it, and the
        /// handlers write to whatever object the field holds when they run.
        /// </summary>
        protected S3ResponseDetails details = new S3ResponseDetails();

        protected void AmazonS3ImageManagerClient_PutObjectInlineCompleted(object sender, Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectInlineCompletedEventArgs e)
        {            
            // Incremented for every completion, failed ones included, so the batch closes only
            // after all puts have returned.
            uploadSucceeded++;
            // If Error is null, call callback with response details
            if (e.Error == null)
            {
                // When both puts succeed, a button is listed twice: three buttons give uploadCount
                // 6 and, on full success, six SucceededList entries against three in ActualList.
                details.SucceededList.Add((e.UserState as HarmonyWebUserState).UserState as Web.SoftRemoteButton);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.ImageDataAccess_PUT_IMAGE, UserEventType.ServerAPIRequest, TargetType.ImageDataAccess, SubType.ApiAsyncCallException, new NameValuePair { Name = "Service Exception", Value = e.Error.Message }, new NameValuePair { Name = "Failed SoftRemoteButton TextOnRemote", Value = ((e.UserState as HarmonyWebUserState).UserState as Web.SoftRemoteButton).TextOnRemote });             
                details.FailedList.Add((e.UserState as HarmonyWebUserState).UserState as Web.SoftRemoteButton);
            }
            
            // Only the completion that brings the counter to the expected total reports, and the
            // details replace the caller-facing UserState on that completion's wrapper.
            if (uploadSucceeded == uploadCount)
            {
                var webUserState = e.UserState as HarmonyWebUserState;
                webUserState.UserState = details;
                var callback = webUserState.Callback as Action<ResponseData>;
                if (details.FailedList.Count > 0)
                {
                    // Any failed put makes the handler throw instead of calling back, so the
                    // callback only hears of fully successful uploads; deletes report their
                    // failures through the callback instead.
                    throw new ServerCommunicationException { ErrorCode = CustomErrorCodes.ActivityImageUploadProcessIncomplete };
                }
                // Error and Cancelled come from this final completion alone, and the whole batch's
                // results travel as the UserState of the wrapper passed on.
                callback.Invoke(new ResponseData(e.Cancelled, e.Error, e.UserState));
            }
             
        }

        /// <summary>
        /// Delete image
        /// </summary>
        /// <param name="deleteFileList">Delete objects list</param>
        /// <param name="callback">Callback Action</param>
        public void DeleteImage(List<Calbelia.Harmony.Web.Data.Web.SoftRemoteButton> deleteFileList, Action<ResponseData> callback)
        {
            
            deleteCount = 0;
            deleteSucceeded = 0;
            
            // With a null or empty list the callback runs at once with no details and nothing is
            // subscribed; a null callback throws there.
            if (deleteFileList != null && deleteFileList.Count > 0)
            {
                // Each batch starts with fresh details, so results from earlier calls are not
                // kept in its lists.
                details = new S3ResponseDetails();
                details.IsDeleteAction = true;
                // Remove-then-add keeps one subscription, so each delete completion is counted
                // once.
                AmazonS3ImageManagerClient.DeleteObjectCompleted -= new EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.DeleteObjectCompletedEventArgs>(AmazonS3ImageManagerClient_DeleteObjectCompleted);
                AmazonS3ImageManagerClient.DeleteObjectCompleted += new EventHandler<Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.DeleteObjectCompletedEventArgs>(AmazonS3ImageManagerClient_DeleteObjectCompleted);

                deleteCount = deleteFileList.Count;
                
                foreach (var deleteObject in deleteFileList)
                {
                    details.ActualList.Add(deleteObject);
                    // Service call to delete the image
                    AmazonS3ImageManagerClient.DeleteObjectAsync(
                                        m_ImageStoreInfo.Bucket
                                        , deleteObject.ButtonImageKey
                                        , m_ImageStoreInfo.AccessKey
                                        , m_ImageStoreInfo.TimeStamp
                                        , m_ImageStoreInfo.Signatures[OperationType.DELETE]
                                        , null, new HarmonyWebUserState(deleteObject, callback)
                                        );
                }


            }
            else
            {
                callback.Invoke(new ResponseData(false, null, null));
            }
        }

        protected void AmazonS3ImageManagerClient_DeleteObjectCompleted(object sender, Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.DeleteObjectCompletedEventArgs e)
        {
            deleteSucceeded++;
            if (e.Error == null)
            {
                details.SucceededList.Add((e.UserState as HarmonyWebUserState).UserState as Web.SoftRemoteButton);
            }
            else
            {
                // Unlike failed uploads, failed deletes are filed without being logged.
                details.FailedList.Add((e.UserState as HarmonyWebUserState).UserState as Web.SoftRemoteButton); 
            }
            
            // When the last delete completes, any failure reaches the callback as a server
            // communication error, with the failed buttons in the details' FailedList.
            if (deleteSucceeded == deleteCount)
            {
                var webUserState = e.UserState as HarmonyWebUserState;
                webUserState.UserState = details;
                var callback = webUserState.Callback as Action<ResponseData>;
                if (details.FailedList.Count > 0)
                {
                    callback.Invoke(new ResponseData(e.Cancelled, new ServerCommunicationException { ErrorCode = CustomErrorCodes.ServerCommunicationError }, e.UserState));
                    return;
                }
                // Here Error is always null: a failure on this last completion would have put its
                // button in FailedList and returned above.
                callback.Invoke(new ResponseData(e.Cancelled, e.Error, e.UserState));
            }
        }
    }
}
