using System.ComponentModel;

namespace Calbelia.Harmony.Web.Library.WFM.Core.Views
{
    /// <summary>
    /// Step commands plus the state of each matching button, with change notifications for binding; a step
    /// tells the guided control its outcome through OperationComplete.
    /// </summary>
    public interface IGuidableViewModel : INotifyPropertyChanged, IGuidableOperation
    {
        void Next();
        void Previous();
        void Cancel();       
        GuidedFlowCommandState NextButtonState { get; set; }
        GuidedFlowCommandState PreviousButtonState { get; set; }
        GuidedFlowCommandState CancelButtonState { get; set; }
    }
}
