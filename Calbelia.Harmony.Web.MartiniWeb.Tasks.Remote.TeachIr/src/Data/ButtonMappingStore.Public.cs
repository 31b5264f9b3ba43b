/*
 * View model that hands button-map creation to the injected user button mapping manager and adds
 * no logic of its own.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Ninject.Core;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using System.Windows.Threading;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.Data
 {
     public class ButtonMappingStore : ViewModel
     {
          /// <summary>
          /// Filled in by Ninject injection. CreateButtonMapsAsync needs it to be set first.
          /// </summary>
          [Inject]
          public IWebUserButtonMappingManager WebUserButtonMappingManager { get; set; }

          public void CreateButtonMapsAsync(ObservableCollection<AbstractId> deviceIds,
                                           ObservableCollection<AbstractId> activityIds,                                          
                                           long remoteSkinId, AccountId accountId,
                                           long surfaceId,
                                           Action<ObservableCollection<AbstractButtonMap>, ResponseData> callback)
          {
               // Passes the caller's callback straight through, with null as the last argument.
               // Results and errors reach the caller only through that callback.
               WebUserButtonMappingManager.CreateButtonMapsAsync(deviceIds, activityIds, remoteSkinId, accountId, surfaceId, callback, null);
          }
     }
}
