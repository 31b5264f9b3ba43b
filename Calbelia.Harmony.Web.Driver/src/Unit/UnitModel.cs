/*
 * Describes a remote's model: USB vendor and product ids, skin id, firmware and hardware details,
 * and a codename. Instances are built from device attributes through ParseDeviceInfo, which passes
 * the ids through a hex conversion and derives SkinId from the BCD version number, or directly
 * from ids and a skin. Equality and hashing use SkinId alone, which is how UnitManager matches a
 * detected unit against its supported list. A static skin-to-model-id table, filled by AddModelId,
 * lets ModelId return a mapped id in place of the skin.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Calbelia.Harmony.Web.Driver.Utility;

namespace Calbelia.Harmony.Web.Driver.Unit
{
    /// <summary>
    /// Gets unit info from 'dummy info'
    /// </summary>
    public class UnitModel : IEquatable<UnitModel>
    {
        private const string ConstantVersionSeparator = ".";
        public const string ConstantVersionDefault = "0";
        public const string ConstantUnitFirmwareVersion = "fw_ver";
        public const string ConstantUnitFirmwareVersionMajor = "fw_ver_major";
        public const string ConstantUnitFirmwareVersionMinor = "fw_ver_minor";
        public const string ConstantUnitHardwareRev = "hw_ver";
        public const string ConstantUnitHardwareRevMajor = "hw_ver_major";
        public const string ConstantUnitHardwareRevMinor = "hw_ver_minor";
        public const string ConstantUnitFirmwareType = "fw_type";
        public const string ConstantUnitArchitectureId = "arch";
        public const string ConstantUnitSkinId = "skin";
        public const string ConstantUnitFlashId = "flash_id";
        public const string ConstantUnitFlashManufacturingId = "flash_mfg_id";
        public const string ConstantUnitSerialNumber= "serial_number";

        /// <summary>
        /// Static, so a mapping added through any instance applies to every UnitModel. It is
        /// created on the first AddModelId call.
        /// </summary>
        private static Dictionary<string, string> SkinToModelId;

        /// <summary>
        /// Replaces any existing mapping for the same skin rather than throwing on a duplicate key.
        /// </summary>
        public void AddModelId(string skin, string modelId)
        {
            if (SkinToModelId == null)
            {
                SkinToModelId = new Dictionary<string, string>();
            }

            if (SkinToModelId.ContainsKey(skin))
            {
                SkinToModelId.Remove(skin);
            }

            SkinToModelId.Add(skin, modelId);
        }

        public UnitModel()
        {
        }

        public UnitModel(Dictionary<string, string> deviceAttributes)
        {
            ParseDeviceInfo(deviceAttributes);
        }

        public UnitModel(string vendorId, string productId, string skinId)
        {
            VendorId = vendorId;
            ProductId = productId;
            SkinId = skinId;
        }

        public UnitModel(string vendorId, string productId, string skinId, string name)
        {
            VendorId = vendorId;
            ProductId = productId;
            SkinId = skinId;
            Codename = name;
        }

        public UnitModel(string skinId)
        {
            SkinId = skinId;
        }

        #region Codename Property

        public string Codename
        {
            get;
            set;
        }
        #endregion

        #region VendorId Property

        public string VendorId
        {
            get;
            set;
        }

        #endregion

        #region ProductId Property

        public string ProductId
        {
            get;
            set;
        }
        #endregion

        #region SkinId Property

        public string SkinId
        {
            get;
            set;
        }

        #endregion

        #region ArchitectureId Property

        public string ArchitectureId
        {
            get;
            set;
        }

        #endregion

        #region FirmwareVersion Property

        public string FirmwareVersion
        {
            get;
            set;
        }

        #endregion

        #region HardwareRevision Property

        public string HardwareRevision
        {
            get;
            set;
        }

        #endregion

        #region FlashId Property

        public string FlashId
        {
            get;
            set;
        }

        #endregion

        #region FlashManufacturingId Property

        public string FlashMfgId
        {
            get;
            set;
        }

        #endregion

        #region FirmwareType Property

        public FirmwareType FirmwareType
        {
            get;
            set;
        }

        #endregion

        #region ModelId Property

        /// <summary>
        /// Falls back to SkinId when no table exists or the skin has no mapping. For example, after
        /// AddModelId("45", "X"), a model with SkinId "45" reports "X" and one with SkinId "46"
        /// reports "46".
        /// </summary>
        public string ModelId
        {
            get
            {
                if (SkinToModelId == null)
                {
                    return SkinId;
                }

                if (SkinToModelId.ContainsKey(SkinId))
                {
                    return SkinToModelId[SkinId];
                }

                return SkinId;
            }
        }

        #endregion

        #region Equals, HashCode, Comparer

        public static UnitModelComparer ModelComparer()
        {
            return new UnitModelComparer();
        }

        /// <summary>
        /// Two models are equal when their SkinId strings match, whatever their vendor, product or
        /// firmware fields hold. Two models whose SkinId is null also count as equal.
        /// </summary>
        public bool Equals(UnitModel other)
        {
            if (other != null)
            {
                if (other.SkinId == this.SkinId)
                {
                    return true;
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            // SkinId can be null after the parameterless constructor; such models hash to zero.
            return SkinId == null ? 0 : SkinId.GetHashCode();
        }

        #endregion

        public static string GetFirmwareVersion(string major, string minor)
        {
            return major + ConstantVersionSeparator + minor;
        }

        /// <summary>
        /// Always appends ".0": GetHardwareRev("2", "1") gives "2.1.0", while
        /// GetFirmwareVersion("2", "1") gives "2.1".
        /// </summary>
        public static string GetHardwareRev(string major, string minor)
        {
            return major + ConstantVersionSeparator + minor + ".0";
        }

        /// <summary>
        /// Only a two-character raw value is split, so "21" becomes "2.1"; a value of any other
        /// length comes back unchanged.
        /// </summary>
        public static string GetHardwareRev(string rawVersion)
        {
            if (rawVersion.Length == 2)
            {
                return rawVersion[0] + ConstantVersionSeparator + rawVersion[1];
            }

            return rawVersion;
        }
        /// <summary>
        /// Each attribute is optional, and a missing key leaves the matching property as it was.
        /// Ids already starting with "0x" (a case-sensitive check) are kept as given; any others
        /// are passed through StringUtility.ConvertToHex.
        /// </summary>
        internal void ParseDeviceInfo(Dictionary<string, string> deviceAttributes)
        {
            if (deviceAttributes.ContainsKey("vendor_id"))
            {
                VendorId = deviceAttributes["vendor_id"];

                if (!VendorId.StartsWith("0x", StringComparison.Ordinal))
                {
                    VendorId = StringUtility.ConvertToHex(VendorId);
                }
            }

            if (deviceAttributes.ContainsKey("product_id"))
            {
                ProductId = deviceAttributes["product_id"];

                if (!ProductId.StartsWith("0x", StringComparison.Ordinal))
                {
                    ProductId = StringUtility.ConvertToHex(ProductId);
                }
            }

            if (deviceAttributes.ContainsKey("bcd_version_number"))
            {
                // The BCD attribute is read as a decimal integer string before its digits are
                // split.
                ParseSkinFromBCD(Convert.ToInt32(deviceAttributes["bcd_version_number"], CultureInfo.CurrentCulture));
            }
        }

        /// <summary>
        /// Treats the version as four 4-bit digits. When the top digit is nonzero, the lower three
        /// digits form a decimal skin: 4660 (0x1234) gives 2*100 + 3*10 + 4 = 234. When the top
        /// digit is zero, the low byte is used as a plain number: 291 (0x0123) gives 0x23 = 35, not
        /// 123.
        /// </summary>
        private void ParseSkinFromBCD(int version)
        {
            int skinId = -1;
            int firstByte = (version >> 12) & 0x0F;

            if (firstByte > 0)
            {
                skinId = (((version >> 8) & 0x0F) * 100) + (((version >> 4) & 0x0F) * 10) + ((version) & 0x0F);
            }

            if (skinId == -1)
            {
                skinId = version & 0xFF;
            }

            SkinId = Convert.ToString(skinId, CultureInfo.CurrentCulture);
        }
    }
}
