// Stand-in for Orpius.Logging.ClientLogging.LogEntryData (the Orpius client logging library, not served by a
// registry): one log entry as shown by a log monitor.
namespace Orpius.Logging.ClientLogging
{
    public partial class LogEntryData
    {
        public string Message { get; set; }

        public override string ToString()
        {
            return Message;
        }
    }
}
