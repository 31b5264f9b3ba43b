namespace Calbelia.Harmony.Web.Data.Web
{
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Calbelia.Harmony.Web.Data.Web.Attributes;

    /// <summary>
    /// Represents the response returned by GetPasswordQuestion.
    /// </summary>
    public class GetPasswordQuestionResult : INotifyPropertyChanged
    {
        /// <summary>
        /// The password question.
        /// </summary>
        private string m_PasswordQuestion;

        /// <summary>
        /// Result of a password question lookup. Both setters raise a change only when the value
        /// differs, and the question string is compared by value and case-sensitively.
        /// </summary>
        private GetPasswordQuestionResultStatus m_Status;

        /// <summary>
        /// Gets or sets the password question.
        /// </summary>
        /// <value>The password question.</value>
        [DataMember]
        public string PasswordQuestion
        {
            get
            {
                return this.m_PasswordQuestion;
            }

            set
            {
                if (this.m_PasswordQuestion != value)
                {
                    this.m_PasswordQuestion = value;
                    this.RaisePropertyChanged("PasswordQuestion");
                }
            }
        }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        [DataMember]
        [NonWebConvertable]
        public GetPasswordQuestionResultStatus Status
        {
            get
            {
                return this.m_Status;
            }

            set
            {
                if (this.m_Status != value)
                {
                    this.m_Status = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }

        /// <summary>
        /// Views subscribe here. RaisePropertyChanged is not virtual, unlike OnPropertyChanged in
        /// the account models, so a subclass cannot intercept it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the property changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
