using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.Common
{
    /// <summary>
    /// Checks shared by the teach IR screens about the flow they were reached from.
    /// </summary>
    public static class CommonTeachIrHelper
    {
        /// <summary>
        /// True when the interaction state carries the command store of the device being set up
        /// (stored under "temp/CommandStore").
        /// </summary>
        public static bool InteractionStateHasCommandStore(IState interaction)
        {
            return interaction != null && interaction.GetState<CommandStore>(WebURI.TEMP_COMMANDSTORE) != null;
        }

        /// <summary>
        /// True when a returning user (not the guided flow) comes from confirming the device's
        /// inputs.
        /// </summary>
        public static bool IsReturningConfirmInputFlow()
        {
            return GlobalState.GetValue<string>("temp/previousview") == "confirminputs"
                && !GlobalState.GetValue<bool>("/martiniWeb/isGuided");
        }
    }
}
