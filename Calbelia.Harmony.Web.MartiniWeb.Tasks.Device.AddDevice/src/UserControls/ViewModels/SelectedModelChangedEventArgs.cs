using System;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels
{
    /// <summary>
    /// The Selected equipment filter Model changed event agrs 
    /// </summary> 
    public class SelectedModelChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectedModelChangedEventArgs"/> class.
        /// </summary>
        /// <param name="value">The value.</param>
        public SelectedModelChangedEventArgs(string value)
        {
            // Stored exactly as passed, with no null or empty check, so listeners must handle a
            // null or empty Model. The private setter makes this the only assignment, so every
            // handler sees one value.
            this.Model = value;
        }

        /// <summary>
        /// Gets or sets the equipment filter Model.
        /// </summary>
        /// <value>
        /// The Model.
        /// </value>
        public string Model { get; private set; }
    }
}
