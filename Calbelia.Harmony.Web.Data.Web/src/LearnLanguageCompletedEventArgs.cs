namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// A command's learning ended: Result is the raw IR that the remote received (null when none
    /// came); Skipped when the user skipped the command; Error and Cancelled as the operation ended.
    /// </summary>
    public class LearnLanguageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private readonly string m_Result;

        public LearnLanguageCompletedEventArgs(string result, bool skipped, System.Exception error, bool cancelled, object userState)
            : base(error, cancelled, userState)
        {
            this.m_Result = result;
            this.Skipped = skipped;
        }

        public string Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return this.m_Result;
            }
        }

        public bool Skipped { get; private set; }
    }
}
