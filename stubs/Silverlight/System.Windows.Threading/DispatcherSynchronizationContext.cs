// Stand-in for Silverlight's System.Windows.Threading.DispatcherSynchronizationContext: what is posted runs
// on Dispatcher.Main's queue (so WebClient and other async completions come back on the UI thread, as
// in the plug-in). Application's constructor installs it on the thread that creates the application.
using System;
using System.Threading;

namespace System.Windows.Threading
{
    public partial class DispatcherSynchronizationContext : SynchronizationContext
    {
        public override void Post(SendOrPostCallback d, object state)
        {
            Dispatcher.Main.BeginInvoke(() => d(state));
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (Dispatcher.Main.CheckAccess())
                d(state);
            else
                base.Send(d, state);
        }

        public override SynchronizationContext CreateCopy()
        {
            return new DispatcherSynchronizationContext();
        }
    }
}
