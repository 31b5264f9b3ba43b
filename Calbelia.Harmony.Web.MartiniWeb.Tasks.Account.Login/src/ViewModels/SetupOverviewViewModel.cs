using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.ViewModels
{
    /// <summary>
    /// The setup overview view's model; its control enables Next once the overview is read.
    /// </summary>
    public class SetupOverviewViewModel : ViewModel
    {
        private GuidedFlowCommandState m_NextButtonState;

        public GuidedFlowCommandState NextButtonState
        {
            get { return m_NextButtonState; }
            set
            {
                m_NextButtonState = value;
                RaisePropertyChanged("NextButtonState");
            }
        }
    }
}
