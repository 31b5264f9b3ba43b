namespace Calbelia.Harmony.Web.Driver.UnitProperties
{
    using System.ComponentModel;

    /// <summary>Represents a WiFi Network that can be connected to.</summary>
    public class WifiNetwork : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>The SSID of the network.</summary>
        private string m_SSID;

        /// <summary>IP address of the network. This is an optional field.</summary>
        private string m_ipAddress;

        /// <summary>The security type.</summary>
        private SecurityType m_SecurityType;

        /// <summary>The signal strength.</summary>
        private int m_SignalStrength;

        /// <summary>The password for a specific security type.</summary>
        private string m_Password;

        /// <summary>The connection status for the wifi network.</summary>
        private ConnectionStatus m_ConnectionStatus;

        #endregion

        #region Properties

        /// <summary>Gets or sets the SSID of the network.</summary>
        public string SSID
        {
            get
            {
                return this.m_SSID;
            }

            set
            {
                // The guard stops listeners from being notified when a value is set to what it
                // already holds. String != compares contents, so null and an empty SSID still
                // count as a change.
                if (this.m_SSID != value)
                {
                    this.m_SSID = value;
                    // The name must match the property name exactly, or bindings on SSID will not
                    // refresh.
                    this.OnPropertyChanged("SSID");
                }
            }
        }

        /// <summary>Gets or sets the IP address of the network.</summary>
        public string IPAddress
        {
            get
            {
                return this.m_ipAddress;
            }

            set
            {
                // The address is optional, so clearing it to null raises a notification like any
                // other change.
                if (this.m_ipAddress != value)
                {
                    this.m_ipAddress = value;
                    this.OnPropertyChanged("IPAddress");
                }
            }
        }

        /// <summary>Gets or sets the security type.</summary>
        public SecurityType SecurityType
        {
            get
            {
                return this.m_SecurityType;
            }

            set
            {
                if (this.m_SecurityType != value)
                {
                    this.m_SecurityType = value;
                    this.OnPropertyChanged("SecurityType");
                }
            }
        }

        /// <summary>Gets or sets the signal strength for the network.</summary>
        public int SignalStrength
        {
            get
            {
                return this.m_SignalStrength;
            }

            set
            {
                // No range is enforced; any int is stored and reported.
                if (this.m_SignalStrength != value)
                {
                    this.m_SignalStrength = value;
                    this.OnPropertyChanged("SignalStrength");
                }
            }
        }

        /// <summary>Gets or sets the password for a specific security type.</summary>
        public string Password
        {
            get
            {
                return this.m_Password;
            }

            set
            {
                if (this.m_Password != value)
                {
                    this.m_Password = value;
                    this.OnPropertyChanged("Password");
                }
            }
        }

        /// <summary>Gets or sets the connection status.</summary>
        public ConnectionStatus ConnectionStatus
        {
            get
            {
                return this.m_ConnectionStatus;
            }

            set
            {
                if (this.m_ConnectionStatus != value)
                {
                    this.m_ConnectionStatus = value;
                    this.OnPropertyChanged("ConnectionStatus");
                }
            }
        }

        #endregion

        /// <summary>Event for when a property changes.</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Executes events to handle when a property has changed in this object.</summary>
        /// <param name="propertyName">The name of the changed property.</param>
        public virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventArgs args = new PropertyChangedEventArgs(propertyName);
            // Copying the event to a local first means a handler removed on another thread between
            // the null check and the call cannot leave a null delegate to be invoked.
            PropertyChangedEventHandler handle = this.PropertyChanged;
            if (handle != null)
            {
                // Handlers run synchronously on the setter's thread, after the field has been
                // written, so a handler reading the property already sees the new value.
                handle(this, args);
            }
        }
    }
}
