/*
 * Wraps four Amazon S3 SOAP operations in the same start-method and completed-event shape, each
 * offered only with a trailing userState.
 */
namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.Service
{
    using Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager;
    using System;

    /// <summary>
    /// Removes the dependency on the generated code
    /// </summary>
    public interface IAmazonS3ImageManagerClient
    {
        event EventHandler<PutObjectInlineCompletedEventArgs> PutObjectInlineCompleted;
        event EventHandler<DeleteBucketCompletedEventArgs> DeleteBucketCompleted;
        event EventHandler<DeleteObjectCompletedEventArgs> DeleteObjectCompleted;
        event EventHandler<ListBucketCompletedEventArgs> ListBucketCompleted;

        /// <summary>
        /// Every call takes its own AWSAccessKeyId, Timestamp, Signature and Credential, and
        /// nothing here computes them, so the caller prepares them for each request; Data travels
        /// inside the request, with ContentLength giving its size.
        /// </summary>
        void PutObjectInlineAsync(string Bucket, string Key, MetadataEntry[] Metadata, byte[] Data, long ContentLength, Grant[] AccessControlList, StorageClass StorageClass, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, object userState);
        void DeleteBucketAsync(string Bucket, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, object userState);
        void DeleteObjectAsync(string Bucket, string Key, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, object userState);
        /// <summary>
        /// Marker resumes the listing after a given key, MaxKeys caps the entries returned and
        /// Delimiter groups keys that share a prefix.
        /// </summary>
        void ListBucketAsync(string Bucket, string Prefix, string Marker, int MaxKeys, string Delimiter, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, object userState);
    }
}
