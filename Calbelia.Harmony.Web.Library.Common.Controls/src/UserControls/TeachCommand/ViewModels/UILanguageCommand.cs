/*
 * Holds one LanguageCommand together with its teach state for binding. The guide view model drives
 * State, and each setter raises PropertyChanged only when the value really changes.
 */
using System.ComponentModel;
using System.Windows.Input;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.TeachCommand.ViewModels
{
    /// <summary>
    /// A command of the device as the teach screens list it: the command, where its teaching
    /// stands, whether it is the one being taught now and the command that skips it.
    /// </summary>
    public class UILanguageCommand : INotifyPropertyChanged
    {
        private LanguageCommand m_LanguageCommand;
        private UILanguageCommandState m_State;
        private bool m_IsCurrentCommand;

        public LanguageCommand LanguageCommand
        {
            get { return m_LanguageCommand; }
            set
            {
                // Because the value is compared first, assigning the same value again raises no
                // notification, so bindings see one change per real transition.
                if (m_LanguageCommand != value)
                {
                    m_LanguageCommand = value;
                    RaisePropertyChanged("LanguageCommand");
                }
            }
        }

        public UILanguageCommandState State
        {
            get { return m_State; }
            set
            {
                if (m_State != value)
                {
                    m_State = value;
                    RaisePropertyChanged("State");
                }
            }
        }

        public bool IsCurrentCommand
        {
            get { return m_IsCurrentCommand; }
            set
            {
                if (m_IsCurrentCommand != value)
                {
                    m_IsCurrentCommand = value;
                    RaisePropertyChanged("IsCurrentCommand");
                }
            }
        }

        /// <summary>
        /// SkipCommand raises no notification, so bindings pick it up only if it is set before they
        /// read it.
        /// </summary>
        public ICommand SkipCommand { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            // Copied to a local so that a subscriber removed between the null check and the call
            // cannot leave a null delegate to invoke.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
