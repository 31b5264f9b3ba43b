/*
 * Sets up the release notes view from the martiniWeb/ReleaseNotes flag. When the flag is true the
 * button shows OK text at one margin; otherwise it shows cancel text at another. The flag is reset
 * to false on deactivation, so the next visit reads false unless something sets it again.
 */
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels
{
    public class ReleaseNoteViewModel : ViewModel
    {
        bool m_IsLearnMoreInUpgradeSoftware;
        string m_OkButtonMargin;
        string m_OkButtonText;
        public bool IsLearnMoreInUpgradeSoftware
        {
            get { return m_IsLearnMoreInUpgradeSoftware; }
            set { m_IsLearnMoreInUpgradeSoftware = value; RaisePropertyChanged("IsLearnMoreInUpgradeSoftware"); }
        }
        public string OkButtonMargin
        {
            get { return m_OkButtonMargin; }
            set { m_OkButtonMargin = value; RaisePropertyChanged("OkButtonMargin"); }
        }
        public string OkButtonText
        {
            get { return m_OkButtonText; }
            set { m_OkButtonText = value; RaisePropertyChanged("OkButtonText"); }
        }
        protected override void Activated()
        {
            // Deactivated writes back this same key, so the two key strings must stay identical.
            IsLearnMoreInUpgradeSoftware = GlobalState.GetValue<bool>("martiniWeb/ReleaseNotes");
            if (IsLearnMoreInUpgradeSoftware)
            {
                // Each branch sets the margin and the text together, so the button never pairs one
                // mode's position with the other mode's label.
                OkButtonMargin = "90,-30,0,0";
                OkButtonText = ReleaseNoteView.OkButtonText;
            }
            else
            {
                OkButtonMargin = "-25,-30,0,0";
                OkButtonText = ReleaseNoteView.CancelButtonText;
            }
            base.Activated();
        }
        protected override void Deactivated()
        {
            GlobalState.SetValue<bool>("martiniWeb/ReleaseNotes", false);
        }
        public void OkButtonAction()
        {
            // Both actions only navigate and leave the flag unchanged; Deactivated is what clears
            // it.
            Navigate("remoteSync");
        }
        public void CancelButtonAction()
        {
            Navigate("finish");
        }
    }
}
