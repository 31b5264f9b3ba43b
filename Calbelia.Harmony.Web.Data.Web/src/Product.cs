/*
 * Describes a remote product as a data contract: identifiers, names, connection and hosting flags,
 * limits on devices, activities and favourite channels, settings, screens, pairings, keyboards and
 * supported capabilities. Every notifying setter raises PropertyChanged only when object.Equals
 * reports a change. Name also copies its value into HarmonyModelName, so both hold the same text
 * right after Name changes. The derived members store nothing and read this state:
 * HarmonyModelNameWithRegion formats the model name with the region, IsWhiteProduct tests the
 * identifier, and HasCapability searches SupportedCapabilities by name and status.
 */
using System;
using Calbelia.Harmony.Web.Data.Web.Attributes;
using Calbelia.Harmony.Web.Data.Web.ProductManager;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// A remote product: its names, its limits, its screens and the capabilities it supports.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class Product : INotifyPropertyChanged
    {
        private string m_ProductIdentifier;
        private string m_OriginalProductIdentifier;
        private string m_DisplayName;
        private string m_ProSKUDisplayName;
        private string m_ProductFamily;
        private string m_HarmonyModelName;
        private bool m_IsAlwaysConnected;
        private bool m_IsEnabled;
        private bool m_IsHosted;
        private bool m_IsStaticLocation;
        /// <summary>
        /// Both are nullable and set independently; nothing here requires one when the other is
        /// set, or checks that either is positive.
        /// </summary>
        private int? m_MaxDevicesPerTimePeriod;
        private int? m_MinutesPerTimePeriod;
        private int m_NumOfAddDevice;
        private int m_ProductId;
        private ObservableCollection<ProductSetting> m_ProductSettings;
        private int m_DefaultMode;
        private int m_SkinId;
        /// <summary>
        /// Region's text also goes into HarmonyModelNameWithRegion, which raises no change of its
        /// own when Region or HarmonyModelName changes.
        /// </summary>
        private Region m_Region;
        /// <summary>
        /// Unlike MaxActivities, this and MaxFavoriteChannels are plain ints, so a value missing
        /// from the received data reads as zero rather than null.
        /// </summary>
        private int m_MaxDevicesPerAccount;
        private int? m_MaxActivities;
        private int m_MaxFavoriteChannels;
        private ObservableCollection<Display> m_Displays;
        /// <summary>
        /// The int keys are unique, so each key maps to one string. The setter compares the
        /// dictionary by reference, so editing entries in place raises nothing.
        /// </summary>
        private Dictionary<int,string> m_Pairings;
        /// <summary>
        /// HasCapability reads this list at call time; when it is null, the method answers false.
        /// </summary>
        private ObservableCollection<ProductCapability> m_SupportedCapabilities;

        [DataMember]
        public string ProductIdentifier
        {
            get { return this.m_ProductIdentifier; }
            set
            {
                if (!object.Equals(this.m_ProductIdentifier, value))
                {
                    this.m_ProductIdentifier = value;
                    this.OnPropertyChanged("ProductIdentifier");
                }
            }
        }

        [DataMember]
        public string OriginalProductIdentifier
        {
            get { return this.m_OriginalProductIdentifier; }
            set
            {
                if (!object.Equals(this.m_OriginalProductIdentifier, value))
                {
                    this.m_OriginalProductIdentifier = value;
                    this.OnPropertyChanged("OriginalProductIdentifier");
                }
            }
        }

        [DataMember]
        public string DisplayName
        {
            get { return this.m_DisplayName; }
            set
            {
                if (!object.Equals(this.m_DisplayName, value))
                {
                    this.m_DisplayName = value;
                    this.OnPropertyChanged("DisplayName");
                }
            }
        }

        [DataMember]
        public string ProSKUDisplayName
        {
            get { return this.m_ProSKUDisplayName; }
            set
            {
                if (!object.Equals(this.m_ProSKUDisplayName, value))
                {
                    this.m_ProSKUDisplayName = value;
                    this.OnPropertyChanged("ProSKUDisplayName");
                }
            }
        }

        [DataMember]
        public string ProductFamily
        {
            get { return this.m_ProductFamily; }
            set
            {
                if (!object.Equals(this.m_ProductFamily, value))
                {
                    this.m_ProductFamily = value;
                    this.OnPropertyChanged("ProductFamily");
                }
            }
        }

        /// <summary>
        /// The platform sends the model name as the product's Name.
        /// </summary>
        [DataMember]
        [HPPropertyName("Name")]
        public string HarmonyModelName
        {
            get { return this.m_HarmonyModelName; }
            set
            {
                // Set directly or through Name. When set through Name, this check stops a second
                // notification if the model name already matches.
                if (!object.Equals(this.m_HarmonyModelName, value))
                {
                    this.m_HarmonyModelName = value;
                    this.OnPropertyChanged("HarmonyModelName");
                }
            }
        }

        [DataMember]
        public bool IsAlwaysConnected
        {
            get { return this.m_IsAlwaysConnected; }
            set
            {
                if (!object.Equals(this.m_IsAlwaysConnected, value))
                {
                    this.m_IsAlwaysConnected = value;
                    this.OnPropertyChanged("IsAlwaysConnected");
                }
            }
        }

        [DataMember]
        public bool IsEnabled
        {
            get { return this.m_IsEnabled; }
            set
            {
                if (!object.Equals(this.m_IsEnabled, value))
                {
                    this.m_IsEnabled = value;
                    this.OnPropertyChanged("IsEnabled");
                }
            }
        }

        [DataMember]
        public bool IsHosted
        {
            get { return this.m_IsHosted; }
            set
            {
                if (!object.Equals(this.m_IsHosted, value))
                {
                    this.m_IsHosted = value;
                    this.OnPropertyChanged("IsHosted");
                }
            }
        }

        [DataMember]
        public bool IsStaticLocation
        {
            get { return this.m_IsStaticLocation; }
            set
            {
                if (!object.Equals(this.m_IsStaticLocation, value))
                {
                    this.m_IsStaticLocation = value;
                    this.OnPropertyChanged("IsStaticLocation");
                }
            }
        }

        [DataMember]
        public int? MaxDevicesPerTimePeriod
        {
            get { return this.m_MaxDevicesPerTimePeriod; }
            set
            {
                if (!object.Equals(this.m_MaxDevicesPerTimePeriod, value))
                {
                    this.m_MaxDevicesPerTimePeriod = value;
                    this.OnPropertyChanged("MaxDevicesPerTimePeriod");
                }
            }
        }

        [DataMember]
        public int? MinutesPerTimePeriod
        {
            get { return this.m_MinutesPerTimePeriod; }
            set
            {
                if (!object.Equals(this.m_MinutesPerTimePeriod, value))
                {
                    this.m_MinutesPerTimePeriod = value;
                    this.OnPropertyChanged("MinutesPerTimePeriod");
                }
            }
        }

        [DataMember]
        public int NumOfAddDevice
        {
            get { return this.m_NumOfAddDevice; }
            set
            {
                if (!object.Equals(this.m_NumOfAddDevice, value))
                {
                    this.m_NumOfAddDevice = value;
                    this.OnPropertyChanged("NumOfAddDevice");
                }
            }
        }

        [DataMember]
        public int ProductId
        {
            get { return this.m_ProductId; }
            set
            {
                if (!object.Equals(this.m_ProductId, value))
                {
                    this.m_ProductId = value;
                    this.OnPropertyChanged("ProductId");
                }
            }
        }

        [DataMember]
        public ObservableCollection<ProductSetting> ProductSettings
        {
            get { return this.m_ProductSettings; }
            set
            {
                if (!object.Equals(this.m_ProductSettings, value))
                {
                    this.m_ProductSettings = value;
                    this.OnPropertyChanged("ProductSettings");
                }
            }
        }

        [DataMember]
        public int DefaultMode
        {
            get { return this.m_DefaultMode; }
            set
            {
                if (!object.Equals(this.m_DefaultMode, value))
                {
                    this.m_DefaultMode = value;
                    this.OnPropertyChanged("DefaultMode");
                }
            }
        }

        [DataMember]
        public int SkinId
        {
            get { return this.m_SkinId; }
            set
            {
                if (!object.Equals(this.m_SkinId, value))
                {
                    this.m_SkinId = value;
                    this.OnPropertyChanged("SkinId");
                }
            }
        }

        [DataMember]
        public Region Region
        {
            get { return this.m_Region; }
            set
            {
                if (!object.Equals(this.m_Region, value))
                {
                    this.m_Region = value;
                    this.OnPropertyChanged("Region");
                }
            }
        }

        [DataMember]
        public int MaxDevicesPerAccount
        {
            get { return this.m_MaxDevicesPerAccount; }
            set
            {
                if (!object.Equals(this.m_MaxDevicesPerAccount, value))
                {
                    this.m_MaxDevicesPerAccount = value;
                    this.OnPropertyChanged("MaxDevicesPerAccount");
                }
            }
        }

        [DataMember]
        public int? MaxActivities
        {
            get { return this.m_MaxActivities; }
            set
            {
                if (!object.Equals(this.m_MaxActivities, value))
                {
                    this.m_MaxActivities = value;
                    this.OnPropertyChanged("MaxActivities");
                }
            }
        }

        [DataMember]
        public int MaxFavoriteChannels
        {
            get { return this.m_MaxFavoriteChannels; }
            set
            {
                if (!object.Equals(this.m_MaxFavoriteChannels, value))
                {
                    this.m_MaxFavoriteChannels = value;
                    this.OnPropertyChanged("MaxFavoriteChannels");
                }
            }
        }

        [DataMember]
        public ObservableCollection<Display> Displays
        {
            get { return this.m_Displays; }
            set
            {
                if (!object.Equals(this.m_Displays, value))
                {
                    this.m_Displays = value;
                    this.OnPropertyChanged("Displays");
                }
            }
        }

        [DataMember]
        public Dictionary<int,string> Pairings
        {
            get { return this.m_Pairings; }
            set
            {
                if (!object.Equals(this.m_Pairings, value))
                {
                    this.m_Pairings = value;
                    this.OnPropertyChanged("Pairings");
                }
            }
        }

        [DataMember]
        public ObservableCollection<ProductCapability> SupportedCapabilities
        {
            get { return this.m_SupportedCapabilities; }
            set
            {
                if (!object.Equals(this.m_SupportedCapabilities, value))
                {
                    this.m_SupportedCapabilities = value;
                    this.OnPropertyChanged("SupportedCapabilities");
                }
            }
        }

        /// <summary>
        /// The model name followed by the region, for the products whose pictures differ by region.
        /// </summary>
        public string HarmonyModelNameWithRegion
        {
            // string.Format writes a null HarmonyModelName as empty text, so with no model name
            // the result starts with the underscore; Region is formatted by its ToString. Example:
            // model "M" and a Region whose text is "R" give "M_R".
            get { return string.Format("{0}_{1}", this.HarmonyModelName, this.Region); }
        }

        /// <summary>
        /// The white editions of the product.
        /// </summary>
        public bool IsWhiteProduct
        {
            // Exact, case-sensitive match against the two identifiers; any other value gives
            // false, and null gives false through the first test.
            get { return this.ProductIdentifier != null && (this.ProductIdentifier == "106.108" || this.ProductIdentifier == "106.109"); }
        }

        /// <summary>
        /// Whether the product supports the capability: one of its SupportedCapabilities has the
        /// capability's name and is not disabled.
        /// </summary>
        public bool HasCapability(SupportedCapability capability)
        {
            // A product with no capability list supports nothing, and the method returns false
            // rather than throwing.
            if (this.SupportedCapabilities == null)
            {
                return false;
            }

            // The capability is matched by its ToString text, ignoring case, so names in
            // SupportedCapabilities must spell it the same way apart from case.
            string name = capability.ToString();
            // Null entries are skipped. A null Status becomes empty text and counts as enabled;
            // only a Status equal to "disabled", in any case, rules an entry out. Example: an
            // entry with Name "keyboard" and Status "Disabled" gives false unless another entry of
            // that name is enabled.
            return this.SupportedCapabilities.Any(cap => cap != null
                && string.Equals(cap.Name, name, StringComparison.OrdinalIgnoreCase)
                && !(cap.Status ?? string.Empty).Equals("disabled", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// HasCapability with the callers' ignoreManualSetup flag; the product's capability list
        /// carries no manual-setup state, so the answer is the same either way.
        /// </summary>
        public bool HasCapability(SupportedCapability capability, bool ignoreManualSetup)
        {
            return this.HasCapability(capability);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every notifying setter calls this with its property's exact name; nothing is raised for
        /// the derived members or for the auto-properties at the end.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private string m_Name;

        /// <summary>
        /// The serializer handles members alphabetically when no Order is given, so
        /// HarmonyModelName is set before Name. A non-null Name then overwrites it, while a null
        /// Name leaves it as received.
        /// </summary>
        [DataMember]
        public string Name
        {
            get { return this.m_Name; }
            set
            {
                // Only a real change to Name reaches this block. If HarmonyModelName is later set
                // on its own, the two can differ until Name changes again.
                if (!object.Equals(this.m_Name, value))
                {
                    this.m_Name = value;
                    this.OnPropertyChanged("Name");
                    // the platform's Name is the model name too (HarmonyModelName), which the
                    // conversion, taking the same-named property, does not fill
                    this.HarmonyModelName = value;
                }
            }
        }

        private ObservableCollection<ProductKeyboard> m_Keyboards;

        /// <summary>
        /// The keyboards that come with the product, by their layouts.
        /// </summary>
        [DataMember]
        public ObservableCollection<ProductKeyboard> Keyboards
        {
            get { return this.m_Keyboards; }
            set
            {
                // Compared by reference like the other collections: replacing the collection
                // notifies, but adding keyboards to it does not.
                if (!object.Equals(this.m_Keyboards, value))
                {
                    this.m_Keyboards = value;
                    this.OnPropertyChanged("Keyboards");
                }
            }
        }
    

        /// <summary>
        /// The platform's product also names how its remote compiles a configuration, its maker and
        /// which devices fill which roles; the client reads none of them, but converting the
        /// platform's product needs a place for each.
        /// </summary>
        [DataMember]
        public CompilerArchitecture CompilerArchitecture { get; set; }

        /// <summary>
        /// Plain auto-properties: assigning Manufacturer, CompilerArchitecture or Mapping raises no
        /// PropertyChanged.
        /// </summary>
        [DataMember]
        public Manufacturer Manufacturer { get; set; }

        /// <summary>
        /// Each role maps to one collection of device identifiers, since dictionary keys are
        /// unique; the property stays null until something assigns it.
        /// </summary>
        [DataMember]
        public Dictionary<AbstractActivityRole, ObservableCollection<DeviceId>> Mapping { get; set; }
    }
}
