namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using Calbelia.Harmony.Web.Data.Web;
    using Calbelia.Harmony.Web.Library.Common;

    /// <summary>
    /// Interface for device type resolvers that handle mutually exclusive and single-select device type decisions.
    /// </summary>
    public interface IDeviceTypeResolver : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the display text key for the resolved value.
        /// </summary>
        string DisplayKey { get; }

        /// <summary>
        /// Gets the header key for the resolver.
        /// </summary>
        string HeaderKey { get; }

        /// <summary>
        /// Gets the key for the "none" option.
        /// </summary>
        string NoneOptionKey { get; }

        /// <summary>
        /// Gets a value indicating whether the resolver has a resolved value.
        /// </summary>
        bool HasResolution { get; }

        /// <summary>
        /// Gets a value indicating whether the resolver is mutually exclusive.
        /// </summary>
        bool IsMutuallyExclusive { get; }

        /// <summary>
        /// Gets the resolved device type value.
        /// </summary>
        DeviceType ResolvedValue { get; }

        /// <summary>
        /// Gets the items collection.
        /// </summary>
        List<ResolverSelectableItem> Items { get; }

        /// <summary>
        /// Gets a value indicating whether the resolver has a "none" option.
        /// </summary>
        bool HasNoneOption { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the "none" option is selected.
        /// </summary>
        bool IsNoneOptionSelected { get; set; }

        /// <summary>
        /// Clears all selected items in the resolver.
        /// </summary>
        void ClearSelectedItems();

        /// <summary>
        /// Resets the resolver to its default state.
        /// </summary>
        void ResetToDefaults();
    }
}
