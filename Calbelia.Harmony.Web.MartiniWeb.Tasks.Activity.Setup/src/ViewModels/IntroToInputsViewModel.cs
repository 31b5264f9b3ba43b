/*
 * Sets the header and cancel-confirmation text for the inputs introduction page. On activation it
 * reads the ActivityStore left in task state by the activity type selector, then picks the wording
 * for a saved activity being changed or a new one being created.
 */
using Res = Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources.Tasks_Activity_Setup_IntroToInputsView;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels
{
    public class IntroToInputsViewModel : ViewModel
    {
        #region Members

        ActivityStore m_ActivityStore;
        private string m_HeaderText;
        private string m_CancelConfirmationSubTitle1;

        #endregion
        #region Event Methods

        protected override void Activating()
        {
            // Requires the selector page to have stored the ActivityStore under this key first;
            // SetText reads it without a null check.
            m_ActivityStore = State.Task.GetState<ActivityStore>("temp/activityStore");
            SetText();
        }

        private void SetText()
        {
            if (m_ActivityStore.IsSavedActivity)
            {
                HeaderText = Res.HeaderTextChangeActivity;
                // A saved activity reuses the settings-confirmation page's subtitle; a new one
                // joins this page's two subtitle parts with a space.
                CancelConfirmationSubTitle1 = Resources.Tasks_Activity_Setup_ActivitySettingsConfirmationView.CancelConfirmationSubTitle1; 
            }
            else
            {
                HeaderText = Res.HeaderText;
                CancelConfirmationSubTitle1 = Res.CancelConfirmationSubTitle1 + " " + Res.CancelConfirmationSubTitle2;
            }
        }

        public string HeaderText
        {
            get
            {
                return m_HeaderText;
            }
            set
            {
                // Unlike the selector's setters, these raise PropertyChanged on every assignment,
                // even when the value is the same.
                m_HeaderText = value;
                RaisePropertyChanged("HeaderText");
            }
        }

        public string CancelConfirmationSubTitle1
        {
            get
            {
                return m_CancelConfirmationSubTitle1;
            }
            set
            {
                m_CancelConfirmationSubTitle1 = value;
                RaisePropertyChanged("CancelConfirmationSubTitle1");
            }
        }

        #endregion
    }
}
