using System.Collections.Generic;
using System.Linq;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils.Messages;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Messages;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels
{
    /// <summary>
    /// The edit and delete of a sequence of the shown button map, shared by the button views.
    /// </summary>
    public static class SequenceActions
    {
        /// <summary>The task state key under which the sequence to edit is handed to AddSequencesView.</summary>
        public const string SequenceToEditKey = "temp/sequenceToEdit";

        /// <summary>The task state key under which the button map holding the sequence is handed to AddSequencesView.</summary>
        public const string SequenceButtonMapKey = "temp/sequenceButtonMap";

        /// <summary>The task state key under which the devices listed with their commands are handed to AddSequencesView, for its steps.</summary>
        public const string SequenceDevicesKey = "temp/sequenceDevices";

        /// <summary>
        /// Hands the sequence, the button map holding it and the devices to AddSequencesView and goes there.
        /// </summary>
        public static void EditSequence(CustomizeHardButtonsViewModel viewModel, Sequence sequence)
        {
            if (sequence == null)
            {
                return;
            }
            viewModel.SetStateValue(StateType.TaskState, SequenceToEditKey, sequence);
            viewModel.SetStateValue(StateType.TaskState, SequenceButtonMapKey, viewModel.CurrentButtonMap);
            viewModel.SetStateValue(StateType.TaskState, SequenceDevicesKey, viewModel.Devices);
            viewModel.Navigate("editsequence");
        }

        /// <summary>
        /// Deletes the sequence on the platform; when that succeeded it leaves the shown map and the
        /// sequence lists are told.
        /// </summary>
        public static void DeleteSequence(CustomizeHardButtonsViewModel viewModel, Sequence sequence)
        {
            if (sequence == null || viewModel.CurrentButtonMap == null)
            {
                return;
            }
            UIStateHelper.ShowBusy();
            viewModel.ButtonMappingStore.CurrentButtonMap = viewModel.CurrentButtonMap;
            viewModel.ButtonMappingStore.DeleteSequenceAsync(GlobalState.Account.Id, sequence.SequenceId, responseData =>
            {
                UIStateHelper.HideBusy();
                if (responseData.Error == null && !responseData.Cancelled)
                {
                    viewModel.CurrentButtonMap.Sequences.Remove(sequence);
                    if (viewModel.DeletedSequences == null)
                    {
                        viewModel.DeletedSequences = new List<Sequence>();
                    }
                    viewModel.DeletedSequences.Add(sequence);
                    Messenger.Publish(new SequencesUpdatedMessage { Sequences = viewModel.CurrentButtonMap.Sequences });
                    Messenger.Publish(new DeviceSelectedOrSequenceUpdatedMessage { IsDeviceSelected = false });
                }
                else
                {
                    viewModel.RaiseGlobalEvent(responseData.Error);
                }
            }, sequence);
        }
    }
}
