/*
 * Exception carrying a code: the base message is looked up from the code, and Message appends the
 * optional extra information in square brackets.
 */
namespace Calbelia.Harmony.Web.Driver
{
  using System;

  public class DesktopServiceException : Exception
  {
    private string m_ExtraInfo;

    public string Code { get; private set; }

    internal string ExtraInfo
    {
      get
      {
        // A null extra info is replaced with an empty string, so Message ends in "[]" when none
        // was given.
        if (m_ExtraInfo == null)
        {
          m_ExtraInfo = string.Empty;
        }

        return m_ExtraInfo;
      }
    }

    /// <summary>
    /// Without a code, DS0100 is used both for the message lookup and for Code.
    /// </summary>
    public DesktopServiceException()
      : base(DesktopServiceCodeRepository.GetMessage("DS0100"))
    {
      Code = "DS0100";
    }

    public DesktopServiceException(string code)
      : base(DesktopServiceCodeRepository.GetMessage(code))
    {
      Code = code;
    }

    public DesktopServiceException(string code, string extraInfo)
      : base(DesktopServiceCodeRepository.GetMessage(code))
    {
      Code = code;
      m_ExtraInfo = extraInfo;
    }

    public DesktopServiceException(string code, Exception inner)
      : base(DesktopServiceCodeRepository.GetMessage(code), inner)
    {
      // This overload keeps the inner exception but no extra info.
      Code = code;
    }

    public override string Message
    {
      get
      {
        return (base.Message == null ? string.Empty : base.Message) + " [" + ExtraInfo + "]";
      }
    }
  }
}
