/*
 * Code-behind for a yes/no question in the guided flow. The radio buttons set IsAnswerPositive and
 * show or hide a follow-up text. The view model's BlockUI and ReleaseUI events suspend and resume
 * the UI through UIStateHelper. Those events are hooked once, on first load.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls
{
    using System.Windows;
    using Library.WFM.Silverlight.Data;
    using Library.WFM.Silverlight.UserControls;
    using ViewModels;

    public partial class GuidedFlowRemoteHandyUserControl : GuidedContentUserControl
    {
        public GuidedFlowRemoteHandyUserControl()
        {
            this.InitializeComponent();
            this.Loaded += this.GuidedFlowRemoteHandyUserControl_Loaded;
        }

        void GuidedFlowRemoteHandyUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as GuidedFlowRemoteHandyUserControlModel).BlockUI += this.GuidedFlowRemoteHandyUserControl_BlockUI;
            (this.ViewModel as GuidedFlowRemoteHandyUserControlModel).ReleaseUI += this.GuidedFlowRemoteHandyUserControl_ReleaseUI;
            // Removing the Loaded handler keeps a reload from subscribing BlockUI and ReleaseUI
            // twice.
            this.Loaded -= this.GuidedFlowRemoteHandyUserControl_Loaded;
        }

        void GuidedFlowRemoteHandyUserControl_BlockUI(object sender, System.EventArgs e)
        {
            // The UI stays suspended until the view model raises ReleaseUI.
            UIStateHelper.SuspendUI();
        }

        void GuidedFlowRemoteHandyUserControl_ReleaseUI(object sender, System.EventArgs e)
        {
            UIStateHelper.ResumeUI();
        }

        private void RadioButtonYes_Checked(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as GuidedFlowRemoteHandyUserControlModel).IsAnswerPositive = true;
            // The follow-up text is shown only for a yes answer and is collapsed again when No is
            // checked.
            this.NextConditionSelectedText.Visibility = Visibility.Visible;
        }

        private void RadioButtonNo_Checked(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as GuidedFlowRemoteHandyUserControlModel).IsAnswerPositive = false;
            this.NextConditionSelectedText.Visibility = Visibility.Collapsed;
        }
    }
}
