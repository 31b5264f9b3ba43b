/*
 * Drives the panel shown when no favorite channels are selected. On each state-list change it
 * reads the account's activities and the product's capabilities from GlobalState, picks margin
 * strings for two layout elements, sets the help and activity flags, fills localized texts and
 * logs a loading event. Each bindable value is a property that raises a change notification, so
 * the view follows the assignments made in StateListChanged. EnableDisableLink runs after the
 * margin logic and sets NoActivityAvailable and IsActivityInSetUp last.
 * HandleNoFavoriteChannlesSetup is the one outward action: it publishes a navigation request.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using System.Windows.Controls;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using System;
using Newtonsoft.Json;




namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels
{
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;

    /// <summary>
    /// Derives from ViewModel and overrides its StateListChanged hook, which is where all of the
    /// state below is recomputed.
    /// </summary>
    public class HarmonyTouchNoSelectedFavoriteChannelUserControlModel : ViewModel
    {
        /// <summary>
        /// These three fields are public, so writing to them directly skips the change notification
        /// that their properties raise.
        /// </summary>
        public string m_LeftMargin;
        public string m_LeftMargin2;
        public string m_FavoriteChannelNotSetup;
        private ObservableCollection<Activity> m_ActivityList;
        private bool m_IsHelpEnabled;
        private bool m_IsActivityInSetUp;
        private bool m_NoActivityAvailable;
        /// <summary>
        /// Starts as true, so the view treats the content platform as available until the first
        /// StateListChanged has run.
        /// </summary>
        private bool m_ContentPlatformAvailable = true;
        private string m_AssignFavoriteChannelsText;

        /// <summary>
        /// Left Margin
        /// </summary>
        public string LeftMargin
        {
            get
            {
                return m_LeftMargin;
            }
            set
            {
                m_LeftMargin = value;
                // Margins are kept as comma-separated text, such as -105,30,0,0, for the view to
                // bind to.
                this.RaisePropertyChanged("LeftMargin");
            }
        }

        /// <summary>
        /// Left Margin
        /// </summary>
        public string LeftMargin2
        {
            get
            {
                return m_LeftMargin2;
            }
            set
            {
                m_LeftMargin2 = value;
                this.RaisePropertyChanged("LeftMargin2");
            }
        }

        /// <summary>
        /// FavoriteChannelNotSetup
        /// </summary>
        public string FavoriteChannelNotSetup
        {
            get
            {
                return m_FavoriteChannelNotSetup;
            }
            set
            {
                m_FavoriteChannelNotSetup = value;
                this.RaisePropertyChanged("FavoriteChannelNotSetup");
            }
        }
        /// <summary>
        /// ActivityList
        /// </summary>
        public ObservableCollection<Activity> ActivityList
        {
            get
            {
                return m_ActivityList;
            }
            set
            {
                m_ActivityList = value;
                RaisePropertyChanged("ActivityList");
            }
        }

        /// <summary>
        /// IsHelpEnabled
        /// </summary>
        public bool IsHelpEnabled
        {
            get
            {
                return m_IsHelpEnabled;
            }
            set
            {
                m_IsHelpEnabled = value;
                RaisePropertyChanged("IsHelpEnabled");
            }
        }

        /// <summary>
        /// HandleNoFavoriteChannlesSetup
        /// </summary>
        public void HandleNoFavoriteChannlesSetup()
        {
            // The message carries only the key searchFavoriteChannel; whichever subscribers are
            // listening on the messenger carry out the navigation.
            Messenger.Publish(new WFMNavigationRequest("searchFavoriteChannel"));
        }

        /// <summary>
        /// StateListChanged
        /// </summary>
        protected override void StateListChanged()
        {
            // Both queries are deferred, so each Count() below enumerates Activities again. The
            // first selects Activity-type entries in Setup state, and the second selects WatchTV
            // entries in Setup state.
            var activitySetUP = from a in GlobalState.Account.Activities where (a.Type == ActivityType.Activity && a.State == ActivityState.Setup) select a;
            var activityInSetUP = from a in GlobalState.Account.Activities where (a.Type == ActivityType.WatchTV && a.State == ActivityState.Setup) select a;
            List<NameValuePair> nameValues = new List<NameValuePair>();
            // Collects name-value details for the log call at the end; this first pair names the
            // method that produced the entry.
            nameValues.Add(new NameValuePair { Name = "Comment", Value = "HarmonyTouchNoSelectedFavoriteChannelUserControlModel:StateListChanged" });

            if (GlobalState.Product != null)
            {
                // Set only when a product is loaded; otherwise the text keeps its earlier value.
                FavoriteChannelNotSetup = String.Format(Resources.Tasks_Dashboard_Main_HarmonyTouchNoSelectedFavoriteChannelUserControl.FavoriteChannelNotSetup);
            }
            
            // Three layouts are possible: products with content-source authorization, products
            // with the Apps capability, and a fallback for everything else, including no product.
            if (GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.ContentSourceAuthorization))
            {
                if (GlobalState.Product.HasCapability(SupportedCapability.ActivityAndCategory))
                {
                    // ActivityList is rebuilt only when some Activity-type entry is in the InSetUp
                    // state, which is separate from Setup. Otherwise the earlier list stays, and
                    // it is null before the first rebuild.
                    if (GlobalState.Account.Activities.Any(a => a.Type == ActivityType.Activity && a.State == ActivityState.InSetUp))
                    {

                        ActivityList = new ObservableCollection<Activity>();

                        foreach (var act in GlobalState.Account.Activities)
                        {
                            if (act.Type == ActivityType.Activity && act.State == ActivityState.InSetUp)
                            {
                                ActivityList.Add(act);
                            }

                        }
                    }

                    // These are defaults that the checks below adjust. With one Activity in Setup,
                    // LeftMargin stays -105,30,0,0 and LeftMargin2 becomes 50,20,0,0. With none,
                    // LeftMargin becomes -10,20,0,0 and LeftMargin2 stays -105,30,0,0.
                    IsHelpEnabled = false;
                    LeftMargin = "-105,30,0,0";
                    LeftMargin2 = "-105,30,0,0";

                    if (activitySetUP.Count() > 0)
                    {
                        // This value does not last: EnableDisableLink sets NoActivityAvailable
                        // again before the method returns.
                        NoActivityAvailable = false;
                        LeftMargin2 = "50,20,0,0";
                    }

                    if (activitySetUP.Count() <= 0)
                    {
                        LeftMargin = "-10,20,0,0";

                        if (ActivityList != null)
                        {
                            if (activityInSetUP.Count() > 0 && ActivityList.Count >= 0)
                            {

                                LeftMargin = "-10,20,0,0";
                            }
                            else
                            {
                                LeftMargin = "-10,20,0,0";
                            }

                        }
                        else if (activityInSetUP.Count() > 0)
                        {
                            LeftMargin = "-10,20,0,0";

                        }
                    }
                }
                else
                {
                    // Without the ActivityAndCategory capability, help is shown and both margins
                    // are fixed whatever the activity states are.
                    IsHelpEnabled = true;
                    LeftMargin = "0,0,0,0";
                    LeftMargin2 = "50,0,0,0";

                }
            }
            else if (GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.Apps))
            {
                // In the Apps layout, LeftMargin2 moves to -10,-20,0,0 when an Activity-type entry
                // is in Setup, and LeftMargin keeps its earlier value. Otherwise both margins
                // become -10,80,0,0.
                if (activitySetUP.Count() > 0)
                {
                    if (GlobalState.Account.Activities.Any(a => a.Type == ActivityType.Activity && a.State == ActivityState.Setup))
                    {
                        NoActivityAvailable = false;
                        LeftMargin2 = "-10,-20,0,0";
                    }
                    else
                    {
                        LeftMargin = "-10,80,0,0";
                        LeftMargin2 = "-10,80,0,0";
                    }
                }
                else
                {
                    LeftMargin = "-10,80,0,0";
                    LeftMargin2 = "-10,80,0,0";
                }
            }
            else
            {
                // The fallback changes only LeftMargin, so LeftMargin2 keeps whatever an earlier
                // call set.
                LeftMargin = "0,70,0,0";
            }
            // Availability depends only on whether a country dictionary is stored under this state
            // key. Any dictionary, even an empty one, counts as available.
            ContentPlatformAvailable = (GlobalState.GetValue<Dictionary<string, ContentCountry>>("/martiniWeb/ContentFavoriteSupportedAllCountries") != null);
            nameValues.Add(new NameValuePair { Name = "IsContentPlatformAvailable", Value = ContentPlatformAvailable.ToString() });

            // Must come after the layout branches, because it fixes the final values of
            // NoActivityAvailable and IsActivityInSetUp.
            EnableDisableLink();
            AssignFavoriteChannelsText = String.Format(Resources.Tasks_Dashboard_Main_HarmonyTouchNoSelectedFavoriteChannelUserControl.AssignFavoriteChannels);
           

            // One loading event is logged per state change, carrying the comment pair and the
            // content-platform flag.
            ClientSideLogger.Log(TargetOperation.HandleNoFavoriteChannels, UserEventType.Loading, TargetType.View, SubType.Activity, nameValues.ToArray());
        }

        /// <summary>
        /// Looks only at Activity-type entries and always sets the two flags to opposite values. If
        /// any entry is in Setup, IsActivityInSetUp is true and NoActivityAvailable is false. With
        /// no entries at all, or none in Setup, the values are reversed.
        /// </summary>
        private void EnableDisableLink()
        {
            var activities = from a in GlobalState.Account.Activities where (a.Type == ActivityType.Activity) select a;
            if (activities.Count() > 0)
            {
                if (activities.Any(a => a.State == ActivityState.Setup))
                {
                    NoActivityAvailable = false;
                    IsActivityInSetUp = true;
                }
                else
                {
                    NoActivityAvailable = true;
                    IsActivityInSetUp = false;
                }
            }
            else
            {
                NoActivityAvailable = true;
                IsActivityInSetUp = false;
            }

        }


        /// <summary>
        /// True when at least one Activity-type entry is in Setup state, as decided by
        /// EnableDisableLink.
        /// </summary>
        public bool IsActivityInSetUp
        {
            get
            {
                return m_IsActivityInSetUp;
            }
            set
            {
                m_IsActivityInSetUp = value;
                RaisePropertyChanged("IsActivityInSetUp");
            }
        }

        /// <summary>
        /// Always the opposite of IsActivityInSetUp once StateListChanged has finished.
        /// </summary>
        public bool NoActivityAvailable
        {
            get
            {
                return m_NoActivityAvailable;
            }
            set
            {
                m_NoActivityAvailable = value;
                RaisePropertyChanged("NoActivityAvailable");
            }
        }

        public bool ContentPlatformAvailable
        {
            get
            {
                return m_ContentPlatformAvailable;
            }
            set
            {
                // Unlike the other setters, this one raises a notification only when the value
                // actually changes, so repeating the same value sends nothing to the view.
                if (value != ContentPlatformAvailable)
                {
                    m_ContentPlatformAvailable = value;
                    RaisePropertyChanged("ContentPlatformAvailable");
                }
            }
        }

        /// <summary>
        /// Filled from the localized resource on every StateListChanged.
        /// </summary>
        public string AssignFavoriteChannelsText
        {
            get
            {
                return m_AssignFavoriteChannelsText;
            }
            set
            {
                m_AssignFavoriteChannelsText = value;
                RaisePropertyChanged("AssignFavoriteChannelsText");
            }
        }


    }


}
