/*
 * Contract for watching a remote's sync status: start it with a callback, stop it, or restart it.
 */
using System;

using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Models
{
    public interface ISyncStatusMonitor
    {
        Web.Data.Web.RemoteManager.SyncStatus SyncStatus { get; set; }

        Action Callback { get; set; }

        void Start(Action callback);

        void Stop();

        void Restart();
    }
}
