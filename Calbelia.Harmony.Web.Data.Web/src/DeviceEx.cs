/*
 * Wraps an existing Device and overrides its properties so that each one forwards to the wrapped
 * instance. Reads and writes pass straight through, so the wrapper and the wrapped device always
 * show the same values, and none of the forwarded members use the wrapper's own inherited state.
 * The only data the wrapper keeps itself is AssetsPath. The constructor must receive the device
 * before any property is used.
 */
namespace Calbelia.Harmony.Web.Data.Web
{
  public class DeviceEx : Device
  {
    /// <summary>
    /// A null device is accepted at construction, and each forwarding member then throws
    /// NullReferenceException on first use.
    /// </summary>
    private Device m_Device;

    /// <summary>
    /// Keeps a reference to the given device, not a copy. Edits made through the wrapper change
    /// that device, and edits made on it directly show through the wrapper.
    /// </summary>
    public DeviceEx(Device device) { m_Device = device; }

    public override long DefaultPublicId
    {
      get { return m_Device.DefaultPublicId; }
      set { m_Device.DefaultPublicId = value; }
    }

    public override DeviceId Id
    {
      get { return m_Device.Id; }
      set { m_Device.Id = value; }
    }

    /// <summary>
    /// Only the getter is overridden, so this value always comes from the wrapped device.
    /// ProductName and ParentDeviceManufacturer follow the same get-only pattern.
    /// </summary>
    public override long DeviceId
    {
      get
      {
        return m_Device.DeviceId;
      }
    }

    public override GlobalDeviceId ParentDevice
    {
      get { return m_Device.ParentDevice; }
      set { m_Device.ParentDevice = value; }
    }

    public override DeviceType DeviceType
    {
      get { return m_Device.DeviceType; }
      set { m_Device.DeviceType = value; }
    }

    public override Icon Icon
    {
      get { return m_Device.Icon; }
      set { m_Device.Icon = value; }
    }

    public override string Manufacturer
    {
      get { return m_Device.Manufacturer; }
      set { m_Device.Manufacturer = value; }
    }

    public override string ModelNumber
    {
      get { return m_Device.ModelNumber; }
      set { m_Device.ModelNumber = value; }
    }

    /// <summary>
    /// The collection reference itself is shared, so adding or removing items through the wrapper
    /// changes the wrapped device's list. The Remote collection works the same way.
    /// </summary>
    public override System.Collections.ObjectModel.ObservableCollection<PrioritizedDeviceCapability> DeviceCapabilitiesWithPriority
    {
      get { return m_Device.DeviceCapabilitiesWithPriority; }
      set { m_Device.DeviceCapabilitiesWithPriority = value; }
    }

    public override string Name
    {
      get { return m_Device.Name; }
      set { m_Device.Name = value; }
    }

    public override string ProductName
    {
      get { return m_Device.ProductName; }
    }

    public override AbstractId PictureId
    {
      get { return m_Device.PictureId; }
      set { m_Device.PictureId = value; }
    }

    public override System.Collections.ObjectModel.ObservableCollection<Remote> Remote
    {
      get { return m_Device.Remote; }
      set { m_Device.Remote = value; }
    }

    public override string Description
    {
      get { return m_Device.Description; }
      set { m_Device.Description = value; }
    }

    public override string DeviceIcon
    {
      get { return m_Device.DeviceIcon; }
      set { m_Device.DeviceIcon = value; }
    }

    /// <summary>
    /// The delay properties with and without the 1 suffix are separate members, and each is
    /// forwarded on its own.
    /// </summary>
    public override int InterDeviceDelay1
    {
      get { return m_Device.InterDeviceDelay1; }
      set { m_Device.InterDeviceDelay1 = value; }
    }

    public override int InterKeyDelay1
    {
      get { return m_Device.InterKeyDelay1; }
      set { m_Device.InterKeyDelay1 = value; }
    }

    public override int InterDeviceDelay
    {
      get { return m_Device.InterDeviceDelay; }
      set { m_Device.InterDeviceDelay = value; }
    }

    public override int InterKeyDelay
    {
      get { return m_Device.InterKeyDelay; }
      set { m_Device.InterKeyDelay = value; }
    }

    public override bool IsChannelChanging
    {
      get { return m_Device.IsChannelChanging; }
      set { m_Device.IsChannelChanging = value; }
    }

    public override ButtonMapType ModeName
    {
      get { return m_Device.ModeName; }

      // The equality check skips the write when the mode is unchanged, while the other setters
      // write unconditionally. In neither case does the wrapper raise a notification of its own.
      set
      {
        if (m_Device.ModeName != value)
        {
          m_Device.ModeName = value;
        }
      }
    }

    /// <summary>
    /// Nullable, so a device with no FAQ id passes null through unchanged.
    /// </summary>
    public override int? FaqId
    {
      get { return m_Device.FaqId; }
      set { m_Device.FaqId = value; }
    }

    public override string FaqContent
    {
      get { return m_Device.FaqContent; }
      set { m_Device.FaqContent = value; }
    }

    public override string ParentDeviceModel
    {
      get { return m_Device.ParentDeviceModel; }
      set { m_Device.ParentDeviceModel = value; }
    }

    public override string ParentDeviceManufacturer
    {
      get { return m_Device.ParentDeviceManufacturer; }
    }

    public override string Udn
    {
      get { return m_Device.Udn; }
      set { m_Device.Udn = value; }
    }

    public override string Status
    {
      get { return m_Device.Status; }
      set { m_Device.Status = value; }
    }

    public override GlobalDeviceVersionId GlobalDeviceVersionId
    {
      get { return m_Device.GlobalDeviceVersionId; }
      set { m_Device.GlobalDeviceVersionId = value; }
    }

    /// <summary>
    /// The wrapper's own state starts as null and is never copied to or read from the wrapped
    /// device.
    /// </summary>
    public string AssetsPath { get; set; }
  }
}
