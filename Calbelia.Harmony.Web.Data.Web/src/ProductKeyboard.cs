/*
 * Holds the keyboard layout id of a product as a data-contract value. It raises PropertyChanged
 * only when the id actually changes, so bound views are not told about a value they already have.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// A keyboard of a product, by the id of its key layout.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class ProductKeyboard : INotifyPropertyChanged
    {
        private int m_KeyboardLayoutId;

        [DataMember]
        public int KeyboardLayoutId
        {
            get { return this.m_KeyboardLayoutId; }
            set
            {
                // object.Equals boxes both ints and compares their values, so setting 4 again over
                // a stored 4 raises no event, while 4 then 7 raises one.
                if (!object.Equals(this.m_KeyboardLayoutId, value))
                {
                    this.m_KeyboardLayoutId = value;
                    this.OnPropertyChanged("KeyboardLayoutId");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no handler attached, no event arguments are built and nothing is raised.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
