/*
 * Clone copies the key and gives the copy its own clone of the assignment, or null when there is
 * none.
 */
namespace Calbelia.Harmony.Web.Data.Web {

    public class HardButton : AbstractButton {
        public override object Clone() {
            return new HardButton { ButtonKey = ButtonKey, ButtonAssignment = ButtonAssignment == null ? null : ButtonAssignment.Clone() as AbstractButtonAssignment };
        }
    }
}
