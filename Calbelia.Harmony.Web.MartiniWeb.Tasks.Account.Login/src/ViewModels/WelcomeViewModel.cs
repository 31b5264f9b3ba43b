/*
 * The view model for the welcome step. On every state list change it marks the flow as guided and
 * not a replacement flow in global state, and it clears a temporary flag. NavigateNext chooses the
 * "productInfo" or "next" transition from the active product. CancelButtonText picks its label
 * from whether a returning user is adding a remote.
 */
#region Using

using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Ninject.Core;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Resources;
using Calbelia.Harmony.Web.Data.Web;

#endregion

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.ViewModels
{
    public class WelcomeViewModel : ViewModel
    {
        private WelcomeUserControlViewModel m_WelcomeUserControlViewModel;
        // Injected Dependencies
        [Inject]
        public IRemoteCommunicator RemoteCommunicator { get; set; }

        protected override void StateListChanged()
        {
            base.StateListChanged();
            // These flags are rewritten on every state list change, not only when the step is
            // first shown.
            State[StateType.GlobalState].SetState<bool>("/martiniWeb/isGuided", true);
            State[StateType.GlobalState].SetState<bool>("/martiniWeb/isReplacementFlow", false);

            // This flag goes through the GlobalState helper, not through
            // State[StateType.GlobalState].
            GlobalState.SetValue<bool>("temp/replacespriteflow", false);

        }
        
        public WelcomeUserControlViewModel WelcomeUserControlViewModel
        {
            get
            {
                return m_WelcomeUserControlViewModel;
            }
            set
            {
                // The notification is raised on every assignment, even when the same instance is
                // assigned again.
                m_WelcomeUserControlViewModel = value;
                RaisePropertyChanged("WelcomeUserControlViewModel");
            }
        }

        public void NavigateNext()
        {
            // The three named remote checks, or a product with the display capability, lead to
            // "productInfo". Every other product takes "next", and each name is resolved through
            // NavigationController for this view model.
            if (GlobalState.IsHarmonyTouchPlus() || GlobalState.IsActiveRemoteHarmonyUltimateOne() || GlobalState.IsActiveRemoteHarmonyElite())
                Navigate(NavigationController.ResolveNavigation(this, "productInfo"));
            else if (GlobalState.Product.HasCapability(SupportedCapability.display, false))
                Navigate(NavigationController.ResolveNavigation(this, "productInfo"));
            else
                Navigate(NavigationController.ResolveNavigation(this, "next"));
        }

        public string CancelButtonText
        {
            get {
                // A false flag selects CancelButton, and a true flag selects CancelButton2.
                if (!GlobalState.GetValue<bool>("/martiniWeb/account/IsReturningUserAddingRemote"))
                    return Login.Resources.Tasks_Account_Login_WelcomeView.CancelButton;
                else
                    return Login.Resources.Tasks_Account_Login_WelcomeView.CancelButton2;
            }}
    }
}
