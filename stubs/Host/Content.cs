// Stands in for the platform's content service (the host page's ContentServiceURL), the two calls the program makes on
// it for the starting channel page (006 AddActivityStartingChannelSelectorUserControlModel, 008 WebContentManager): a
// device profile (GET Device;<profile address>) and a user profile (GET User;<profile address>), each the one the
// platform keeps at that address, which the host has only as the program's own mock platform (hpmock=true, 010
// MockDataModel.DeviceProfiles and UserProfiles). An address it has no profile for is not answered here. For the
// dashboard's favourite channels (026 FavoritesControlViewModel, HarmonyTouchSelectedFavoriteChannelUserControlModel) it
// also answers the countries where favourites are supported (GET Country) and a provider (GET Service/<id>), from 010
// MockDataModel.RemotesMore.
using System;
using System.Net;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Newtonsoft.Json;

namespace Host
{
    public static class Content
    {
        public const string Path = "/Content";

        /// <summary>Answers a device or user profile the mock platform keeps and closes the response; false otherwise.</summary>
        public static bool Answer(HttpListenerContext context)
        {
            string path = context.Request.RawUrl.Split('?')[0];
            if (context.Request.HttpMethod != "GET" || !path.StartsWith(Path + "/", StringComparison.OrdinalIgnoreCase))
                return false;
            MockDataModel model = ServiceLocator.GetInstance().Get<MockDataModel>();
            string rest = path.Substring(Path.Length + 1);
            if (rest == "Country" || rest.StartsWith("Service/"))
            {
                object answer = rest == "Country" ? (object)model.ContentCountries
                    : model.ContentProviders.ContainsKey(rest.Substring(8)) ? model.ContentProviders[rest.Substring(8)] : null;
                if (answer == null)
                    return false;
                Platform.Write(context, "application/json; charset=utf-8", JsonConvert.SerializeObject(answer));
                return true;
            }
            string[] kind = rest.Split(new[] { ';' }, 2);
            if (kind.Length < 2)
                return false;
            string address = Uri.UnescapeDataString(kind[1]);
            object profile = null;
            if (kind[0] == "Device" && model.DeviceProfiles.ContainsKey(address))
                profile = model.DeviceProfiles[address];
            else if (kind[0] == "User" && model.UserProfiles.ContainsKey(address))
                profile = model.UserProfiles[address];
            if (profile == null)
                return false;
            Platform.Write(context, "application/json; charset=utf-8", JsonConvert.SerializeObject(profile));
            return true;
        }
    }
}
