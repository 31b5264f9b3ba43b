using System.Collections.Generic;
using Calbelia.Harmony.Web.Driver.Unit;

namespace Calbelia.Harmony.Web.Driver.Operation {
    public class SetUnitAction : SetAction {
        private IExtendedUnit m_Unit;

        public SetUnitAction(string key, string dataType, IExtendedUnit unit) : base(key, dataType) {
            m_Unit = unit;
        }

        /// <summary>
        /// Set the unit attribute with the concatenated value. Use it in case the unit property come with runtime parameter.
        /// </summary>
        /// <param name="receivedPackets">The packets received during the command exchange for the current Operation.</param>
        public override void DoAction(ICollection<string> receivedPackets) {
            base.DoAction(receivedPackets);
            // The attribute is visible to consumers only after RefreshAttributes.
            m_Unit.AddAttribute(Key, Value);
            m_Unit.RefreshAttributes();
        }
    }
}
