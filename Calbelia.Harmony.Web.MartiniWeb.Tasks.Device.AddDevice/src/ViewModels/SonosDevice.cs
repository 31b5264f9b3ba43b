namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using System;
    using System.ComponentModel;

    using Calbelia.Harmony.Web.Data.Web;
    using Calbelia.Harmony.Web.Library.Common;

    /// <summary>
    /// View model for Sonos device with icon and checkbox for UI binding
    /// </summary>
    public class SonosDevice : Device, INotifyPropertyChanged
    {
        #region Member Variables

        /// <summary>
        /// Icon image path
        /// </summary>
        private string m_IconImagePath = null;

        /// <summary>
        /// Check state for checkbox
        /// </summary>
        private bool m_IsChecked = false;

        #endregion

        /// <summary>
        /// Member variable holder for current operating mode
        /// </summary>
        private SonosMode _currentMode;

        #region Properties

        /// <summary>
        /// Delegate to be invoked when a property of the ViewModel notifies a change
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Icon image resource
        /// </summary>
        public string IconImagePath
        {
            get => this.m_IconImagePath; set
            {
                this.m_IconImagePath = value;

                // The name must match the property exactly, or bound controls will not refresh.
                this.RaisePropertyChanged("IconImagePath");
            }
        }

        /// <summary>
        /// Determines the check state of the checkbox
        /// </summary>
        public bool IsChecked
        {
            get => this.m_IsChecked; set
            {
                // This notifies on every assignment, even one that repeats the current value.
                this.m_IsChecked = value;

                this.RaisePropertyChanged("IsChecked");
            }
        }

        /// <summary>
        /// Property used for Sonos current mode
        /// </summary>
        public SonosMode CurrentMode
        {
            get
            {
                return this._currentMode;
            }
            set
            {
                this._currentMode = value;

                // This is raised after the field is stored, so a listener reading CurrentMode sees
                // the new value.
                this.RaisePropertyChanged("CurrentMode");
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Raise a PropertyChanged notification so that the property binding can update itself
        /// </summary>
        /// <param name="propertyName">Name of the property that has changed</param>
        protected virtual void RaisePropertyChanged(string propertyName)
        {
            // Raise the notification
            PropertyChangedEventHandler handler = this.PropertyChanged;
            // Copying the handler to a local first means a listener removed on another thread
            // between the check and the call cannot leave it null. With no listeners, nothing is
            // raised.
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
