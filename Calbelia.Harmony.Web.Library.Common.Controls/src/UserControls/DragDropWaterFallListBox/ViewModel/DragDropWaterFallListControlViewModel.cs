/*
 * Provides property-change notification for a view model, with a protected helper that raises
 * PropertyChanged for a named property and does nothing when no handler is attached.
 */
using System.ComponentModel;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.DragDropWaterFallListBox.ViewModel
{
    public class DragDropWaterFallListControlViewModel : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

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
