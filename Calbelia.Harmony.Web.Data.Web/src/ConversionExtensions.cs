namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// The call form of ConversionHelper.Convert on the object to convert:
    /// <c>serviceObject.Convert&lt;ServiceType, WebType&gt;()</c>.
    /// </summary>
    public static class ConversionExtensions
    {
        public static Tto Convert<Tfrom, Tto>(this Tfrom from) where Tto : new()
        {
            return ConversionHelper.Convert<Tfrom, Tto>(from);
        }
    }
}
