using System.Collections.Generic;
    
namespace Calbelia.Harmony.Web.Data.DesktopServices.Service
{
  /// <remarks>
  /// IMPORTANT:  The codes sent by the Hub will be DS0xxx to DS9xxx (corresponding to DS.NET Assembly.
  /// The capturing of Windows Services and all other codes represent the codes generated on the client.
  /// </remarks> 
  public static class DsErrorCodes
  {
    /// <summary>
    /// Under Windows, this code does not mean the are no errors.
    /// It is just generic code for not parsing the error generated and
    /// all text will be parsed.
    /// </summary>
    public static readonly string DS0000 = "DS0000";

    /// <summary>
    /// Under Windows, this code does not mean the are no errors.
    /// It is just generic code for not parsing the error generated and
    /// all text will be parsed.
    /// </summary>
    public static readonly string DS0100 = "DS0100";


    public static readonly string DS0103 = "DS0103";


    public static readonly string DS0200 = "DS0200";

    public static readonly string DS0500 = "DS0500";

    public static readonly string DS0600 = "DS0600";

    public static readonly string DS1001 = "DS1001";

    public static readonly string DS1002 = "DS1002";

    public static readonly string DS1003 = "DS1003";

    public static readonly string DS1004 = "DS1004";

    public static readonly string DS1005 = "DS1005";

    public static readonly string DS1006 = "DS1006";
    
    public static readonly string DS3000 = "DS3000";
    
    public static readonly string DS3001 = "DS3001";
    
    public static readonly string DS3002 = "DS3002";
    
    public static readonly string DS3003 = "DS3003";
    
    public static readonly string DS3004 = "DS3004";
    
    public static readonly string DS3005 = "DS3005";
    
    public static readonly string DS3006 = "DS3006";
    
    public static readonly string DS3007 = "DS3007";
    
    public static readonly string DS3008 = "DS3008";
    
    public static readonly string DS3009 = "DS3009";
   
    public static readonly string DS4001 = "DS4001";
    
    public static readonly string DS4002 = "DS4002";
    
    public static readonly string DS5001 = "DS5001";
    
    public static readonly string DS5002 = "DS5002";

    /// <summary>
    /// Declared const, unlike most of its neighbours, so it can serve as a switch case label. Its
    /// value is copied into every assembly that references it, so changing it means rebuilding
    /// those callers.
    /// </summary>
    public const string DS5003 = "DS5003";
    
    public static readonly string DS5004 = "DS5004";
    
    public static readonly string DS5005 = "DS5005";
    
    public static readonly string DS5006 = "DS5006";
    
    public static readonly string DS5007 = "DS5007";
    
    public static readonly string DS5008 = "DS5008";
    
    public static readonly string DS5009 = "DS5009";
    
    public static readonly string DS5010 = "DS5010";
    
    public static readonly string DS5011 = "DS5011";

    public static readonly string DS5012 = "DS5012";

    public static readonly string DS5013 = "DS5013";

    public static readonly string DS5014 = "DS5014";

    /// <summary>
    /// Also const, so the same rebuild rule as DS5003 applies.
    /// </summary>
    public const string DS5015 = "DS5015";

    public static readonly string DS6001 = "DS6001";
    
    public static readonly string DS6002 = "DS6002";
    
    public static readonly string DS6003 = "DS6003";
    
    public static readonly string DS7000 = "DS7000";
    
    public static readonly string DS9001 = "DS9001";
    
    public static readonly string DS8001 = "DS8001";

    public static readonly string DS8000 = "DS8000";

    /// <summary>
    /// All of the codes should added here.
    /// </summary>
    private static List<string> m_Codes;

    /// <summary>
    /// Constructor.
    /// </summary>
    static DsErrorCodes()
    {
      // Static field initializers run before this body, so every code field already holds its
      // value when the list is built.
      InitializeList();
    }

    /// <summary>
    /// Returns the list of codes used.
    /// </summary>
    public static List<string> Codes
    {
      // Returns the single shared list, not a copy. An Add or Remove by any caller changes it for
      // all.
      get { return m_Codes; }
    }

    /// <summary>
    /// Add all codes.
    /// </summary>
    private static void InitializeList()
    {
      // The order is neither numeric nor the declaration order: DS8001 precedes DS8000, and DS9001
      // comes last.
      List<string> tmp = new List<string>();
      tmp.Add(DS0000);
      tmp.Add(DS0100);
      tmp.Add(DS0103);
      tmp.Add(DS0200);
      tmp.Add(DS0500);
      tmp.Add(DS0600);
      tmp.Add(DS1001);
      tmp.Add(DS1002);
      tmp.Add(DS1003);
      tmp.Add(DS1004);
      tmp.Add(DS1005);
      tmp.Add(DS1006);
      tmp.Add(DS3000);
      tmp.Add(DS3001);
      tmp.Add(DS3002);
      tmp.Add(DS3003);
      tmp.Add(DS3004);
      tmp.Add(DS3005);
      tmp.Add(DS3006);
      tmp.Add(DS3007);
      tmp.Add(DS3008);
      tmp.Add(DS3009);
      tmp.Add(DS4001);
      tmp.Add(DS4002);
      tmp.Add(DS5001);
      tmp.Add(DS5002);
      tmp.Add(DS5003);
      tmp.Add(DS5004);
      tmp.Add(DS5005);
      tmp.Add(DS5006);
      tmp.Add(DS5007);
      tmp.Add(DS5008);
      tmp.Add(DS5009);
      tmp.Add(DS5010);
      tmp.Add(DS5011);      
      tmp.Add(DS5012);
      tmp.Add(DS5013);
      tmp.Add(DS5014);
      tmp.Add(DS5015);
      tmp.Add(DS6001);
      tmp.Add(DS6002);
      tmp.Add(DS6003);
      tmp.Add(DS7000);
      tmp.Add(DS8001);
      tmp.Add(DS8000);
      tmp.Add(DS9001);
      m_Codes = tmp;
    }

   /// <summary>
    /// Takes an exception and attempt to parse out the code from the Message.
    /// </summary>
    public static string ParseErrorCode(System.Exception ex)
    {
      if (ex == null)
      {
        // A null exception yields no code, so the checks below return false for it.
        return string.Empty;
      }

      // The code is whatever precedes the first colon, so "DS5003: link lost" gives "DS5003". A
      // message with no colon comes back whole, and Split always yields at least one element.
      string[] texts = ex.Message.Split(new char[] { ':' });
      // Only this exact, case-sensitive wording is mapped to the cancel code. Any other text
      // without a colon is returned as is, so callers may receive text that is not one of the
      // codes.
      if (!texts[0].StartsWith("DS") && "Operation is canceled by user.".Equals(ex.Message))
      {
        return DS5004;
      }
      
      return texts[0];
    }

    /// <summary>
    /// Returns true if the error was generated as a direct result
    /// of a remote communication error that triggers a disconnection. 
    /// </summary>
    public static bool IsRemoteDisconnectedDuringOperation(System.Exception ex)
    {
      
      return IsRemoteDisconnectedDuringOperation(ParseErrorCode(ex));
    }

    /// <summary>
    /// Returns true if the error code indicates the operation was disconnect by the unit.
    /// </summary>
    public static bool IsRemoteDisconnectedDuringOperation(string errorCode)
    {
      return errorCode == DS5003;
    }

    /// <summary>
    /// Returns true if the operation was cancelled.
    /// </summary>
    public static bool IsOperationCanceled(System.Exception ex)
    {
      return IsOperationCanceled(ParseErrorCode(ex));
    }

    /// <summary>
    /// Returns true if the operation was cancelled.
    /// </summary>
    public static bool IsOperationCanceled(string errorCode)
    {
      return errorCode == DS5004;    
    }
    /// <summary>
    /// Some of the codes returned by the Hub desire to be displayed differently.
    /// This method centralizes the functionality to determine
    /// which codes should be displayed with a DialogWindow. 
    /// </summary>
    public static bool GetShowErrorAsDialog(string dsErrorCode)
    {
      //Fill in any codes that need to be dealt with differently 
      //from normal errors show in the Operation Expander..
      if (dsErrorCode == DS5003)
      {
        // DS5003 is the only code shown in a dialog. Every other value, including null, falls
        // through to false.
        return true;
      }

      return false;
    }

    public static bool IsYesNowMessage(string dsErrorCode)
    {
      // Compared as a literal. DS6004 has no field and is not in Codes.
      return dsErrorCode == "DS6004"; 
    }
  }
}
