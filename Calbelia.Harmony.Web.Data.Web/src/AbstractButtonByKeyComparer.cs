/*
 * Compares buttons by their ButtonKey alone, so hash-based collections treat two distinct buttons
 * with the same key as duplicates.
 */
using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Data.Web
{
    public class AbstractButtonByKeyComparer : IEqualityComparer<AbstractButton>
    {
        public bool Equals(AbstractButton x, AbstractButton y)
        {
            // The reference check also returns true when both arguments are null.
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            return x.ButtonKey == y.ButtonKey;
        }

        public int GetHashCode(AbstractButton button)
        {
            if (button == null)
            {
                return 0;
            }

            // A null key hashes to 0, consistent with Equals treating two null keys as equal.
            if (button.ButtonKey == null)
            {
                return 0;
            }

            return button.ButtonKey.GetHashCode();
        }
    }
}
