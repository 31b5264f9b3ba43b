/*
 * Shows the pairing-success step. On activation it sets the supporting and main component display
 * names, reads Status from global state, and picks the Finish or Next button text from it. The
 * display-name setters raise notifications for the dependent Title, SecondaryTitle and Status
 * properties so bindings re-read them. Every read of Status fetches it again from global state
 * and, for any value other than NewUser, sets IsLastStep. FinishAction picks ReplacementNext or
 * next from the guided and replacement-flow flags.
 */
using System.ComponentModel;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Resources;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.WFM.Core.State;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels
{
    public class PairControllerSuccessViewModel : ViewModel
    {
        string m_ControllerDisplayName;
        string m_MainComponentDisplayName;
        string m_SupportingComponentDisplayName;
        string m_NextorFinishButtonText;
        NewReplaceAddUser m_Status;
        bool isLastStep;
        protected override void Activated()
        {
            base.Activated();
            // Both names stay null when no product or active remote is set, and Title then formats
            // with an empty name.
            if (GlobalState.Product != null && GlobalState.ActiveRemote != null)
            {
                SupportingComponentDisplayName = GlobalState.Product.DisplayName;
                MainComponentDisplayName = ModelNameUtil.RetrieveCurrentProductDisplayName(GlobalState.Account);
            }
            // The setter compares against the cached field, so this raises a notification only
            // when the stored value differs from the last one read.
            Status = GetStateValue<NewReplaceAddUser>(StateType.GlobalState, "Status");
            // Reading Status here fetches it again and can set IsLastStep. ReplaceSurface gets the
            // Finish text and every other status gets the Next text.
            NextorFinishButtonText = Status.Equals(NewReplaceAddUser.ReplaceSurface) ? Tasks_Dashboard_Main_PairControllerSuccess.FinishButton : Tasks_Dashboard_Main_PairControllerSuccess.NextButton;

        }
        public NewReplaceAddUser Status
        {
            get
            {
                // The getter ignores the cached field, reads global state on every access and
                // overwrites the field. This class only ever sets IsLastStep to true and never
                // resets it.
                m_Status = GetStateValue<NewReplaceAddUser>(StateType.GlobalState, "Status");
                if (!m_Status.Equals(NewReplaceAddUser.NewUser))
                {
                    IsLastStep = true;
                }
                return m_Status;
            }
            set
            {
                // Because the getter overwrites m_Status, assigning a value that was just read
                // produces no notification.
                if (m_Status != value)
                {
                    m_Status = value;
                    RaisePropertyChanged("Status");
                }
            }
        }
        public string ControllerDisplayName
        {
            get
            {
                return m_ControllerDisplayName;
            }

            set
            {
                m_ControllerDisplayName = value;
                RaisePropertyChanged("ControllerDisplayName");
            }
        }
        public string NextorFinishButtonText
        {
            get
            {
                return m_NextorFinishButtonText;
            }

            set
            {
                m_NextorFinishButtonText = value;
                RaisePropertyChanged("NextorFinishButtonText");
            }
        }
        public string SupportingComponentDisplayName
        {
            get
            {
                return m_SupportingComponentDisplayName;
            }

            set
            {
                m_SupportingComponentDisplayName = value;
                RaisePropertyChanged("SupportingComponentDisplayName");
                // Title and SecondaryTitle are computed from this name, so raising their
                // notifications lets bound text refresh when the name changes.
                RaisePropertyChanged("Title");
                RaisePropertyChanged("SecondaryTitle");
                RaisePropertyChanged("SecondaryTitleReplace");
                RaisePropertyChanged("Status");
            }

        }
        public string MainComponentDisplayName
        {
            get
            {
                return m_MainComponentDisplayName;
            }

            set
            {
                m_MainComponentDisplayName = value;
                RaisePropertyChanged("MainComponentDisplayName");
                RaisePropertyChanged("Status");
            }
        }
        public bool IsLastStep
        {
            get
            {
                return isLastStep;
            }

            set
            {
                isLastStep = value;
                RaisePropertyChanged("IsLastStep");
            }
        }
        public string RemoteImagePath
        {
            get
            {
                int skinId = GlobalState.Product.SkinId;
                // Skin ids 80 and 81 take the region-qualified model name, and any other id uses
                // the plain model name.
                string modelName = skinId == 80 || skinId == 81 ? GlobalState.Product.HarmonyModelNameWithRegion : GlobalState.Product.HarmonyModelName;
                // The asset path fills the first format argument. The model name plus the pro
                // image suffix for the active remote fills the second.
                return string.Format(Tasks_Account_Login_SetupOverviewUserControl.RemoteImagePath, GlobalState.GetValue<string>("/martiniWeb/assetPath"), modelName + GlobalState.ProImageString(GlobalState.Account.ActiveRemote));
            }
        }
        public string Title
        {
            get
            {
                return string.Format(Tasks_Dashboard_Main_PairControllerSuccess.Title, SupportingComponentDisplayName);
            }
        }
        public string SecondaryTitle
        {
            get
            {
                // ReplaceSurface selects the replace wording. Every other status uses the default
                // secondary title, and both are filled with the supporting component name.
                if(Status.Equals(NewReplaceAddUser.ReplaceSurface))
                    return string.Format(Tasks_Dashboard_Main_PairControllerSuccess.SecondaryTitleReplace, SupportingComponentDisplayName);

                else
                    return string.Format(Tasks_Dashboard_Main_PairControllerSuccess.SecondaryTitle, SupportingComponentDisplayName);
            }
        }
        public PairControllerSuccessViewModel() : base()
        {

        }
        protected override void StateListChanged()
        {
            base.StateListChanged();
        }
        public void HandleSignOutClicked()
        {
            // Each click creates a new SharedEvents instance to raise the logout.
            SharedEvents events = new SharedEvents();

            events.logout();

        }
        public void FinishAction()
        {
            // Only when both global flags are true does the flow go to ReplacementNext. If either
            // is false, it goes to next.
            if (State[StateType.GlobalState].GetState<bool>("/martiniWeb/isGuided") && State[StateType.GlobalState].GetState<bool>("/martiniWeb/isReplacementFlow"))
            {
                Navigate("ReplacementNext");
            }
            else
            {
                Navigate("next");
            }
        }
    }
}
