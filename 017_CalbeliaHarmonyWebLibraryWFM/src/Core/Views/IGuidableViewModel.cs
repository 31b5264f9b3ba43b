using System.ComponentModel;

namespace Calbelia.Harmony.Web.Library.WFM.Core.Views
{
    /// <summary>
    /// Step commands plus the state of each matching button, with change notifications for binding.
    /// </summary>
    public interface IGuidableViewModel : INotifyPropertyChanged
    {
        void Next();
        void Previous();
        void Cancel();       
        GuidedFlowCommandState NextButtonState { get; set; }
        GuidedFlowCommandState PreviousButtonState { get; set; }
        GuidedFlowCommandState CancelButtonState { get; set; }
    }
}
