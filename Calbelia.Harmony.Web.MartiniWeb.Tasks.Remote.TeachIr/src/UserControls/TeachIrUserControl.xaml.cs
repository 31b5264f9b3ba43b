/*
 * Runs the view for teaching IR commands. The constructor gets the view model from the task
 * service locator, gives it the embedded LearnIr control's view model, and sets that view model to
 * accept raw IR. Cancelling the remote-disconnected alert steps the view model back one step.
 */
using System;
using System.Windows;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.TeachCommand;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls
{
    public partial class TeachIrUserControl : GuidedContentUserControl
    {
        public TeachIrUserControl()
        {
            InitializeComponent();
            this.ViewModel = Data.TaskServiceLocator.Get<TeachIrUserControlModel>();
            ((TeachIrUserControlModel)this.ViewModel).LearnIrViewModel = this.LearnIrUserControl.ViewModel;
            this.LearnIrUserControl.ViewModel.IsAcceptRawIR = true;
        }

        private void RemoteDisconnectedAlert_UserCancelled(object sender, EventArgs e)
        {
            ((TeachIrUserControlModel)this.ViewModel).Previous();
        }
    }
}
