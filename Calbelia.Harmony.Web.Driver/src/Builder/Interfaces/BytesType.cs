/*
 * Field encodings by width and form; Unknown comes first, so it is the default value 0.
 */
namespace Calbelia.Harmony.Web.Driver.Builder.Interfaces
{
    public enum BytesType
    {
        Unknown,

        Byte,

        Word,

        TripleBytes,

        DWord,

        String,

        SizedString,

        ByteArray,

        ByteArrayInString,

        PacketsNumberByte,

        PacketsNumberWord
    }
}
