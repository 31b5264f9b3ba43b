/*
 * Gives the login task's view models to callers as read-only properties, each resolved on every
 * read by the static Get method through the shared service locator. The class holds no state, so
 * its properties can be read in any order and any number of times.
 */
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.ViewModels;
using Ninject;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Data
{
    /// <summary>
    /// Nothing is cached here. Every property read calls Get again, so whether the same view model
    /// comes back is decided by the container's binding.
    /// </summary>
    public class TaskServiceLocator
    {
        public QuestionAndPasswordViewModel QuestionAndPasswordViewModel
        {
            // Each property follows this pattern, so adding a model means a property that calls
            // Get with its own type.
            get { return Get<QuestionAndPasswordViewModel>(); }
        }

        public ForgotPasswordViewModel ForgotPasswordViewModel 
        {
            get { return Get<ForgotPasswordViewModel>(); }
        }

        public LoginViewModel LoginViewModel 
        {
            get { return Get<LoginViewModel>(); } 
        }

        public EmailVerificationViewModel EmailVerificationViewModel
        {
            get { return Get<EmailVerificationViewModel>(); }
        }

        public SLAViewModel SLAViewModel
        {
            get { return Get<SLAViewModel>(); }
        }

        public InitialViewModel InitialViewModel
        {
            get { return Get<InitialViewModel>(); }
        }

        public PasswordUpdatedViewModel PasswordUpdatedViewModel
        {
            get { return Get<PasswordUpdatedViewModel>(); }
        }

        public WelcomeUserControlViewModel WelcomeUserControlViewModel
        {
            get { return Get<WelcomeUserControlViewModel>(); }
        }

        public WelcomeViewModel WelcomeViewModel
        {
            get { return Get<WelcomeViewModel>(); }
        }

        public SetupOverviewUserControlViewModel SetupOverviewUserControlViewModel
        {
            get { return Get<SetupOverviewUserControlViewModel>(); }
        }

        public SetupOverviewViewModel SetupOverviewViewModel
        {
            get { return Get<SetupOverviewViewModel>(); }
        }

        public ProductInformationViewModel ProductInformationViewModel
        {
            get { return Get<ProductInformationViewModel>(); }
        }
        public HubAlertViewModel HubAlertViewModel
        {
            get { return Get<HubAlertViewModel>(); }
        }

        public NonMyHarmonyRemoteInfo NonMyHarmonyRemoteInfo
        {
            // This is the one type here without a ViewModel suffix, yet it resolves the same way
            // as the others.
            get { return Get<NonMyHarmonyRemoteInfo>(); }
        }

        /// <summary>
        /// Static, so callers can resolve a type without an instance of this class. Every property
        /// above goes through this call.
        /// </summary>
        public static T Get<T>()
        {
            // GetInstance is called on each resolution rather than kept in a field, so whichever
            // locator instance it returns at the moment of the read serves the request.
            return ServiceLocator.GetInstance().Get<T>();
        }
    }
}
