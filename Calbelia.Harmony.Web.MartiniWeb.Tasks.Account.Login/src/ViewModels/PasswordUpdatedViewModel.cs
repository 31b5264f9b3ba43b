/*
 * A view model for the step shown after a password update. Its one command navigates along the
 * "next" transition. The command is created in the constructor and exposed through a property that
 * notifies on change.
 */
#region Using

using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

#endregion

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.ViewModels
{
    public class PasswordUpdatedViewModel : ViewModel
    {
        private RelayCommand m_DoneCommand;

        public RelayCommand DoneCommand
        {
            get { return m_DoneCommand; }
            private set
            {
                // A change notification is raised only when a different command instance is
                // assigned.
                if (m_DoneCommand != value)
                {
                    m_DoneCommand = value;
                    RaisePropertyChanged("DoneCommand");
                }
            }
        }

        public PasswordUpdatedViewModel()
        {
            // Assigning the command here raises the first DoneCommand change notification.
            DoneCommand = new RelayCommand(ExecuteDoneCommand);
        }

        protected void ExecuteDoneCommand()
        {
            Navigate("next");
        }
    }
}
