/*
 * Holds static aligned-data state. Parse converts a hex string to bytes and stores it padded with
 * zero bytes up to the next multiple of the alignment size.
 */
namespace Calbelia.Harmony.Web.Driver.Builder.Context
{
  using System;
  using System.Xml.Linq;
  using Utility;

  public static class AlignmentSection
  {
    internal static string m_AlignedtData;
    internal static DependencyManager m_DependencyManager;
    internal static XElement m_AlignmentDefinition;

    public static string GetAlignedData()
    {
      return m_AlignedtData;
    }

    public static XElement GetAlignmentDefinition()
    {
      return m_AlignmentDefinition;
    }

    internal static void Parse(string data, int alignmentDatasize)
    {
      var result = ByteUtility.HexStringToBytes(data);
      var length = result.Length;
      // Example: 5 bytes with a size of 4 give mod 1, so the new array has 5 + 4 - 1 = 8 bytes,
      // the last 3 zero. A size of zero makes the modulo throw.
      var mod = length % alignmentDatasize;
      if (mod > 0)
      {
        var moddedResult = new byte[length + alignmentDatasize - mod];
        Array.Copy(result, 0, moddedResult, 0, result.Length);
        m_AlignedtData = ByteUtility.BytesToHexString(moddedResult);
      }
      else
      {
        // Already aligned input is stored as the original string, not re-encoded.
        m_AlignedtData = data;
      }
    }
  }
}
