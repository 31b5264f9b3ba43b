/*
 * Dongle is a serializable data contract with an Id, an optional Index and an RFID value. It is
 * exchanged under the contract name and namespace given in its attribute. Each setter stores the
 * new value and raises PropertyChanged only when the value actually differs from the stored one.
 */
namespace Calbelia.Harmony.Web.Data.Web.RemoteManager
{
  using System.Runtime.Serialization;
    using System.ComponentModel;

  [System.Runtime.Serialization.DataContractAttribute(Name="Dongle", Namespace="http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
  public class Dongle : object, INotifyPropertyChanged
  {
    private long m_IdField;

    /// <summary>
    /// Nullable Equals treats two nulls as equal and null versus a number as different, so clearing
    /// or setting Index notifies exactly once.
    /// </summary>
    private System.Nullable<short> m_IndexField;

    private long m_RFIDField;

      [System.Runtime.Serialization.DataMemberAttribute()]
      public long Id
      {
          get
          {
              return this.m_IdField;
          }
          set
          {
              if ((this.m_IdField.Equals(value) != true))
              {
                  this.m_IdField = value;
                  this.RaisePropertyChanged("Id");
              }
          }
      }

      [System.Runtime.Serialization.DataMemberAttribute()]
      public System.Nullable<short> Index
      {
          get
          {
              return this.m_IndexField;
          }
          set
          {
              if ((this.m_IndexField.Equals(value) != true))
              {
                  this.m_IndexField = value;
                  this.RaisePropertyChanged("Index");
              }
          }
      }

      [System.Runtime.Serialization.DataMemberAttribute()]
      public long RFID
      {
          get
          {
              return this.m_RFIDField;
          }
          set
          {
              if ((this.m_RFIDField.Equals(value) != true))
              {
                  this.m_RFIDField = value;
                  this.RaisePropertyChanged("RFID");
              }
          }
      }

      public event PropertyChangedEventHandler PropertyChanged;
      protected void RaisePropertyChanged(string propertyName)
      {
          // With no subscribers attached, nothing is raised.
          if (this.PropertyChanged != null)
              this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
  }
}
