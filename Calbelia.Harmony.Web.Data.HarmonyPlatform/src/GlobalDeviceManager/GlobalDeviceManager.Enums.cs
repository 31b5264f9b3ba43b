using System.Windows;
namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager
{
	[System.Runtime.Serialization.DataContractAttribute(Name="ControlType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contract" +
		"s.Data")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	public enum ControlType : int
    {
		[System.Runtime.Serialization.EnumMemberAttribute()]
		IR = 0,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		HID = 1,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		CEC = 2,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		TCP = 3,
    }
	[System.Runtime.Serialization.DataContractAttribute(Name="CountryType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contract" +
		"s.Data")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	public enum CountryType : int
    {
		[System.Runtime.Serialization.EnumMemberAttribute()]
		XX = 0,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Unknown = 1,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		AF = 2,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		AL = 3,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		DZ = 4,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		AS = 5,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		AD = 6,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		AO = 7,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		AI = 8,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		AQ = 9,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		AG = 10,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		AR = 11,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		AM = 12,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		AW = 13,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		AU = 14,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		AT = 15,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		AZ = 16,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		BS = 17,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		BH = 18,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		BD = 19,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		BB = 20,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		BY = 21,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		BE = 22,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		BZ = 23,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		BJ = 24,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		BM = 25,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		BT = 26,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		BO = 27,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		BA = 28,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		BW = 29,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		BV = 30,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		BR = 31,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		IO = 32,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		BN = 33,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		BG = 34,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		BF = 35,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		BI = 36,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		KH = 37,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		CM = 38,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		CA = 39,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		CV = 40,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		KY = 41,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		CF = 42,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		TD = 43,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		CL = 44,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		CN = 45,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		CX = 46,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		CC = 47,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		CO = 48,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		KM = 49,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		CG = 50,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		CD = 51,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		CK = 52,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		CR = 53,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		CI = 54,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		HR = 55,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		CY = 57,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		CZ = 58,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		DK = 59,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		DJ = 60,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		DM = 61,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		DO = 62,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		TL = 63,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		EC = 64,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		EG = 65,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		SV = 66,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		GQ = 67,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		ER = 68,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		EE = 69,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		ET = 70,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		FK = 71,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		FO = 72,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		FJ = 73,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		FI = 74,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		FR = 75,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		GF = 76,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		PF = 77,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		TF = 78,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		GA = 79,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		GM = 80,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		GE = 81,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		DE = 82,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		GH = 83,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		GI = 84,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		GR = 85,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		GL = 86,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		GD = 87,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		GP = 88,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		GU = 89,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		GT = 90,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		GN = 91,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		GW = 92,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		GY = 93,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		HT = 94,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		HM = 95,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		HN = 97,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		HK = 98,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		HU = 99,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		IS = 100,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		IN = 101,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		ID = 102,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		IQ = 104,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		IE = 105,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		IL = 106,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		IT = 107,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		JM = 108,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		JP = 109,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		JO = 110,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		KZ = 111,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		KE = 112,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		KI = 113,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		KR = 115,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		KW = 116,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		KG = 117,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		LA = 118,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		LV = 119,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		LB = 120,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		LS = 121,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		LR = 122,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		LY = 123,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		LI = 124,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		LT = 125,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		LU = 126,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		MO = 127,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		MK = 128,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		MG = 129,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		MW = 130,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		MY = 131,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		MV = 132,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		ML = 133,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		MT = 134,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		MH = 135,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		MQ = 136,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		MR = 137,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		MU = 138,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		YT = 139,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		MX = 140,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		FM = 141,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		UM = 142,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		MD = 143,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		MC = 144,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		MN = 145,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		MS = 146,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		MA = 147,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		MZ = 148,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		MM = 149,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		NA = 150,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		NR = 151,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		NP = 152,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		NL = 153,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		AN = 154,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		NC = 155,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		NZ = 156,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		NI = 157,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		NE = 158,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		NG = 159,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		NU = 160,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		NF = 161,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		MP = 162,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		NO = 163,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		OM = 164,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		PK = 165,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		PW = 166,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		PA = 168,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		PG = 169,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		PY = 170,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		PE = 171,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		PH = 172,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		PN = 173,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		PL = 174,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		PT = 175,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		PR = 176,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		QA = 177,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		RE = 178,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		RO = 179,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		RU = 180,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		RW = 181,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		SH = 182,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		KN = 183,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		LC = 184,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		PM = 185,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		VC = 186,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		WS = 187,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		SM = 188,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		ST = 189,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		SA = 190,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		SN = 191,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		SC = 192,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		SL = 193,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		SG = 194,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		SK = 195,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		SI = 196,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		SB = 197,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		SO = 198,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		ZA = 199,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		GS = 200,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		ES = 201,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		LK = 202,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		SR = 204,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		SJ = 205,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		SZ = 206,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		SE = 207,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		CH = 208,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		TW = 210,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		TJ = 211,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		TZ = 212,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		TH = 213,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		TG = 214,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		TK = 215,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		TO = 216,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		TT = 217,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		TN = 218,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		TR = 219,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		TM = 220,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		TC = 221,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		TV = 222,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		UG = 223,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		UA = 224,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		AE = 225,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		UK = 226,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		US = 227,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		UY = 228,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		UZ = 229,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		VU = 230,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		VA = 231,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		VE = 232,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		VN = 233,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		VG = 234,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		VI = 235,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		WF = 236,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		EH = 237,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		YE = 238,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		ZM = 241,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		ZW = 242,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		AX = 243,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		BL = 244,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		GG = 245,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		IM = 246,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		JE = 247,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		ME = 248,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		MF = 249,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		RS = 250,
	}
	[System.Runtime.Serialization.DataContractAttribute(Name="DeviceCapabilityType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common." +
		"Contracts.Data")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	public enum DeviceCapabilityType : int
    {
		[System.Runtime.Serialization.EnumMemberAttribute()]
		None = 0,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Volume = 1,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Display = 2,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		ChangingChannel = 3,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		PlayGame = 4,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		PlayMedia = 5,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		PlayMovie = 6,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		RunCalbeliaGoogleTV = 7,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		InputSwitching = 8,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		ControlsNetflix = 9,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		AccessInternet = 10,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		VideoCalling = 11,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		ControlsAppleTV = 12,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		ControlsRoku = 13,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		AutomationGateway = 14,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		HomeControl = 34,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Amplifier = 35,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		ZigBee = 36,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		ZWave = 37,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Module = 38,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Lock = 39,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Thermostat = 40,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Sensor = 41,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Dimmer = 42,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Switch = 43,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Lightbulb = 44,
	}
	[System.Runtime.Serialization.DataContractAttribute(Name="DeviceCategory", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Cont" +
		"racts.Data")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	public enum DeviceCategory : int
    {
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Any = 0,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		AudioVideoReceiver = 1,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		SetTopBox = 2,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Television = 3,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		BluRayDvdPlayer = 4,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		CompansionBox = 5,
	}
	[System.Runtime.Serialization.DataContractAttribute(Name="DeviceSetupState", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contra" +
		"cts.Data")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	public enum DeviceSetupState : int
    {
		[System.Runtime.Serialization.EnumMemberAttribute()]
		PartiallySetup = 0,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Setup = 1,
	}
}
