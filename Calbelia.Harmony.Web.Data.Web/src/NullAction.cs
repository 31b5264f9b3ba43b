/*
 * Stands for a button with nothing assigned. HasAssignment always answers false, and any two
 * NullAction instances compare equal, so a clone is equal to its source.
 */
namespace Calbelia.Harmony.Web.Data.Web
{
    public class NullAction : AbstractButtonAssignment
    {
        #region AbstractButtonAssignment Methods
        public override object Clone()
        {
            return new NullAction();
        }

        public override bool HasAssignment()
        {
            return false;
        }

        public override bool Equals(object obj)
        {
            // Every NullAction stands for the same empty assignment.
            return obj is NullAction;
        }

        /// <summary>
        /// A fixed hash keeps GetHashCode in line with Equals: since every NullAction equals every
        /// other, they must all hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }
        #endregion //AbstractButtonAssignment Methods
    }
}
