/*
 * Holds a settable BytesValue and renders it as bytes returned in string form.
 */
namespace Calbelia.Harmony.Web.Driver.Builder.Interfaces
{
    public interface IBytesWriter
    {
        BytesValue Value
        {
            get;
            set;
        }

        /// <summary>
        /// Get bytes.
        /// </summary>
        string GetBytes();
    }
}
