/*
 * Stands in for the image storage client. Each method raises its completion event at once, within
 * the call, with a null sender, no error and no cancellation. Nothing is uploaded, kept or
 * deleted, and the bucket, key, data and signing arguments are never read, so uploads and deletes
 * leave no trace that ListBucketAsync could show.
 */
using System;
using Calbelia.Harmony.Web.Data.HarmonyPlatform;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager;

namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    public class MockAmazonS3ImageManagerClient : IAmazonS3ImageManagerClient
    {
        #region IAmazonS3ImageManagerClient Members

        /// <summary>
        /// PutObjectInlineAsync raises this event inside the call, so a handler must be attached
        /// before calling it.
        /// </summary>
        public event EventHandler<PutObjectInlineCompletedEventArgs> PutObjectInlineCompleted;

        public void PutObjectInlineAsync(String Bucket, String Key, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.MetadataEntry[] Metadata, byte[] Data, Int64 ContentLength, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlList, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.StorageClass StorageClass, String AWSAccessKeyId, DateTime Timestamp, String Signature, String Credential, object userState)
        {
            // The sender is null, and the user state is passed back, so handlers can tell which
            // call finished; the empty results array carries no response object.
            this.PutObjectInlineCompleted(null, new PutObjectInlineCompletedEventArgs(new object[0], null, false, userState));
        }

        public event EventHandler<DeleteBucketCompletedEventArgs> DeleteBucketCompleted;

        public void DeleteBucketAsync(String Bucket, String AWSAccessKeyId, DateTime Timestamp, String Signature, String Credential, object userState)
        {
            this.DeleteBucketCompleted(null, new DeleteBucketCompletedEventArgs(new object[0], null, false, null));
        }

        public event EventHandler<DeleteObjectCompletedEventArgs> DeleteObjectCompleted;

        public void DeleteObjectAsync(String Bucket, String Key, String AWSAccessKeyId, DateTime Timestamp, String Signature, String Credential, object userState)
        {
            // Nothing is removed; the empty results array only signals completion, with the
            // caller's user state passed back.
            this.DeleteObjectCompleted(null, new DeleteObjectCompletedEventArgs(new object[0], null, false, userState));
        }

        public event EventHandler<ListBucketCompletedEventArgs> ListBucketCompleted;

        public void ListBucketAsync(String Bucket, String Prefix, String Marker, Int32 MaxKeys, String Delimiter, String AWSAccessKeyId, DateTime Timestamp, String Signature, String Credential, object userState)
        {
            // The listing is a newly built ListBucketResult holding whatever its constructor sets,
            // regardless of the prefix, marker or key limit asked for.
            this.ListBucketCompleted(null, new ListBucketCompletedEventArgs(new object[] { new ListBucketResult() }, null, false, userState));
        }

        #endregion
    }
}
