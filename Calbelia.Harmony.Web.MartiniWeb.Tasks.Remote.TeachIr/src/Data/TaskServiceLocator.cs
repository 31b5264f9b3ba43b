/*
 * Exposes each view model and user control model of the IR teaching task as a property. Each
 * property resolves its type through the shared service locator every time it is read. Whether the
 * same instance comes back on later reads depends on how that locator registers the type. The
 * class keeps no state of its own, so any number of instances behave alike.
 */
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.Data
{
    public class TaskServiceLocator
    {
        public SelectCommandUserControlModel SelectCommandUserControlModel
        {
            get
            {
                return Get<SelectCommandUserControlModel>();
            }
        }

        public ConfirmIrViewModel ConfirmIrViewModel
        {
            get
            {
                return Get<ConfirmIrViewModel>();
            }
        }

        public LearnIrUserControlModel LearnIrUserControlModel
        {
            get
            {
                return Get<LearnIrUserControlModel>();
            }
        }

        public ConfirmIrUserControlModel ConfirmIrUserControlModel
        {
            get
            {
                return Get<ConfirmIrUserControlModel>();
            }
        }

        public TeachIrUserControlModel TeachIrUserControlModel
        {
            get
            {
                return Get<TeachIrUserControlModel>();
            }
        }

        public TeachIrSuccessUserControlModel TeachIrSuccessUserControlModel
        {
            get
            {
                return Get<TeachIrSuccessUserControlModel>();
            }
        }

        public SuccessViewModel SuccessViewModel
        {
            get
            {
                return Get<SuccessViewModel>();
            }
        }

        public SuccessUserControlModel SuccessUserControlModel
        {
            get
            {
                return Get<SuccessUserControlModel>();
            }
        }

        public TeachIrViewModel TeachIrViewModel
        {
            get
            {
                return Get<TeachIrViewModel>();
            }
        }

        public TeachIrSuccessViewModel TeachIrSuccessViewModel
        {
            get
            {
                return Get<TeachIrSuccessViewModel>();
            }
        }
        /// <summary>
        /// The flow view model and its user control model are separate registrations, resolved
        /// independently of each other.
        /// </summary>
        public GetReadyToTeachFlowViewModel GetReadyToTeachFlowViewModel
        {
            get
            {
                return Get<GetReadyToTeachFlowViewModel>();
            }
        }

        public GetReadyToTeachFlowUserControlModel GetReadyToTeachFlowUserControlModel
        {
            get
            {
                return Get<GetReadyToTeachFlowUserControlModel>();
            }
        }

        public TeachIrSingleCommandUserControlModel TeachIrSingleCommandUserControlModel
        {
            get
            {
                return Get<TeachIrSingleCommandUserControlModel>();
            }
        }

        public MultiCodeDeviceLanguageViewModel MultiCodeDeviceLanguageViewModel 
        {
            get
            {
                return Get<MultiCodeDeviceLanguageViewModel>();
            }
        }
        
        
        /// <summary>
        /// The property name points to the guided flow, but it resolves the plain
        /// TeachIrSingleCommandViewModel type. It therefore returns whatever a direct Get of that
        /// type returns.
        /// </summary>
        public TeachIrSingleCommandViewModel GuidedFlowTeachIrSingleCommandViewModel
        {
            get
            {
                return Get<TeachIrSingleCommandViewModel>();
            }
        }

        public AddInputSuccessViewModel AddInputSuccessViewModel
        {
            get
            {
                return Get<AddInputSuccessViewModel>();
            }
        }

     /// <summary>
     /// Static, so other code can resolve a type without creating a locator object. It asks for the
     /// locator instance on every call instead of caching it.
     /// </summary>
     public static T Get<T>()
     {
          return ServiceLocator.GetInstance().Get<T>();
     }
}
}
