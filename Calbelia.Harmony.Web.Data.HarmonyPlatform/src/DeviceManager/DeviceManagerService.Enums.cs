using System;
using System.Net;
using System.Windows;
namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager
{
	[System.FlagsAttribute()]
	[System.Runtime.Serialization.DataContractAttribute(Name = "TransportType", Namespace = "http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	public enum TransportType : int
	{
		[System.Runtime.Serialization.EnumMemberAttribute()]
		None = 0,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Infrared = 1,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		UsbHid = 2,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		HdmiCec = 4,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		BluetoothAvrcp = 8,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		BluetoothHogp = 16,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		BluetoothHid = 32,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		IPControl = 64,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		TCPControl = 128,
	}
	[System.Runtime.Serialization.DataContractAttribute(Name = "UserDeviceSetupState", Namespace = "http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	public enum UserDeviceSetupState : int
	{
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Unknown = 0,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Ready = 1,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		IncorrectModelNumber = 2,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		IncorrectLanguage = 3,
	}
}
