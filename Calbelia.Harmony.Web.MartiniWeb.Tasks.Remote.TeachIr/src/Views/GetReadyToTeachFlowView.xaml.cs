/*
 * Connects the get-ready view's user control model to the page view model each time the view is
 * activated.
 */
using System.Windows;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls.ViewModels;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.Views
{
    public partial class GetReadyToTeachFlowView : View
    {
        #region Constructors

        public GetReadyToTeachFlowView()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// This runs for both activation and deactivation. A wrong user-control model type assigns
        /// null, and a wrong page view model type throws.
        /// </summary>
        public override void Activate(bool activate)
        {
            base.Activate(activate);
            (this.ViewModel as GetReadyToTeachFlowViewModel).GetReadyToTeachFlowUserControlModel = this.GetReadyToTeachFlowUserControl.ViewModel as GetReadyToTeachFlowUserControlModel;
        }
    }
}
