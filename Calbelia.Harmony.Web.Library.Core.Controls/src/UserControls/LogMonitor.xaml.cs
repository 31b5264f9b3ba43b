namespace Calbelia.Harmony.Web.Library.Core.Controls.UserControls
{
    using System.Windows;
    using System.Windows.Controls;
    using Orpius.Logging.ClientLogging;

    /// <summary>
    /// calbelia harmony logging utility
    /// </summary>
    public partial class LogMonitor : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the LogMonitor class.
        /// </summary>
        public LogMonitor()
        {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(this.Page_Loaded);
        }

        /// <summary>
        /// page loaded
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">routed event args</param>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again when the control is re-added to the tree, and each time it
            // adds another subscription.
            this.ListBox_Entries.SelectionChanged += this.ListBox_Entries_SelectionChanged;
        }

        /// <summary>
        /// handle selection changed in the list box
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void ListBox_Entries_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LogEntryData logEntryData = this.ListBox_Entries.SelectedItem as LogEntryData;
        }
        
        /// <summary>
        /// display log entry
        /// </summary>
        /// <param name="logEntryData">Log monitor's logentry</param>
        private void DisplayLogEntry(LogEntryData logEntryData)
        {
            // Entries are inserted at index 0, so the newest one is shown first.
            this.ListBox_Entries.Items.Insert(0, logEntryData);
        }

        /// <summary>
        /// display log internal, display message
        /// </summary>
        /// <param name="msg">message to display</param>
        private void DisplayLogInternal(string msg)
        {
            // Internal messages are wrapped as LogEntryData with only Message set, so this list
            // holds the same item type as the entry list.
            this.ListBox_Internals.Items.Insert(0, new LogEntryData { Message = msg });
        }
    }
}
