/*
 * Wraps the IR command list passed in and returns that same list object, so additions made through
 * TeachIrCommandsList land in the caller's list.
 */
using System.Collections.Generic;
using Calbelia.Harmony.Web.Driver.Builder.Interfaces;

namespace Calbelia.Harmony.Web.Driver.Builder.File {
    public class HarmonyFileLearnIr : IHarmonyFileLearnIr {
        IList<IRCommand> m_TeachIrCommandsList;

        public HarmonyFileLearnIr(IList<IRCommand> teachIrCommandsList) {
            m_TeachIrCommandsList = teachIrCommandsList;
        }
        #region IHarmonyFileLearnIr Members

        public IList<IRCommand> TeachIrCommandsList {
            get { return m_TeachIrCommandsList; }
        }

        #endregion
    }
}
