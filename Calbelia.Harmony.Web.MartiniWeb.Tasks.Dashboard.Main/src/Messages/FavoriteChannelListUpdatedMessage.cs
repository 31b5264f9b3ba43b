using System.Collections.Generic;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages
{
    /// <summary>
    /// Tells the favorites views that the favorite channel list changed; ParameterList carries the
    /// list under "FavoritesCollection", as FavoriteChannelListMessage does.
    /// </summary>
    public class FavoriteChannelListUpdatedMessage : MessageBase
    {
        public Dictionary<string, object> ParameterList { get; private set; }

        public FavoriteChannelListUpdatedMessage(Dictionary<string, object> parameterList)
        {
            ParameterList = parameterList;
        }
    }
}
