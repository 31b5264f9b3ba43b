using System;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Data.Web.Attributes;

namespace Calbelia.Harmony.Web.Data.Web
{
    public abstract class AbstractButton : PropertyChangeNotifier
    {
        public event EventHandler<EventArgs<string>> ButtonAssignmentChanged;

        public abstract object Clone(); 
        
        protected AbstractButtonAssignment m_ButtonAssignment;
        
        protected string m_ButtonKey;

        /// <summary>
        /// Gets or sets the button assignment.
        /// </summary>
        /// <value>The button assignment.</value>
        public AbstractButtonAssignment ButtonAssignment
        {
            get { return m_ButtonAssignment; }
            // The setter raises its notices on every assignment, with no check for equality.
            set 
            { 
                m_ButtonAssignment = value;
                OnPropertyChanged("ButtonAssignment");
                // When IsCustomVolumeButton is set, ButtonAssignmentChanged is skipped for this
                // single assignment.
                if (ButtonAssignmentChanged != null && !IsCustomVolumeButton)
                {
                    ButtonAssignmentChanged(this, new EventArgs<string>(ButtonKey));
                }
                
                //Cleanup. this will remain set to true if it shouldn't
                IsCustomVolumeButton = false;
            }
        }

        /// <summary>
        /// Is this a custom volume button
        /// </summary>
        [NonWebConvertable]
        public bool IsCustomVolumeButton { get; set; }

        /// <summary>
        /// Gets or sets the button key.
        /// </summary>
        /// <value>
        /// The button key.
        /// </value>
        public string ButtonKey
        {
            get { return m_ButtonKey; }
            set
            {
                m_ButtonKey = value;
                OnPropertyChanged("ButtonKey");
            }
        }

        /// <summary>
        /// Gets a value indicating whether [has assignment].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [has assignment]; otherwise, <c>false</c>.
        /// </value>
        public virtual Boolean HasAssignment()
        {
            // A button whose assignment is present but empty counts as having no assignment.
            return ButtonAssignment != null && ButtonAssignment.HasAssignment();            
        }
    }
}
