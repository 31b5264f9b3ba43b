using System;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels
{
    /// <summary>
    /// The Selected equipment filter Manufacturer changed event agrs 
    /// </summary> 
    public class SelectedManufacturerChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectedManufacturerChangedEventArgs"/> class.
        /// </summary>
        /// <param name="value">The value.</param>
        public SelectedManufacturerChangedEventArgs(string value)
        {
            // Kept exactly as given, without trimming or a null check, so a null or empty
            // Manufacturer reaches listeners unchanged. Only this constructor assigns it, so the
            // value cannot change between handlers.
            this.Manufacturer = value;
        }

        /// <summary>
        /// Gets or sets the equipment filter Manufacturer.
        /// </summary>
        /// <value>
        /// The Manufacturer.
        /// </value>
        public string Manufacturer { get; private set; }
    }
}
