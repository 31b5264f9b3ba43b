/*
 * Carries a RemoteStatus value with an event. The status is set once in the constructor and,
 * because its setter is private, can only be read after that.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Calbelia.Harmony.Web.Library.Providers;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate.Constants;

namespace Calbelia.Harmony.Web.Library.Models.RemoteUpdate
{
    public class RemoteStatusChangedEventArgs : EventArgs
    {
        public RemoteStatusChangedEventArgs(RemoteStatus status)
        {
            RemoteStatus = status;
        }
        public RemoteStatus RemoteStatus { get; private set; }
    }
}
