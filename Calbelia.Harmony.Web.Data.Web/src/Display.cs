/*
 * Describes one screen as a count of button columns and rows, sent as a data contract; a product
 * keeps these in its Displays collection.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// A screen of a product, by its grid of buttons.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class Display : INotifyPropertyChanged
    {
        private int m_NumColumns;
        private int m_NumRows;

        [DataMember]
        public int NumColumns
        {
            get { return this.m_NumColumns; }
            set
            {
                // Nothing checks the range, so zero or negative counts are stored and notified as
                // given. Boxing through object.Equals still compares ints by value, so setting 4
                // when it is already 4 raises nothing.
                if (!object.Equals(this.m_NumColumns, value))
                {
                    this.m_NumColumns = value;
                    this.OnPropertyChanged("NumColumns");
                }
            }
        }

        [DataMember]
        public int NumRows
        {
            get { return this.m_NumRows; }
            set
            {
                if (!object.Equals(this.m_NumRows, value))
                {
                    this.m_NumRows = value;
                    this.OnPropertyChanged("NumRows");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
