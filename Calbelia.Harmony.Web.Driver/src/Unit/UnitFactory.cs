/*
 * Static helpers wrap UnitIdentifiers in UnitImplementation instances and split a combined device
 * string into identifiers. The constants define that string's format: devices are separated by
 * "||", attributes within a device by ";;" and a key from its value by "=".
 */
using System.Collections.Generic;
using Calbelia.Harmony.Web.Driver.Task;

namespace Calbelia.Harmony.Web.Driver.Unit
{
    public sealed class UnitFactory
    {
        public const string ConstantHarmony = "harmony";
        public const string ConstantGin = "gin";
        public const string ConstantEight = "lorvivel";
        public const string ConstantSix = "670";
        public const string ConstantFive = "510";
        public const string ConstantMolson = "molson";
        public const string ConstantDeviceSeparator = "||";
        public const string ConstantAttributeSeparator = ";;";
        public const string ConstantKeyValueSeparator = "=";
        public const string ConstantKeyDeviceId = "device_id";
        public const string ConstantKeyToken = "token";
        public const string ConstantKeyVendorId = "vendor_id";
        public const string ConstantKeyProductId = "product_id";
        public const string ConstantKeyInputReportLength = "input_report_length";
        public const string ConstantKeyOutputReportLength = "output_report_length";
        public const string ConstantKeyBcdVersionNumber = "bcd_version_number";
        /// <summary>
        /// The private constructor keeps the class static-only.
        /// </summary>
        private UnitFactory() { }
        public static UnitImplementation CreateUnit(UnitIdentifier id, ISimpleDummyEngineConnector connector)
        {
            return new UnitImplementation(id, connector);
        }
        /// <summary>
        /// Same as the two-argument overload with a null connector.
        /// </summary>
        public static UnitImplementation CreateUnit(UnitIdentifier id)
        {
            return CreateUnit(id, null);
        }
        /// <summary>
        /// Example: "device_id=A;;token=x||device_id=B" yields two identifiers, whose Id values are
        /// "device_id=A;;token=x" and "device_id=B". Because of RemoveEmptyEntries, "||" at either
        /// end or doubled adds no empty identifier, and null or empty input gives an empty list.
        /// </summary>
        public static ICollection<UnitIdentifier> CreateUnitIdentifierList(string devicesInfo)
        {
            ICollection<UnitIdentifier> deviceList = new List<UnitIdentifier>();
            if (devicesInfo != null && devicesInfo.Length > 0)
            {
                string[] devices = devicesInfo.Split(new string[] { ConstantDeviceSeparator }, System.StringSplitOptions.RemoveEmptyEntries);
                for (int index = 0; index < devices.Length; ++index)
                {
                    deviceList.Add(new UnitIdentifier(devices[index]));
                }
            }
            return deviceList;
        }
    }
}
