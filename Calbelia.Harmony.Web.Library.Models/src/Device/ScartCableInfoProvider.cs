using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
namespace Calbelia.Harmony.Web.Library.Models.Device
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    /// <summary>
    /// Tells whether the add-device flow asks if a device is connected by a SCART cable: only for a
    /// device with inputs to choose among, in a country where SCART is the usual audio/video
    /// connector.
    /// </summary>
    public static class ScartCableInfoProvider
    {
        private static readonly CountryType[] ScartCountries =
        {
            CountryType.FR, CountryType.DE, CountryType.UK, CountryType.IT, CountryType.ES, CountryType.BE,
            CountryType.NL, CountryType.LU, CountryType.AT, CountryType.CH, CountryType.PT, CountryType.IE,
            CountryType.DK, CountryType.SE, CountryType.NO, CountryType.FI, CountryType.GR
        };

        public static bool IsScartQuestionApplicable(Device device, CountryType country)
        {
            return device != null && IsScartQuestionApplicable(device.InputFeature, device, country);
        }

        public static bool IsScartQuestionApplicable(InputFeature inputFeature, Device device, CountryType country)
        {
            return device != null && inputFeature != null && inputFeature.Inputs != null && inputFeature.Inputs.Count > 0
                && ScartCountries.Contains(country);
        }
    }
}
