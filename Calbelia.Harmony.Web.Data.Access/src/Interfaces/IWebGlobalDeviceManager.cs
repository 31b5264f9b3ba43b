/// \file IWebGlobalDeviceManager.cs
/// IWebGlobalDeviceManager Asynchronous interface - Contract definition for WebGlobalDeviceManager.
///

using System.Collections.Generic;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.HarmonyPlatform;
using Calbelia.Harmony.Web.Data.Web;
using System;
using GlobalDevice = Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalDevice;

namespace Calbelia.Harmony.Web.Data.Access.Interfaces
{
   /// <summary>
   /// This is the interface for all the Global Device Manager methods.
   /// </summary>
   public interface IWebGlobalDeviceManager
   {
      /// <summary>
      /// Looks up input information for each given global device version; the result is keyed by
      /// the same version ids that were passed in.
      /// </summary>
      void GetInputInfoAsync(
         ObservableCollection<GlobalDeviceVersionId> versionIds,
         Action<Dictionary<GlobalDeviceVersionId, InputInformation>, ResponseData> callback, object userState );

      /// <summary>
      /// Gets the input type of one device for the given country, so the same device can give
      /// different input types in different countries.
      /// </summary>
      void GetDeviceInputTypeAsync(
         DeviceId deviceId, CountryType countryType,
         Action<InputType, ResponseData> callback, object userState );

      /// <summary>
      /// Gets the global devices for the given version ids, returned as a collection.
      /// </summary>
      void GetGlobalDevicesAsync(
         ObservableCollection<GlobalDeviceVersionId> deviceVersionIds,
         Action<ObservableCollection<GlobalDevice>, ResponseData> callback, object userState );
   }
}
