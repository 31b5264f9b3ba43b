/*
 * Fixed numbering of countries by member name, used as a data contract with XX at 0 and Unknown at
 * 1 ahead of the named codes. DataContractSerializer writes each value by its member name, so
 * renaming a member changes what is sent. Code that casts to and from int relies on the numbers,
 * so renumbering breaks stored or exchanged values. The numbers skip in places. A cast of a
 * skipped or out-of-range number still yields a CountryType, but that value has no name and the
 * serializer rejects it.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// The country of an account or a keyboard locale, by its two-letter code; the numbers are those
    /// of the platform's CountryType, so the two convert into each other by value.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public enum CountryType
    {
        /// <summary>
        /// XX is the default of the type, so a CountryType field that was never assigned holds XX
        /// rather than Unknown.
        /// </summary>
        [EnumMember]
        XX = 0,
        /// <summary>
        /// Unknown is a separate value from XX, so code that wants to treat an unset country and an
        /// unknown one alike has to test for both.
        /// </summary>
        [EnumMember]
        Unknown = 1,
        /// <summary>
        /// The named codes start at 2 and rise by one per member, except at the gaps noted further
        /// on, up to 251.
        /// </summary>
        [EnumMember]
        AF = 2,
        [EnumMember]
        AL = 3,
        [EnumMember]
        DZ = 4,
        [EnumMember]
        AS = 5,
        [EnumMember]
        AD = 6,
        [EnumMember]
        AO = 7,
        [EnumMember]
        AI = 8,
        [EnumMember]
        AQ = 9,
        [EnumMember]
        AG = 10,
        [EnumMember]
        AR = 11,
        [EnumMember]
        AM = 12,
        [EnumMember]
        AW = 13,
        [EnumMember]
        AU = 14,
        [EnumMember]
        AT = 15,
        [EnumMember]
        AZ = 16,
        [EnumMember]
        BS = 17,
        [EnumMember]
        BH = 18,
        [EnumMember]
        BD = 19,
        [EnumMember]
        BB = 20,
        [EnumMember]
        BY = 21,
        [EnumMember]
        BE = 22,
        [EnumMember]
        BZ = 23,
        [EnumMember]
        BJ = 24,
        [EnumMember]
        BM = 25,
        [EnumMember]
        BT = 26,
        [EnumMember]
        BO = 27,
        [EnumMember]
        BA = 28,
        [EnumMember]
        BW = 29,
        [EnumMember]
        BV = 30,
        [EnumMember]
        BR = 31,
        [EnumMember]
        IO = 32,
        [EnumMember]
        BN = 33,
        [EnumMember]
        BG = 34,
        [EnumMember]
        BF = 35,
        [EnumMember]
        BI = 36,
        [EnumMember]
        KH = 37,
        [EnumMember]
        CM = 38,
        /// <summary>
        /// CA at 39 and Canada at 251 are two distinct values.
        /// </summary>
        [EnumMember]
        CA = 39,
        [EnumMember]
        CV = 40,
        [EnumMember]
        KY = 41,
        [EnumMember]
        CF = 42,
        [EnumMember]
        TD = 43,
        [EnumMember]
        CL = 44,
        [EnumMember]
        CN = 45,
        [EnumMember]
        CX = 46,
        [EnumMember]
        CC = 47,
        [EnumMember]
        CO = 48,
        [EnumMember]
        KM = 49,
        [EnumMember]
        CG = 50,
        [EnumMember]
        CD = 51,
        [EnumMember]
        CK = 52,
        [EnumMember]
        CR = 53,
        [EnumMember]
        CI = 54,
        [EnumMember]
        HR = 55,
        /// <summary>
        /// No member has 56. Casting 56 gives an unnamed value whose ToString is "56" and which the
        /// serializer refuses.
        /// </summary>
        [EnumMember]
        CY = 57,
        [EnumMember]
        CZ = 58,
        [EnumMember]
        DK = 59,
        [EnumMember]
        DJ = 60,
        [EnumMember]
        DM = 61,
        [EnumMember]
        DO = 62,
        [EnumMember]
        TL = 63,
        [EnumMember]
        EC = 64,
        [EnumMember]
        EG = 65,
        [EnumMember]
        SV = 66,
        [EnumMember]
        GQ = 67,
        [EnumMember]
        ER = 68,
        [EnumMember]
        EE = 69,
        [EnumMember]
        ET = 70,
        [EnumMember]
        FK = 71,
        [EnumMember]
        FO = 72,
        [EnumMember]
        FJ = 73,
        [EnumMember]
        FI = 74,
        [EnumMember]
        FR = 75,
        [EnumMember]
        GF = 76,
        [EnumMember]
        PF = 77,
        [EnumMember]
        TF = 78,
        [EnumMember]
        GA = 79,
        [EnumMember]
        GM = 80,
        [EnumMember]
        GE = 81,
        [EnumMember]
        DE = 82,
        [EnumMember]
        GH = 83,
        [EnumMember]
        GI = 84,
        [EnumMember]
        GR = 85,
        [EnumMember]
        GL = 86,
        [EnumMember]
        GD = 87,
        [EnumMember]
        GP = 88,
        [EnumMember]
        GU = 89,
        [EnumMember]
        GT = 90,
        [EnumMember]
        GN = 91,
        [EnumMember]
        GW = 92,
        [EnumMember]
        GY = 93,
        [EnumMember]
        HT = 94,
        [EnumMember]
        HM = 95,
        /// <summary>
        /// The numbers go from 95 to 97, so 96 has no member.
        /// </summary>
        [EnumMember]
        HN = 97,
        [EnumMember]
        HK = 98,
        [EnumMember]
        HU = 99,
        [EnumMember]
        IS = 100,
        [EnumMember]
        IN = 101,
        [EnumMember]
        ID = 102,
        /// <summary>
        /// 103 has no member.
        /// </summary>
        [EnumMember]
        IQ = 104,
        [EnumMember]
        IE = 105,
        [EnumMember]
        IL = 106,
        [EnumMember]
        IT = 107,
        [EnumMember]
        JM = 108,
        [EnumMember]
        JP = 109,
        [EnumMember]
        JO = 110,
        [EnumMember]
        KZ = 111,
        [EnumMember]
        KE = 112,
        [EnumMember]
        KI = 113,
        /// <summary>
        /// 114 has no member.
        /// </summary>
        [EnumMember]
        KR = 115,
        [EnumMember]
        KW = 116,
        [EnumMember]
        KG = 117,
        [EnumMember]
        LA = 118,
        [EnumMember]
        LV = 119,
        [EnumMember]
        LB = 120,
        [EnumMember]
        LS = 121,
        [EnumMember]
        LR = 122,
        [EnumMember]
        LY = 123,
        [EnumMember]
        LI = 124,
        [EnumMember]
        LT = 125,
        [EnumMember]
        LU = 126,
        [EnumMember]
        MO = 127,
        [EnumMember]
        MK = 128,
        [EnumMember]
        MG = 129,
        [EnumMember]
        MW = 130,
        [EnumMember]
        MY = 131,
        [EnumMember]
        MV = 132,
        [EnumMember]
        ML = 133,
        [EnumMember]
        MT = 134,
        [EnumMember]
        MH = 135,
        [EnumMember]
        MQ = 136,
        [EnumMember]
        MR = 137,
        [EnumMember]
        MU = 138,
        [EnumMember]
        YT = 139,
        [EnumMember]
        MX = 140,
        [EnumMember]
        FM = 141,
        [EnumMember]
        UM = 142,
        [EnumMember]
        MD = 143,
        [EnumMember]
        MC = 144,
        [EnumMember]
        MN = 145,
        [EnumMember]
        MS = 146,
        [EnumMember]
        MA = 147,
        [EnumMember]
        MZ = 148,
        [EnumMember]
        MM = 149,
        [EnumMember]
        NA = 150,
        [EnumMember]
        NR = 151,
        [EnumMember]
        NP = 152,
        [EnumMember]
        NL = 153,
        [EnumMember]
        AN = 154,
        [EnumMember]
        NC = 155,
        [EnumMember]
        NZ = 156,
        [EnumMember]
        NI = 157,
        [EnumMember]
        NE = 158,
        [EnumMember]
        NG = 159,
        [EnumMember]
        NU = 160,
        [EnumMember]
        NF = 161,
        [EnumMember]
        MP = 162,
        [EnumMember]
        NO = 163,
        [EnumMember]
        OM = 164,
        [EnumMember]
        PK = 165,
        [EnumMember]
        PW = 166,
        /// <summary>
        /// 167 has no member.
        /// </summary>
        [EnumMember]
        PA = 168,
        [EnumMember]
        PG = 169,
        [EnumMember]
        PY = 170,
        [EnumMember]
        PE = 171,
        [EnumMember]
        PH = 172,
        [EnumMember]
        PN = 173,
        [EnumMember]
        PL = 174,
        [EnumMember]
        PT = 175,
        [EnumMember]
        PR = 176,
        [EnumMember]
        QA = 177,
        [EnumMember]
        RE = 178,
        [EnumMember]
        RO = 179,
        [EnumMember]
        RU = 180,
        [EnumMember]
        RW = 181,
        [EnumMember]
        SH = 182,
        [EnumMember]
        KN = 183,
        [EnumMember]
        LC = 184,
        [EnumMember]
        PM = 185,
        [EnumMember]
        VC = 186,
        [EnumMember]
        WS = 187,
        [EnumMember]
        SM = 188,
        [EnumMember]
        ST = 189,
        [EnumMember]
        SA = 190,
        [EnumMember]
        SN = 191,
        [EnumMember]
        SC = 192,
        [EnumMember]
        SL = 193,
        [EnumMember]
        SG = 194,
        [EnumMember]
        SK = 195,
        [EnumMember]
        SI = 196,
        [EnumMember]
        SB = 197,
        [EnumMember]
        SO = 198,
        [EnumMember]
        ZA = 199,
        [EnumMember]
        GS = 200,
        [EnumMember]
        ES = 201,
        [EnumMember]
        LK = 202,
        /// <summary>
        /// 203 has no member.
        /// </summary>
        [EnumMember]
        SR = 204,
        [EnumMember]
        SJ = 205,
        [EnumMember]
        SZ = 206,
        [EnumMember]
        SE = 207,
        [EnumMember]
        CH = 208,
        /// <summary>
        /// 209 has no member.
        /// </summary>
        [EnumMember]
        TW = 210,
        [EnumMember]
        TJ = 211,
        [EnumMember]
        TZ = 212,
        [EnumMember]
        TH = 213,
        [EnumMember]
        TG = 214,
        [EnumMember]
        TK = 215,
        [EnumMember]
        TO = 216,
        [EnumMember]
        TT = 217,
        [EnumMember]
        TN = 218,
        [EnumMember]
        TR = 219,
        [EnumMember]
        TM = 220,
        [EnumMember]
        TC = 221,
        [EnumMember]
        TV = 222,
        [EnumMember]
        UG = 223,
        [EnumMember]
        UA = 224,
        [EnumMember]
        AE = 225,
        /// <summary>
        /// UK is the name serialized for 226, and Enum.Parse accepts "UK" for it.
        /// </summary>
        [EnumMember]
        UK = 226,
        /// <summary>
        /// Because of the gaps, a member's value is not its position in the list. An array indexed
        /// by value must be sized for the highest value, 251, plus one.
        /// </summary>
        [EnumMember]
        US = 227,
        [EnumMember]
        UY = 228,
        [EnumMember]
        UZ = 229,
        [EnumMember]
        VU = 230,
        [EnumMember]
        VA = 231,
        [EnumMember]
        VE = 232,
        [EnumMember]
        VN = 233,
        [EnumMember]
        VG = 234,
        [EnumMember]
        VI = 235,
        [EnumMember]
        WF = 236,
        [EnumMember]
        EH = 237,
        [EnumMember]
        YE = 238,
        /// <summary>
        /// 239 and 240 have no member, so the numbers jump from YE at 238 to ZM at 241.
        /// </summary>
        [EnumMember]
        ZM = 241,
        [EnumMember]
        ZW = 242,
        /// <summary>
        /// Members from 243 on take the next number after the highest one before them. Adding
        /// another the same way, at 252, keeps every existing value unchanged.
        /// </summary>
        [EnumMember]
        AX = 243,
        [EnumMember]
        BL = 244,
        [EnumMember]
        GG = 245,
        [EnumMember]
        IM = 246,
        [EnumMember]
        JE = 247,
        [EnumMember]
        ME = 248,
        [EnumMember]
        MF = 249,
        [EnumMember]
        RS = 250,
        /// <summary>
        /// Canada at 251 is distinct from CA at 39. The two compare unequal, convert to different
        /// ints and serialize under different names, so code that matches one does not match the
        /// other.
        /// </summary>
        [EnumMember]
        Canada = 251
    }
}
