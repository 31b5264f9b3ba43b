/*
 * Shows which device could not be added: on each state change it reads the temporary device at
 * /temp/addDevice in global state and publishes its name. When Name is null or empty, a name is
 * built from manufacturer and model, e.g. "M" and "100" give "M 100". With no device in state,
 * DeviceName keeps its last value.
 */
#region

using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

#endregion

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    public class UnableToAddDeviceViewModel : ViewModel
    {
        #region Fields

        private string m_PrivateDeviceName;

        #endregion

        #region Properties

        /// <summary>
        ///     Gets or sets the name of the device.
        /// </summary>
        /// <value>
        ///     The name of the device.
        /// </value>
        public string DeviceName
        {
            get
            {
                return m_PrivateDeviceName;
            }

            set
            {
                m_PrivateDeviceName = value;
                RaisePropertyChanged("DeviceName");
            }
        }

        protected override void StateListChanged()
        {
            base.StateListChanged();
            Data.Web.Device privateDevice = GetStateValue<Data.Web.Device>(Library.WFM.Core.State.StateType.GlobalState, "/temp/addDevice");

            if (privateDevice != null)
            {
                DeviceName = string.IsNullOrEmpty(privateDevice.Name) ? privateDevice.Manufacturer + " " + privateDevice.ModelNumber : privateDevice.Name;
            }
        }

        #endregion
    }
}
