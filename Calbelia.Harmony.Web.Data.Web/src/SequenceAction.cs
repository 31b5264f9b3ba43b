/*
 * A button assignment for a sequence. HasAssignment answers false, and identity rests on ToString.
 */
namespace Calbelia.Harmony.Web.Data.Web
{
    public class SequenceAction : AbstractButtonAssignment
    {
        #region AbstractButtonAssignment Methods

        /// <summary>
        /// Copies nothing from this instance; the clone is a fresh SequenceAction.
        /// </summary>
        public override object Clone()
        {
            return new SequenceAction();
        }

        public override bool HasAssignment()
        {
            return false;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            // Equals and GetHashCode both use ToString, so two equal instances always produce the
            // same hash.
            return obj is SequenceAction && this.ToString().Equals(obj.ToString());
        }

        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }
        #endregion //AbstractButtonAssignment Methods
    }
}
