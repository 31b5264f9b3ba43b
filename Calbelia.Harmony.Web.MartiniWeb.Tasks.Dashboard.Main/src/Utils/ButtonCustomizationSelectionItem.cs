/*
 * Holds one selectable entry with a caption, selected and enabled flags and an arbitrary attached
 * object, and reports changes to bound UI through INotifyPropertyChanged. Each setter stores the
 * new value and raises PropertyChanged with the property's name only when the value differs, so
 * assigning the same value twice produces a single notification.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils
{
    public class ButtonCustomizationSelectionItem : INotifyPropertyChanged
    {
        private string m_Caption;
        public string Caption
        {
            get { return m_Caption; }
            set
            {
                if (m_Caption != value)
                {
                    m_Caption = value;
                    this.RaisePropertyChanged("Caption");
                }
            }
        }

        private bool m_IsSelected;
        public bool IsSelected
        {
            get { return m_IsSelected; }
            set
            {
                if (m_IsSelected != value)
                {
                    m_IsSelected = value;
                    this.RaisePropertyChanged("IsSelected");
                }
            }
        }

        private bool m_IsEnabled;
        public bool IsEnabled
        {
            get { return m_IsEnabled; }
            set
            {
                if (m_IsEnabled != value)
                {
                    m_IsEnabled = value;
                    this.RaisePropertyChanged("IsEnabled");
                }
            }
        }

        private object m_ItemObject;
        public object ItemObject
        {
            get { return m_ItemObject; }
            set
            {
                // For this object-typed property != compares references, so assigning a different
                // instance with equal content still raises a notification; Caption, by contrast,
                // compares string contents.
                if (m_ItemObject != value)
                {
                    m_ItemObject = value;
                    this.RaisePropertyChanged("ItemObject");
                }
            }
        }
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged(string propertyName)
        {
            // The delegate is copied to a local before the null check so that a handler removed
            // between the check and the call cannot leave a null invocation.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
