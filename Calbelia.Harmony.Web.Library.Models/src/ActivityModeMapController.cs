/*
 * Decides whether the activity map can be shown for a remote skin. VerifyActivityMapNavigation
 * shows the busy indicator and asks the injected mapping manager for named activity types, passing
 * the caller's callback along as user state. OnGetNamedActivityTypesCompleted gets the callback
 * back from that state, hides the busy indicator and reports a bool. On success the bool comes
 * from CanShowActivityMapping, which reads the account's activities in GlobalState. The static
 * capability check is separate, and callers can consult it before starting the request.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Browser;
using System.Linq;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Ninject.Core;

namespace Calbelia.Harmony.Web.Library.Models
{
    public class ActivityModeMapController
    {
        #region Public properties

        /// <summary>
        /// Must be injected before VerifyActivityMapNavigation is called, because that method calls
        /// it with no null check.
        /// </summary>
        [Inject]
        public IWebUserButtonMappingManager WebUserButtonMappingManager { get; set; }
        #endregion

        #region Static Properties
        /// <summary>
        /// False when GlobalState holds no product; otherwise it is the product's answer for the
        /// GuideAmazonVideo capability.
        /// </summary>
        public static bool CanVerifyActivityMapNavigation
        {
            get
            {
                var canVerifyActivityMapNavigation = false;

                if (GlobalState.Product != null)
                {
                    canVerifyActivityMapNavigation = GlobalState.Product.HasCapability(SupportedCapability.GuideAmazonVideo, false);
                }

                return canVerifyActivityMapNavigation;
            }
        }
        #endregion

        /// <summary>
        /// Shows the busy indicator before the async call; it is hidden by the completion handler.
        /// </summary>
        public void VerifyActivityMapNavigation(long remoteSkinId, Action<bool> callback)
        {
            UIStateHelper.ShowBusy();
            // The callback is passed as the request's user state rather than captured, so the
            // completion handler must cast it back out of result.UserState.
            WebUserButtonMappingManager.GetNamedActivityTypesAsync(remoteSkinId, OnGetNamedActivityTypesCompleted, callback);
        }

        #region Private methods
        /// <summary>
        /// On error or cancellation the busy indicator is hidden, the callback receives false and an
        /// exception is thrown.
        /// </summary>
        private void OnGetNamedActivityTypesCompleted(ObservableCollection<ActivityType> namedActivityTypes, ResponseData result)
        {
            if (result.Error == null && !result.Cancelled)
            {
                // The cast gives null if the user state isn't an Action<bool>; the busy indicator
                // is still hidden, but no caller is notified.
                Action<bool> callback = result.UserState as Action<bool>;
                var canShowActivityMapping = CanShowActivityMapping(namedActivityTypes);
                UIStateHelper.HideBusy();

                if (callback != null)
                {
                    callback(canShowActivityMapping);
                }
            }
            else
            {
                Action<bool> callback = result.UserState as Action<bool>;
                UIStateHelper.HideBusy();

                if (callback != null)
                {
                    callback(false);
                }

                // The callback runs before the throw, so the caller has already received false
                // when the exception leaves this handler.
                LogErrorAndThrowException(result);
            }
        }


        /// <summary>
        /// True when any activity is marked Favorite, or when two or more activities share a Type.
        /// For example, with types A, A, B and no favourites, group A has a count of 2, so the
        /// result is true. With types A, B and no favourites, the result is false.
        /// </summary>
        private bool CanShowActivityMapping(ObservableCollection<ActivityType> namedActivityTypes)
        {
            var activities = GlobalState.Account.Activities;
            var canShowMapping = activities.Where(a => a.State == ActivityState.Favorite).Count() > 0;

            //Check if any two activities are the same type
            canShowMapping |= activities.GroupBy(a => a.Type).Where(a => a.Count() > 1).FirstOrDefault() != null;

            return canShowMapping;
        }

        private void LogErrorAndThrowException(ResponseData responseData)
        {
            // The same error message is logged under both "Error" and "data.Error", next to the
            // cancelled flag.
            ClientSideLogger.Log(Library.Common.TargetOperation.ActivityMap_Failed_To_Load_Activities, Library.Common.UserEventType.State, Library.Common.TargetType.ErrorDialogBox, Library.Common.SubType.Activity_Loading, new NameValuePair[]
                {
                    new NameValuePair
                        {
                            Name = "Error", Value = responseData.Error.Message
                        },
                        new NameValuePair
                        {
                            Name = "data.Error", Value = responseData.Error.Message
                        },
                        new NameValuePair
                        {
                            Name = "data.Cancelled", Value = responseData.Cancelled.ToString()
                        }
                });

            // The thrown exception carries only the message text, not the original exception or
            // its stack.
            throw new Exception(responseData.Error.Message);
        }

        #endregion
    }
}
