using System;
using System.Windows.Input;

namespace Calbelia.Harmony.Web.Library.Common
{
    /// <summary>
    /// A command that hands its work on to the view model's method, allowed while the optional
    /// check says so.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action m_Execute;

        private readonly Func<bool> m_CanExecute;

        public RelayCommand(Action execute)
            : this(execute, null)
        {
        }

        public RelayCommand(Action execute, Func<bool> canExecute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            m_Execute = execute;
            m_CanExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return m_CanExecute == null || m_CanExecute();
        }

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
            {
                m_Execute();
            }
        }
    }
}
