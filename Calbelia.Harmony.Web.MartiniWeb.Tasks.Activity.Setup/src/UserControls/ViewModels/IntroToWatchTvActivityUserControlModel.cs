using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls.ViewModels
{
    /// <summary>
    /// Static guided-flow intro screen with no bound data. It only reports navigation through
    /// OperationComplete as "Next", "Previous" or "Cancel".
    /// </summary>
    public class IntroToWatchTvActivityUserControlModel : ViewModel, IGuidableViewModel
    {
        #region Public Methods

        public void Next()
        {
            RaiseOperationComplete( new EventArgs<string>("Next") );
        }

        public void Previous()
        {
            RaiseOperationComplete( new EventArgs<string>("Previous") );
        }

        public void Cancel()
        {
            // It is guided mode so Cancel button will not be used.
            RaiseOperationComplete( new EventArgs<string>( "Cancel") );
        }

        /// <summary>
        /// Gets and sets the state of the Next button in a guided flow Task
        /// </summary>
        public GuidedFlowCommandState NextButtonState
        {
            get
            {
                // The state of the Next button is always Enabled in from this class
                return GuidedFlowCommandState.Enabled;
            }
            // Assignments are ignored, so the button is always Enabled.
            set { }
        }

        /// <summary>
        /// Gets and sets the state of the Previous button in a guided flow Task
        /// </summary>
        public GuidedFlowCommandState PreviousButtonState
        {
            get
            {
                // The state of the Previous button is always Enabled in from this class
                return GuidedFlowCommandState.Enabled;
            }
            set { }
        }

        public GuidedFlowCommandState CancelButtonState
        {
            get
            {
                // The state of the Cancel button is always Enabled in from this class
                return GuidedFlowCommandState.Enabled;
            }
            set { }
        }

        public event System.EventHandler<EventArgs<string>> OperationComplete;

        private void RaiseOperationComplete( EventArgs<string> e )
        {
            // When nothing is subscribed, the request is dropped and no navigation happens.
            if ( OperationComplete != null )
            {
                OperationComplete( this, e );
            }
        }

        #endregion
    }
}
