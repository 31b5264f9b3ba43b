/*
 * Holds composite format strings for platform REST paths. Slot {0} is always the leading part
 * before the path, and the later slots carry an id, query parameters or a language code.
 */
namespace Calbelia.Harmony.Web.Data.Access
{
    public class ContentPlatformUriConstants
    {
        public const string Country = @"{0}/Country";
        public const string Service = @"{0}/Service/{1}";
        public const string Channel = @"{0}/Country/{1}/Region/{2}";
        public const string CountrySearch = @"{0}/Country/{1}";


        /// <summary>
        /// Get templates put {1} after a semicolon on the same path segment. Put templates add {1}
        /// as a new path segment, and Post templates take only {0}.
        /// </summary>
        public const string UserProfileGet = @"{0}/User;{1}";
        public const string UserProfilePost = @"{0}/User";
        public const string UserProfilePut = @"{0}/User/{1}";

        public const string DeviceProfileGet = @"{0}/Device;{1}";
        public const string DeviceProfilePost = @"{0}/Device";
        public const string DeviceProfilePut = @"{0}/Device/{1}";

        /// <summary>
        /// The image size is fixed in the template. For example, formatting with "base" and 7 gives
        /// base/station/7/image;maxX=40;maxY=40, while CustomImageGet asks for 70 by 70.
        /// </summary>
        public const string Image = @"{0}/station/{1}/image;maxX=40;maxY=40";
        public const string CustomImageGet = @"{0}/image/{1};maxX=70;maxY=70";
        public const string ImageSavePost = @"{0}/Device/{1}/Image";

        public const string AutomationConfigGet = @"{0}/config;{1}";
        public const string AutomationConfigePost = @"{0}/config";
        public const string AutomationConfigPut = @"{0}/config/{1}";


        /// <summary>
        /// Each authorization template puts the language code from {1} in the lang query value.
        /// </summary>
        public const string NestAuthorizationDetailsGet = @"{0}/nest/authorization/?lang={1}";

        public const string SmartThingsAuthorizationDetailsGet = @"{0}/smartthings/authorization/?lang={1}";

        public const string HoneywellAuthorizationDetailsGet = @"{0}/honeywell/authorization/?lang={1}";

        public const string PEQAuthorizationDetailsGet = @"{0}/peq/authorization/?lang={1}";

        public const string RheemAuthorizationDetailsGet = @"{0}/rheem/authorization/?lang={1}";

        public const string AugustAuthorizationDetailsGet = @"{0}/august/authorization/?lang={1}";

        public const string InsteonAuthorizationDetailsGet = @"{0}/insteon/authorization/?lang={1}";

        /// <summary>
        /// This is the only authorization template with a third slot, which fills the product query
        /// value.
        /// </summary>
        public const string QiviconAuthorizationDetailsGet = @"{0}/qivicon/authorization/?lang={1}&product={2}";

        public const string EcobeeAuthorizationDetailsGet = @"{0}/ecobee/authorization/?lang={1}";
        
        public const string HueAuthorizationDetailsGet = @"{0}/hue/authorization/?lang={1}";

        public const string LutronAuthorizationDetailsGet = @"{0}/lutron/authorization/?lang={1}";

    }
}
