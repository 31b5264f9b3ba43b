/*
 * Holds the state that a drag-and-drop inputs list binds to: the collection of inputs and three
 * switches for deleting, dragging and activating them. Every setter stores the new value and then
 * raises PropertyChanged with the property's name, so bound views read it again. This happens even
 * when the value is unchanged.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using Calbelia.Harmony.Web.Library.Models.Device;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.DragDropInputsListBox.ViewModel
{
    /// <summary>
    /// View model of the drag and drop inputs list box: the inputs it lists and what the user
    /// may do with them.
    /// </summary>
    public class DragDropViewModel : INotifyPropertyChanged
    {
        private ObservableCollection<DragInputBase> m_Inputs;
        private bool m_AllowDeleteInput;
        private bool m_AllowDragDrop;
        private bool m_EnableInputsActivation;

        /// <summary>
        /// Replacing the collection raises Inputs. Adding or removing items inside it is reported
        /// by the ObservableCollection itself, not by this class.
        /// </summary>
        public ObservableCollection<DragInputBase> Inputs
        {
            get { return m_Inputs; }
            set
            {
                m_Inputs = value;
                OnPropertyChanged("Inputs");
            }
        }

        public bool AllowDeleteInput
        {
            get { return m_AllowDeleteInput; }
            set
            {
                m_AllowDeleteInput = value;
                OnPropertyChanged("AllowDeleteInput");
            }
        }

        public bool AllowDragDrop
        {
            get { return m_AllowDragDrop; }
            set
            {
                m_AllowDragDrop = value;
                OnPropertyChanged("AllowDragDrop");
            }
        }

        public bool EnableInputsActivation
        {
            get { return m_EnableInputsActivation; }
            set
            {
                m_EnableInputsActivation = value;
                OnPropertyChanged("EnableInputsActivation");
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached, because the event field is then null. The name
        /// passed must match the property name exactly for bindings to refresh.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
