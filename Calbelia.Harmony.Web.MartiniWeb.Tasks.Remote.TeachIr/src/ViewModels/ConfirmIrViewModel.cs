/*
 * Chooses the header, the help document and the back button state for the IR confirmation screen
 * from flow flags and remote capabilities in GlobalState. StateListChanged resolves the help
 * document first, then picks the header through a fixed order of checks, then hides the busy
 * indicator. Each property setter raises PropertyChanged for binding.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.ViewModels
{
    using Library.Models;
    using Library.WFM.Silverlight.Views;

    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
    using MartiniWeb.Tasks.Remote.TeachIr.UserControls;
    using Calbelia.Harmony.Web.Data.Web;  
  

    public class ConfirmIrViewModel : ViewModel
    {

        #region Private Fields
        private string m_HeaderText;
        private bool m_IsBackButtonVisible;
        private string m_HelpDocumentId;
        #endregion

        #region Public Properties 

        public string HeaderText
        {
            get
            {
                return m_HeaderText;
            }
            set
            {
                m_HeaderText = value;
                this.RaisePropertyChanged("HeaderText");
            }
        }

        public bool IsBackButtonVisible
        {
            get
            {
                return m_IsBackButtonVisible;
            }
            set
            {
                m_IsBackButtonVisible = value;
                this.RaisePropertyChanged("IsBackButtonVisible");
            }
        }

        public string HelpDocumentId
        {
            get { return m_HelpDocumentId; }
            set
            {
                m_HelpDocumentId = value;
                this.RaisePropertyChanged("HelpDocumentId");
            }
        }
        #endregion

        /// <summary>
        /// The three property groups are set on each state change, so a revisit recomputes them
        /// from the current flags.
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();

            GetHelpDocument();

            // A returning user in the change-IR-language flow clears the skipped-teach-commands
            // flag, gets the device-version header and cannot go back.
            if (GlobalState.IsReturningUserFlow && GlobalState.GetValue<bool>("/martiniWeb/changeIRLangFlow"))
            {
                GlobalState.SetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrectLanguageTeachCommandsSkipped", false);
                HeaderText = Resources.Tasks_Remote_TeachIr_ConfirmIrView.HeaderDeviceVersion;
                IsBackButtonVisible = false;
            }
            else
            {
                // Otherwise the incorrect-model-number fix flow takes priority; failing that, a
                // product with the HasAlexaNLP capability gets its own header and every other
                // case, including a null product, gets the default header.
                if (GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber"))
                {
                    HeaderText = Resources.Tasks_Remote_TeachIr_ConfirmIrView.HeaderTitleFixDevice;
                }
                else
                {
                    HeaderText = GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.HasAlexaNLP, false) ?
                    Resources.Tasks_Remote_TeachIr_ConfirmIrView.HeaderForSpritePlus
                    : Resources.Tasks_Remote_TeachIr_ConfirmIrView.Header;
                }

                IsBackButtonVisible = true;
            }

            // The busy indicator is hidden only after all properties are set, so the screen
            // appears with its final text.
            UIStateHelper.HideBusy();
        }

        /// <summary>
        /// Checks run in priority order: the HasAlexaNLP capability, then an active Harmony 200
        /// remote, then a lookup by the product's supported capabilities. With no product and no
        /// Harmony 200 remote, HelpDocumentId keeps its previous value.
        /// </summary>
        private void GetHelpDocument()
        {
            if ((GlobalState.Product != null) && GlobalState.Product.HasCapability(SupportedCapability.HasAlexaNLP, false))
            {
                this.HelpDocumentId = Resources.Tasks_Remote_TeachIr_ConfirmIrView.HelpDocumentForPimento;
            }            
            else if(IsHarmony200Remote)
            {
                this.HelpDocumentId = Resources.Tasks_Remote_TeachIr_ConfirmIrView.HelpDocumentDietLorvivel;
            }
            else if (GlobalState.Product != null)
            {
                this.HelpDocumentId = CapabilitiesBasedResourceResolver.ResolveValue(Resources.Tasks_Remote_TeachIr_ConfirmIrView.ResourceManager, "HelpDocument", GlobalState.Product.SupportedCapabilities);
            }
        }

        /// <summary>
        /// Evaluated on each access, so it follows the remote that is active at that moment.
        /// </summary>
        public bool IsHarmony200Remote => GlobalState.IsActiveRemoteHarmony200();
    }
}
