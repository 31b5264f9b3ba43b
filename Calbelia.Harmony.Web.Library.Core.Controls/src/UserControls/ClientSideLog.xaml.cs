namespace Calbelia.Harmony.Web.Library.Core.Controls.UserControls
{
    using System.Collections.Generic;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using Calbelia.Harmony.Web.Library.Common;

    /// <summary>
    /// Shows the client-side log that ClientSideLogger keeps, or a log text handed in (the remote's
    /// or the hub's system log).
    /// </summary>
    public partial class ClientSideLog : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the ClientSideLog class.
        /// </summary>
        public ClientSideLog()
        {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(this.ClientSideLog_Loaded);
        }

        /// <summary>
        /// Shows the given log text; an empty one shows the client-side log entries, newest last.
        /// </summary>
        /// <param name="log">log text to show, or empty for the client-side log</param>
        public void RefreshLogs(string log)
        {
            if (!string.IsNullOrEmpty(log))
            {
                this.LogText.Text = log;
                return;
            }

            StringBuilder text = new StringBuilder();
            List<ClientSideLogEntry> entries = ClientSideLogger.GetLogs();
            if (entries != null)
            {
                foreach (ClientSideLogEntry entry in entries.ToArray())
                {
                    text.Append(entry.LogDateTime).Append(' ')
                        .Append(entry.UserTargetOperation).Append(' ')
                        .Append(entry.UserEventType).Append(' ')
                        .Append(entry.UserTargetType).Append(' ')
                        .Append(entry.UserSubType);
                    foreach (KeyValuePair<string, string> parameter in entry.Parameters)
                    {
                        text.Append(' ').Append(parameter.Key).Append('=').Append(parameter.Value);
                    }
                    text.AppendLine();
                }
            }
            this.LogText.Text = text.ToString();
        }

        private void ClientSideLog_Loaded(object sender, RoutedEventArgs e)
        {
            // A host that shows the control without handing it a log (the view logs dialog) gets
            // the client-side log.
            if (string.IsNullOrEmpty(this.LogText.Text))
            {
                this.RefreshLogs(string.Empty);
            }
        }
    }
}
