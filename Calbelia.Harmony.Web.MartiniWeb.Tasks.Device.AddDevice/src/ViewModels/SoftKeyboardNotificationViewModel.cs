/*
 * Shows the names of the activities in GlobalState.DisplayAccountInfo that carry an
 * OpenSoftKeyboard role, and moves on with 'next' when OK is clicked.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
    using System.Collections.Generic;
    using System.Linq;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.Data.Web;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    public class SoftKeyboardNotificationViewModel : ViewModel
    {

        #region Fields

        private IList<string> m_ActivityNames;

        #endregion

        #region Properties

        /// <summary>
        /// Built on first read and then cached, so later changes to DisplayAccountInfo are not
        /// picked up. DisplayAccountInfo must be non-null at that first read. An activity is listed
        /// once, in the activities' order, if any of its roles maps to OpenSoftKeyboard.
        /// </summary>
        public IList<string> ActivityNames
        {
            get
            {
                if (this.m_ActivityNames == null)
                {
                    this.m_ActivityNames = new List<string>();

                    foreach (Activity eachActivity in GlobalState.DisplayAccountInfo.Activities)
                    {
                        if (eachActivity.Roles.Any(role => role.GetRoleType() == ActivityRole.OpenSoftKeyboard))
                        {
                            this.m_ActivityNames.Add(eachActivity.Name);
                        }
                    }
                }

                return this.m_ActivityNames;
            }
        }

        #endregion

        #region Protected methods

        protected override void Activated()
        {
            base.Activated();
        }

        protected override void Deactivated()
        {
            base.Deactivated();
        }
        #endregion

        public void HandleOkClick()
        {
            this.Navigate("next");
        }
    }
}
