using System.ComponentModel.DataAnnotations;

namespace Calbelia.Harmony.Web.Library.Common
{
    /// <summary>
    /// The source of the Tag binding that SetValidation puts on an element. While ShowErrorMessage
    /// is set, writing the binding back fails with Message, which the binding reports as the
    /// element's validation error; once it is cleared the write succeeds and the error goes.
    /// </summary>
    public class FrameworkElementValidator
    {
        public FrameworkElementValidator(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }

        public bool ShowErrorMessage { get; set; }

        public object ValidationTarget
        {
            get { return null; }
            set
            {
                if (ShowErrorMessage)
                {
                    throw new ValidationException(Message);
                }
            }
        }
    }
}
