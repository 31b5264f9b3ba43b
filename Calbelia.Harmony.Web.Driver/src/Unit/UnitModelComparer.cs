/*
 * Applies UnitModel's own equality for collections that take an IEqualityComparer, so models
 * compare and hash by SkinId. Instances come from UnitModel.ModelComparer.
 */
using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Driver.Unit
{
    public class UnitModelComparer : IEqualityComparer<UnitModel>
    {
        internal UnitModelComparer()
        {
        }
        #region IEqualityComparer members
        bool IEqualityComparer<UnitModel>.Equals(UnitModel x, UnitModel y)
        {
            if (x.Equals(y))
            {
                return true;
            }
            return false;
        }

        int IEqualityComparer<UnitModel>.GetHashCode(UnitModel obj)
        {
            return obj.GetHashCode();
        }

        #endregion
    }
}
