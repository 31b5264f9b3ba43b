using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Data.Access
{
	/// <summary>
	/// Uploads and deletes favorite channel images. Neither method takes userState, so the callback
	/// must find its context another way.
	/// </summary>
	public interface IWebFavoriteChannelImageManager
	{
		/// <summary>
		/// Uploads the image file to the S3 Bucket on the server.
		/// </summary>
		/// <param name="favoriteChannelList">The favorite channel with its image file as a stream</param>
		/// <param name="callback">Callback method to get the Json,Error and the Uri.</param>
		void UploadImage(ObservableCollection<SoftRemoteButton> favoriteChannelList, Action<ResponseData> callback);

		/// <summary>
		/// Deletes the image file from the S3 bucket.
		/// </summary>
		/// <param name="deleteFileList">List of ad objects with file name to delete from S3.</param>
		/// <param name="callback">Callback method to get the Json,Error and the Uri.</param>
		void DeleteImage(List<SoftRemoteButton> deleteFileList, Action<ResponseData> callback);
    }
}
