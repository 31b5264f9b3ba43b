/*
 * Implements IRemoteStore by publishing remotes into GlobalState: one key holds the list of ids,
 * and one key per remote, named from its id, holds the remote itself.
 */
using System;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Models;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Models
{
    using Remote = Calbelia.Harmony.Web.Data.Web.Remote;

    public class RemoteStore : IRemoteStore
    {
        public void UpdateGlobalState(ObservableCollection<Remote> remotes)
        {
            var remoteIds = new ObservableCollection<long>();
            foreach (var remote in remotes)
            {
                remoteIds.Add((long)remote.Id.Value);
            }
            // The id list is stored before any per-remote entry; an empty input stores an empty
            // list.
            GlobalState.SetValue<ObservableCollection<long>>("/martiniWeb/account/remotes", remoteIds);
            foreach (var remote in remotes)
            {
                // Example: a remote with Id 42 goes under /martiniWeb/account/remote/42, matching
                // entry 42 in the list.
                GlobalState.SetValue<Remote>(string.Format("/martiniWeb/account/remote/{0}", (long)remote.Id.Value), remote);
            }
        }

        public void LoadRemoteDefinitions(ObservableCollection<int> skinIds, Action callback)
        {
            throw new NotSupportedException();
        }
    }
}
