/*
 * Carries the inputs for adding a command (raw infrared text, a device, a key code and a name) as
 * a CreateOperation. Each setter stores the value and calls OnPropertyChanged with the property's
 * name only when the value differs by !=, so assigning the same value again is silent.
 */
namespace Calbelia.Harmony.Web.Data.Web
{
  public class AddCommandOperation : CreateOperation
  {
    private string m_RawInfrared;
    private DeviceId m_DeviceId;
    private string m_KeyCode;
    private string m_Name;

    public string RawInfrared
    {
      get { return m_RawInfrared; }
      set 
      {
        // Strings compare by value, so setting an equal string held in a different instance raises
        // no notification.
        if (m_RawInfrared != value)
        {
          m_RawInfrared = value;
          OnPropertyChanged("RawInfrared");
        }
      }
    }

    public DeviceId DeviceId
    {
      get { return m_DeviceId; }
      set 
      {
        // DeviceId uses its own != operator, which is reference equality unless the type overloads
        // it.
        if (m_DeviceId != value)
        {
          m_DeviceId = value;
          OnPropertyChanged("DeviceId");
        }
      }
    }

    public string KeyCode
    {
      get { return m_KeyCode; }
      set 
      {
        if (m_KeyCode != value)
        {
          m_KeyCode = value;
          OnPropertyChanged("KeyCode");
        }
      }
    }

    public string Name
    {
      get { return m_Name; }
      set 
      {
        if (m_Name != value)
        {
          m_Name = value;
          OnPropertyChanged("Name");
        }
      }
    }

    public AddCommandOperation() : base() { }
  }
}
