/*
 * Builds and caches the list of dashboard tabs for the active remote and toggles which of them are
 * available. GetRemoteBasedMenuItems creates the list once under a static lock, choosing tabs from
 * the product's capabilities and global account state. It stores the list and then calls
 * UpdateMenuItemAvailability to set each tab's IsAvailable flag; later calls return the same
 * cached collection until ResetDashboardMenuItems clears it. Availability updates find items
 * through GetDashboardMenuItem, so they do nothing while no list is cached. All state is static
 * and shared by every caller.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Models;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils
{
    public class DashboardMenuManager
    {
        /// <summary>
        /// Guards m_DashBoardMenuItems. The same thread re-enters this lock when building the list
        /// triggers availability updates, which C# locks allow.
        /// </summary>
        private static object m_Locker = new object();
        private static string ImagePathPrefix = "/Web.MartiniWeb.Tasks.Dashboard.Main;Component/Assets/Images/";
        private static string ImagePath;
        /// <summary>
        /// Cached tab list. Null means it has not been built yet or was reset, and lookups then
        /// return null.
        /// </summary>
        private static ObservableCollection<DashboardMenuItem> m_DashBoardMenuItems = null;

        public static void UpdateMenuItemAvailability()
        {

            // Stays true when no activity is in PreSetup, which includes an account with no
            // activities; that empty case is caught by the earlier branch below before this flag
            // is tested.
            bool allActivitiesInNonSetup = true;
            GlobalState.Account.Activities.ToList().
                ForEach(i => 
                    { 
                        if (i.State == ActivityState.PreSetup) 
                            allActivitiesInNonSetup = false; 
                    });

            // Branches are tested in order and only the first match applies. For a personal-hub
            // product with no devices, every content tab is disabled; with devices but no
            // activities, only Buttons is enabled; with all activities past setup, Buttons and
            // Favorites are enabled. In the last two of these branches Activity is not touched and
            // keeps whatever value it had.
            if (GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.IsPersonalHub) && GlobalState.Account.Devices.Count() <= 0)
            {
                DashboardMenuManager.SetDashboardTabAvailability(DashboardTabName.Activity, false, "30");
                DashboardMenuManager.SetDashboardTabAvailability(DashboardTabName.Buttons, false, "30");
                DashboardMenuManager.SetDashboardTabAvailability(DashboardTabName.Favorites, false, "30");
            }
            else if (GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.IsPersonalHub) && GlobalState.Account.Activities.Count() <= 0)
            {
                DashboardMenuManager.SetDashboardTabAvailability(DashboardTabName.Buttons, true, "30");
                DashboardMenuManager.SetDashboardTabAvailability(DashboardTabName.Favorites, false, "30");
            }
            else if (GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.IsPersonalHub) && allActivitiesInNonSetup)
            {
                DashboardMenuManager.SetDashboardTabAvailability(DashboardTabName.Buttons, true, "30");
                DashboardMenuManager.SetDashboardTabAvailability(DashboardTabName.Favorites, true, "30");
            }
            else if (GlobalState.Account.EntertainmentDevices.Count > 0)
            {
                DashboardMenuManager.SetDashboardTabAvailability(DashboardTabName.Activity, true, "30");
                DashboardMenuManager.SetDashboardTabAvailability(DashboardTabName.Buttons, true, "30");
                DashboardMenuManager.SetDashboardTabAvailability(DashboardTabName.Favorites, true, "30");
            }
            else
            {
                DashboardMenuManager.SetDashboardTabAvailability(DashboardTabName.Activity, false, "30");
                DashboardMenuManager.SetDashboardTabAvailability(DashboardTabName.Buttons, false, "30");
                DashboardMenuManager.SetDashboardTabAvailability(DashboardTabName.Favorites, false, "30");
            }

            // These remain the same for all
            if (GlobalState.HasMultipleHCDevicesForGrouping())
            {
                DashboardMenuManager.SetDashboardTabAvailability(DashboardTabName.Groups, true, "30");
            }
            else
            {
                DashboardMenuManager.SetDashboardTabAvailability(DashboardTabName.Groups, false, "30");
            }

            // Runs last, so any home automation device, supported or not, re-enables Activity even
            // if a branch above disabled it; there is no matching disable here.
            if(GlobalState.HomeAutomationDevices.Count > 0 || GlobalState.NonSupportedHomeAutomationDevices.Count > 0)
            {
                DashboardMenuManager.SetDashboardTabAvailability(DashboardTabName.Activity, true, "30");
            }
        }

        public static IEnumerable<DashboardMenuItem> GetRemoteBasedMenuItems()
        {
            lock (m_Locker)
            {
                // The list is built only on the first call after startup or after a reset, and the
                // lock keeps two threads from building it at once.
                if (m_DashBoardMenuItems == null)
                {
                    ObservableCollection<DashboardMenuItem> listItems = new ObservableCollection<DashboardMenuItem>();

                    var remoteName = string.Empty;

                    // The suffix appended to several header texts is the stored account remote
                    // name. It is used only when the active remote also reports a non-empty name;
                    // otherwise headers get an empty suffix.
                    if (GlobalState.ActiveRemote != null && GlobalState.ActiveRemote.RemoteProperties != null
                        && !string.IsNullOrEmpty(GlobalState.ActiveRemote.RemoteProperties.RemoteName) &&
                        !string.IsNullOrEmpty(GlobalState.GetValue<string>("/martiniWeb/account/remotename")))
                    {
                        remoteName = GlobalState.GetValue<string>("/martiniWeb/account/remotename");
                    }

                    // && binds tighter than ||, so this matches either a product with this
                    // identifier that is not keyboard-upgraded, or any active remote whose
                    // original identifier is this value. Such cases get a single Home tab backed
                    // by the settings control, and the method returns without calling
                    // UpdateMenuItemAvailability.
                    if (GlobalState.Product != null && GlobalState.Product.ProductIdentifier.Equals("97.101") &&
                        !GlobalState.KeyboardUpgradedProduct || GlobalState.ActiveRemote != null && GlobalState.ActiveRemote.OriginalProductIdentifier.Equals("97.101"))
                    {
                        listItems.Add(new DashboardMenuItem(DashboardTabName.Home, "SettingsControl", Tasks_Dashboard_Main_DashBoardView.TabTextHome, Tasks_Dashboard_Main_DashBoardView.TabTextHome, false, null));
                        m_DashBoardMenuItems = listItems;
                        return listItems;
                    }

                    // Home and Devices are always present on this path. The remaining tabs are
                    // added in this fixed order depending on capabilities and account flags, which
                    // sets their order in the collection.
                    listItems.Add(new DashboardMenuItem(DashboardTabName.Home, "HomeControl", Tasks_Dashboard_Main_DashBoardView.TabTextHome, Tasks_Dashboard_Main_DashBoardView.TabTextHome + remoteName, false, null));
                    listItems.Add(new DashboardMenuItem(DashboardTabName.Device, "DevicesControl", Tasks_Dashboard_Main_DashBoardView.TabTextDevices, Tasks_Dashboard_Main_DashBoardView.TabDevicesHeaderText + remoteName, false, null));
                    
                    if (GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.IsGroupingSupported))
                    {
                        listItems.Add(new DashboardMenuItem(DashboardTabName.Groups, "GroupsControl", Tasks_Dashboard_Main_DashBoardView.TabTextGroups, Tasks_Dashboard_Main_DashBoardView.TabTextGroups + remoteName, false, null));
                    }

                    if (GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.IsActivitySupported))
                    {
                        listItems.Add(new DashboardMenuItem(DashboardTabName.Activity, "ActivityControl", Tasks_Dashboard_Main_DashBoardView.TabTextActivities, Tasks_Dashboard_Main_DashBoardView.TabActivitiesHeaderText + remoteName, false, null));
                    }
                    if (GlobalState.Product != null && (GlobalState.Product.HasCapability(SupportedCapability.IsButtonMappingSupportedOnRemote) || GlobalState.Product.HasCapability(SupportedCapability.IsButtonMappingSupportedOnHub)))
                    {
                        // Button mapping support alone is not enough; keyboard-only accounts never
                        // get the Buttons tab.
                        if (!GlobalState.IsKeyBoardOnlyAccount)
                        {
                            listItems.Add(new DashboardMenuItem(DashboardTabName.Buttons, "ButtonsControl", Tasks_Dashboard_Main_DashBoardView.TabTextButtons, Tasks_Dashboard_Main_DashBoardView.TabButtonsHeaderText, false, null));
                        }
                    }
                    if (GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.IsFavoritesSupported))
                    {
                        listItems.Add(new DashboardMenuItem(DashboardTabName.Favorites, "FavoritesControl", Tasks_Dashboard_Main_DashBoardView.TabTextFavorites, Tasks_Dashboard_Main_DashBoardView.TabFavoritesHeaderText, false, null));
                    }

                    if (IsSettingsEnabled())
                    {
                        listItems.Add(new DashboardMenuItem(DashboardTabName.Settings, "SettingsControl", Tasks_Dashboard_Main_DashBoardView.TabTextSettings, Tasks_Dashboard_Main_DashBoardView.TabSettingsHeaderText, false, null));
                    }
                    // The Upgrade tab carries an image path built from the asset prefix plus extra
                    // layout arguments. Its row height is later forced to 180 by
                    // SetDashboardTabAvailability, which recognizes it by its tab text.
                    if (GlobalState.IsUpgradeTabAvailable)
                    {
                        ImagePath = ImagePathPrefix + "UpgradeNormal.png";
                        listItems.Add(new DashboardMenuItem(DashboardTabName.Upgrade, "GenericUpgradeControl", Tasks_Dashboard_Main_DashBoardView.TabTextUpgrade, Tasks_Dashboard_Main_DashBoardView.TabSettingsHeaderText, false, ImagePath, "0,0,0,0", true, "116","-40, -87, 0, 0","14","black"));
                    }

                    // The list must be cached before the availability pass, because that pass
                    // finds items through GetDashboardMenuItem, which returns null while the cache
                    // is empty.
                    m_DashBoardMenuItems = listItems;
                    UpdateMenuItemAvailability();
                }

                return m_DashBoardMenuItems;
            }
        }

        public static void ResetDashboardMenuItems()
        {
            lock (m_Locker)
            {
                // Clears the cache so the next GetRemoteBasedMenuItems call rebuilds the tabs from
                // current global state; items handed out earlier are not changed.
                m_DashBoardMenuItems = null;
            }
        }

        public static DashboardMenuItem GetDashboardMenuItem(DashboardTabName tabName)
        {
            return GetDashboardMenuItem(tabName, 0);
        }

        /// <summary>
        /// Returns the first item whose Name matches. A positive skinId additionally requires a
        /// matching SurfaceSkinId, while zero or a negative value ignores it. The public overload
        /// and the availability setters always pass 0.
        /// </summary>
        private static DashboardMenuItem GetDashboardMenuItem(DashboardTabName tabName, int skinId)
        {
            lock (m_Locker)
            {
                if (m_DashBoardMenuItems == null)
                {
                    return null;
                }
                if (skinId <= 0)
                {
                    return m_DashBoardMenuItems.Where(item => item.Name.Equals(tabName)).FirstOrDefault();
                }
                else
                {
                    return m_DashBoardMenuItems.Where(item => item.Name.Equals(tabName) && item.SurfaceSkinId == skinId).FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// Settings is shown when the product supports label favorites, when more than one account
        /// has an active remote, or when the product supports the language picker. For example, two
        /// accounts with active remotes give a count of 2 and enable it even without either
        /// capability.
        /// </summary>
        public static bool IsSettingsEnabled()
        {
            if (GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.IsLabelFavoritesSupported))
            {
                return true;
            }

            if (GlobalState.Accounts.Count(a => a.ActiveRemote != null) > 1 || GlobalState.ProductSupportsLanguagePicker)
            {
                return true;
            }

            return false;
        }

        private static void SetDashboardTabAvailability(DashboardTabName dashboardTabName, bool isAvailable, string rowheight = "30")
        {
            SetDashboardTabAvailability(dashboardTabName, 0, isAvailable, rowheight);
        }

        /// <summary>
        /// Sets the availability of tab based on the state of the account
        /// </summary>
        /// <param name="isAvailable">Availability status</param>
        private static void SetDashboardTabAvailability(DashboardTabName dashboardTabName, int skinId, bool isAvailable, string rowheight = "30")
        {
            // A tab that is not in the cached list is silently skipped, and so is every tab while
            // the cache is null.
            DashboardMenuItem item = null;            
            item = DashboardMenuManager.GetDashboardMenuItem(dashboardTabName, skinId);

            if (item != null)
            {
                item.IsAvailable = isAvailable;                
                // The Upgrade tab is recognized by its display text and always gets a row height
                // of 180, overriding the rowheight argument. All other tabs take the passed value,
                // which every caller here sets to 30.
                if (item.TabText == Tasks_Dashboard_Main_DashBoardView.TabTextUpgrade)
                    item.RowHeight = "180";
                else
                    item.RowHeight = rowheight;
            }
        }
    }
}
