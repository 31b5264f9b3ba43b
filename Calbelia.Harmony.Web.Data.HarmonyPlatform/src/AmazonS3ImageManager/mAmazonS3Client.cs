namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager
{
    using System.Windows;
    using System.ServiceModel;
    using Ninject;
    using Calbelia.Harmony.Web.Library.Common;
    

    /// <summary>
    /// Client for the image storage service
    /// </summary>
    public class mAmazonS3Client : AmazonS3Client
    {
        #region Constructors
        /// <summary>
        /// constructing the image management services
        /// </summary>
        public mAmazonS3Client()
            : base("BasicHttpBinding_AmazonS3_1")
        {
        }
        #endregion
    }
}
