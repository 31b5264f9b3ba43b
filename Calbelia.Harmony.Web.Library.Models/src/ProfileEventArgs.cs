/*
 * Event data with one flag: FavoriteProfileController sets it true when the user-profile fetch
 * returned a profile, and false otherwise.
 */
using System;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Data.Web;
using System.Windows.Browser;

namespace Calbelia.Harmony.Web.Library.Models
{
    public class ProfileEventArgs : EventArgs
    {
        #region Public Properties

        public bool IsUserProfileUpdateRequired { get; set; }

        #endregion
    }
}
