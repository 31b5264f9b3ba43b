using System;
using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Driver.UnitProperties
{
    /// <summary>
    /// Event data for UnitProperties related events
    /// </summary>
    public class UnitPropertiesEventArgs :  EventArgs
    {
        /// <summary>
        /// The updated Unit properties
        /// </summary>
        public Dictionary<UnitProperty, string> UnitProperties { get; set; }

        /// <summary>
        /// Constructs a new UnitProperties event data instance with associated data
        /// </summary>
        /// <param name="unitProperties">The unit properties to use</param>
        public UnitPropertiesEventArgs(Dictionary<UnitProperty, string> unitProperties)
        {
            // The dictionary is stored by reference, so handlers see later changes made by the
            // sender.
            UnitProperties = unitProperties;
        }
    }
}
