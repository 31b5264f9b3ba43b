using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils.Messages;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels
{
    /// <summary>
    /// View model of HardButtonsView: the hard buttons of the remote for the chosen device or
    /// activity, the commands and sequences dropped on them, and the sequences to edit or delete.
    /// </summary>
    public class HardButtonsViewModel : CustomizeHardButtonsViewModel
    {
        /// <summary>
        /// An item dropped on a button of the remote picture becomes the button's action, a
        /// command as a command and a sequence as a sequence.
        /// </summary>
        public void ModifyHardButtonAssignment(UIButton modifiedButton, object mappedItem)
        {
            ModifyHardButtonAssignment(modifiedButton, mappedItem, mappedItem is Sequence
                ? ButtonCommandPressActionMessage.ButtonPressAction.SequenceBoth
                : ButtonCommandPressActionMessage.ButtonPressAction.CommandBoth);
        }

        /// <summary>
        /// Opens the sequence for editing in AddSequencesView.
        /// </summary>
        public void HandleEditSequenceAction(Sequence sequence)
        {
            SequenceActions.EditSequence(this, sequence);
        }

        /// <summary>
        /// Deletes the sequence from the shown button map; the buttons that ran it are put back to
        /// their defaults when the maps are read again.
        /// </summary>
        public void HandleDeleteSequenceAction(Sequence sequence)
        {
            SequenceActions.DeleteSequence(this, sequence);
        }
    }
}
