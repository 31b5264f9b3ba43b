/*
 * Abstract base for a button's assignment; subclasses must supply cloning, a content check and
 * value equality.
 */
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.Data.Web
{
    public abstract class AbstractButtonAssignment : PropertyChangeNotifier
    {
        public abstract object Clone();
        /// <summary>
        /// AbstractButton.HasAssignment calls this only after checking that the assignment is not
        /// null.
        /// </summary>
        public abstract bool HasAssignment();
        public abstract override bool Equals(object obj);
        public abstract override int GetHashCode();
    }
}
