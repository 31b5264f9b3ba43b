using System;
using System.Collections.Generic;
using System.Windows.Browser;
using Calbelia.Harmony.Web.Driver;
using Calbelia.Harmony.Web.Driver.Unit;

namespace Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator
{
    /// <summary>
    /// The object the page's web socket script calls back (registered as "harmonyWebSocket") when
    /// a request sent out of home is answered: the answer is put on the unit under "Response",
    /// as the desktop service does, and SimplePostResponseCompleted is raised.
    /// </summary>
    public class cloudScriptHandler
    {
        public event EventHandler<DesktopServiceEventArgs> SimplePostResponseCompleted;

        public IUnit ActiveUnit { get; set; }

        [ScriptableMember]
        public void webSocketcallback(string response)
        {
            if (ActiveUnit != null)
            {
                ActiveUnit.Properties = new Dictionary<string, string>() { { "Response", response } };
            }
            EventHandler<DesktopServiceEventArgs> handler = SimplePostResponseCompleted;
            if (handler != null)
            {
                handler(this, new DesktopServiceEventArgs());
            }
        }
    }
}
