using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels
{
    /// <summary>
    /// View model of DeviceModeHardButtonsView: the hard buttons of a device mode, with its
    /// sequences to edit or delete.
    /// </summary>
    public class DeviceModeHardButtonsViewModel : CustomizeHardButtonsViewModel
    {
        /// <summary>
        /// Opens the sequence for editing in AddSequencesView.
        /// </summary>
        public void HandleEditSequenceAction(Sequence sequence)
        {
            SequenceActions.EditSequence(this, sequence);
        }

        /// <summary>
        /// Deletes the sequence from the shown button map.
        /// </summary>
        public void HandleDeleteSequenceAction(Sequence sequence)
        {
            SequenceActions.DeleteSequence(this, sequence);
        }
    }
}
