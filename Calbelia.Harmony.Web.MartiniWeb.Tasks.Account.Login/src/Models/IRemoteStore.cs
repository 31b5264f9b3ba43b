/*
 * Contract for a store that writes a collection of remotes into global state and loads remote
 * definitions for given skin ids, taking a callback.
 */
using System;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Models
{
    using Remote = Calbelia.Harmony.Web.Data.Web.Remote;

    public interface IRemoteStore
    {
        void UpdateGlobalState(ObservableCollection<Remote> remotes);
        void LoadRemoteDefinitions(ObservableCollection<int> skinIds, Action callback);
    }
}
