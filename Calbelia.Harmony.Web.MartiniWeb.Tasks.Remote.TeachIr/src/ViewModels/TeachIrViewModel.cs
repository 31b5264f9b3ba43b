/*
 * Holds the user control model and the help document path for the multi-command teach screen. Both
 * setters raise PropertyChanged so bindings refresh. The help document is recomputed from the
 * product in global state each time the state list changes.
 */
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls.ViewModels;
using Ninject.Core;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Models;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    /// <summary>
    /// Teaching several commands. The help document is chosen again on every state list change.
    /// </summary>
    public class TeachIrViewModel : ViewModel
    {
        private TeachIrUserControlModel m_TeachIrUserControlModel;
        private string m_HelpDocument;

        protected override void StateListChanged()
        {
            base.StateListChanged();

            GetHelpDocument();
        }

        public TeachIrUserControlModel TeachIrUserControlModel
        {
            get
            {
                return m_TeachIrUserControlModel;
            }
            set
            {
                // This setter attaches no event handlers, so replacing the instance needs no
                // unsubscription. The change is raised even when the same instance is assigned
                // again.
                m_TeachIrUserControlModel = value;
                RaisePropertyChanged("TeachIrUserControlModel");
            }
        }

        public string HelpDocument
        {
            get { return m_HelpDocument; }
            set
            {
                m_HelpDocument = value;
                RaisePropertyChanged("HelpDocument");
            }
        }

        /// <summary>
        /// Precedence: Pimento learning, then an active Harmony200 remote, then a lookup by the
        /// product's capabilities. With no product the help document is left as it is.
        /// </summary>
        private void GetHelpDocument()
        {
            if (GlobalState.Product != null && GlobalState.Product.HasCapability(Data.Web.SupportedCapability.PimentoLearning, false))
            {
                HelpDocument = Tasks_Remote_TeachIr_TeachIrView.HelpDocumentForPimento;
            }
            else if (GlobalState.IsActiveRemoteHarmony200())
            {
                // Reached when Product is null or lacks Pimento learning, so this check runs even
                // without a product.
                HelpDocument = Tasks_Remote_TeachIr_TeachIrView.HelpDocumentDietLorvivel;
            }
            else if (GlobalState.Product != null)
            {
                // Hands the base key "HelpDocument" and the product's supported capabilities to
                // the resolver, and stores whatever value it returns.
                HelpDocument = CapabilitiesBasedResourceResolver.ResolveValue(Tasks_Remote_TeachIr_TeachIrView.ResourceManager, "HelpDocument", GlobalState.Product.SupportedCapabilities);
            }
        }
    }
}
