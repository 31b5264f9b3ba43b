/*
 * Copies an activity into a new HarmonyPlatform.ActivityManager.Activity. Scalar fields are copied
 * directly. Id, AccountId, State and Type go through ConversionHelper.Convert with explicit source
 * and target types. Roles are rebuilt one at a time: each incoming role is matched by runtime type
 * against a fixed list of role classes and converted to the platform class of the same name. Roles
 * that match no entry are left out of the result. The method keeps no state between calls, and the
 * returned object shares no collection with the input.
 */
using System;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager;

namespace Calbelia.Harmony.Web.Data.Web.ActivityManager
{
    public static class ActivityConverter
    {
        /// <summary>
        /// The caller must pass a non-null activity whose Roles collection is non-null. Otherwise
        /// the property reads or the foreach throw a NullReferenceException before anything is
        /// returned.
        /// </summary>
        public static Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.Activity Convert(Activity activity)
        {
            // The unqualified parameter type resolves to the Activity in this file's own namespace
            // before the imported one. That is why only the target types are fully qualified here.
            var webActivity = new Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.Activity()
                                                      {
                                                          AccountId = ConversionHelper.Convert<AccountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.AccountId>(activity.AccountId),
                                                          ActivityDisplayName = activity.ActivityDisplayName,
                                                          DateCreated = activity.DateCreated,
                                                          DateModified = activity.DateModified,
                                                          Icon = activity.Icon,
                                                          Id = ConversionHelper.Convert<ActivityId, Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.ActivityId>(activity.Id),
                                                          IsDefault = activity.IsDefault,
                                                          Name = activity.Name,
                                                          State = ConversionHelper.Convert<ActivityState, Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.ActivityState>(activity.State),
                                                          SuggestedDisplay = activity.SuggestedDisplay,
                                                          Type = ConversionHelper.Convert<ActivityType, Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.ActivityType>(activity.Type),
                                                          ActivityOrder = activity.ActivityOrder
                                                      };
            // Roles is given a fresh empty collection after the initializer. Any collection the
            // new object's constructor might have created is replaced, so only converted roles end
            // up in it.
            webActivity.Roles = new ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.AbstractActivityRole>();
            // A null entry in activity.Roles fails every `is` test and falls to the final else. It
            // is therefore skipped rather than throwing.
            foreach (AbstractActivityRole activityRole in activity.Roles)
            {
                // Reset on each iteration, so a role that matches no branch cannot reuse the
                // previous iteration's converted role.
                Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.AbstractActivityRole newActRole = null;
                // The checks run in this order and the first match wins. If a listed role class
                // derived from one checked earlier, it would be converted as the earlier type.
                if (activityRole is DisplayActivityRole)
                {
                    newActRole = ConversionHelper.Convert<DisplayActivityRole, Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.DisplayActivityRole>(activityRole as DisplayActivityRole);
                }
                else if (activityRole is ChannelChangingActivityRole)
                {
                    newActRole = ConversionHelper.Convert<ChannelChangingActivityRole, Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.ChannelChangingActivityRole>(activityRole as ChannelChangingActivityRole);    
                }
                else if (activityRole is PlayGameActivityRole)
                {
                    newActRole = ConversionHelper.Convert<PlayGameActivityRole, Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.PlayGameActivityRole>(activityRole as PlayGameActivityRole);    
                }
                else if (activityRole is PlayMediaActivityRole)
                {
                    newActRole = ConversionHelper.Convert<PlayMediaActivityRole, Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.PlayMediaActivityRole>(activityRole as PlayMediaActivityRole);    
                }
                else if (activityRole is PlayMovieActivityRole)
                {
                    newActRole = ConversionHelper.Convert<PlayMovieActivityRole, Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.PlayMovieActivityRole>(activityRole as PlayMovieActivityRole);    
                }
                else if (activityRole is PassThroughActivityRole)
                {
                    newActRole = ConversionHelper.Convert<PassThroughActivityRole, Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.PassThroughActivityRole>(activityRole as PassThroughActivityRole);    
                }
                else if (activityRole is RunCalbeliaGoogleTVActivityRole)
                {
                    newActRole = ConversionHelper.Convert<RunCalbeliaGoogleTVActivityRole, Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.RunCalbeliaGoogleTVActivityRole>(activityRole as RunCalbeliaGoogleTVActivityRole);    
                }
                else if (activityRole is VolumeActivityRole)
                {
                    newActRole = ConversionHelper.Convert<VolumeActivityRole, Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.VolumeActivityRole>(activityRole as VolumeActivityRole);
                }
                else if (activityRole is SmartTVActivityRole)
                {
                    newActRole = ConversionHelper.Convert<SmartTVActivityRole, Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.SmartTVActivityRole>(activityRole as SmartTVActivityRole);
                }
                else
                {
                    newActRole = null;
                }
                // Keeps nulls out of Roles, both from unlisted role types and from any conversion
                // that yields null.
                if (newActRole != null)
                {
                    webActivity.Roles.Add(newActRole);
                }
            }
            return webActivity;
        }
    }
   
    
}
