using System;

namespace Calbelia.Harmony.Web.Data.Web
{
    public class GestureRemoteButton : AbstractRemoteButton
    {
        /// <summary>
        /// m_ButtonKey
        /// </summary>
        String m_ButtonKey;

        /// <summary>
        /// m_ButtonImageKey;
        /// </summary>
        private string m_ButtonImageKey;

        /// <summary>
        /// Gets or sets the button key.
        /// </summary>
        /// <value>
        /// The button key.
        /// </value>
        public string ButtonKey
        {
            // This setter notifies on every assignment, while ButtonImageKey notifies only when
            // the value actually changes.
            get { return m_ButtonKey; }
            set
            {
                m_ButtonKey = value;
                OnPropertyChanged("ButtonKey");
            }
        }

        /// <summary>
        /// Gets or sets the button image key.
        /// </summary>
        /// <value>The button image key.</value>
        public string ButtonImageKey
        {
            get { return m_ButtonImageKey; }
            set
            {
                // Object.Equals compares string contents and handles null on either side, so
                // assigning an equal string raises no notice.
                if (!Object.Equals(m_ButtonImageKey, value))
                {
                    m_ButtonImageKey = value;
                    OnPropertyChanged("ButtonImageKey");
                }
            }
        }
    }
}
