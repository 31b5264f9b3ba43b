/*
 * Declares callback-style asynchronous operations to read, save, delete and copy device features;
 * every call takes a callback that receives a ResponseData, plus a userState object.
 */
using System;
using Calbelia.Harmony.Web.Data.Web;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Calbelia.Harmony.Web.Data.Access.Interfaces
{
   public interface IWebUserFeatureManager
   {
      /// <summary>
      /// Input ids are plain longs, but the callback's result dictionary is keyed by DeviceId.
      /// </summary>
      void GetUserFeaturesAsync(ObservableCollection<long> deviceIdsInAccount,
         Action<Dictionary<DeviceId, ObservableCollection<DeviceFeature>>, ResponseData> callback, object userState);

      void SaveUserFeaturesAsync(ObservableCollection<DeviceFeature> userfeatures,
         Action<ResponseData> callback, object userState);

      void DeleteUserFeaturesAsync(ObservableCollection<DeviceFeature> userfeatures,
         Action<ResponseData> callback, object userState);


      /// <summary>
      /// The callback receives the resulting feature collection.
      /// </summary>
      void CopyFeaturesFromGlobalDeviceAsync(DeviceId deviceId, GlobalDeviceVersionId globalDeviceVersionId,
         Action<ObservableCollection<DeviceFeature>, ResponseData> callback, object userState);
   }
}
