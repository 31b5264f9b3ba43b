/*
 * Holds the id of the object a delete operation targets, as a serializable data contract, and
 * raises change notification when that id is replaced.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class DeleteOperation : DeviceManagerOperation
    {
        #region Properties

        //Backing field for ObjectId Property
        private AbstractId m_ObjectId;

        /// <summary>
        /// Id of the object that this operation deletes.
        /// </summary>
        [DataMember]
        public AbstractId ObjectId
        {
            get
            {
                return m_ObjectId;
            }
            set
            {
                // Compares references, not values, so an equal but separate id instance still
                // replaces the field and notifies.
                if (ReferenceEquals(this.m_ObjectId, value))
                    return;

                this.m_ObjectId = value;
                // Raised after assignment, so listeners read the new id.
                this.OnPropertyChanged("ObjectId");
            }
        }
        #endregion
    }

}
