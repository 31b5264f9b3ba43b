/*
 * Holds one selectable answer and reports its changes. IsSelected and IsEnabled notify only when
 * the value really changes, and IsSelected raises IsSelectedChanged right after PropertyChanged.
 * ResetToDefault goes through the same setter, so it notifies only when DefaultSelectedState
 * differs from the current state.
 */
using System;
using System.ComponentModel;

namespace Calbelia.Harmony.Web.Library.Common
{
    /// <summary>
    /// One answer of a StringResolver question: selecting it puts its Criterion among the
    /// selections the resolver matches.
    /// </summary>
    public class ResolverSelectableItem : INotifyPropertyChanged, IsSelectable
    {
        private bool m_IsSelected;

        public string DisplayKey { get; set; }

        public string Criterion { get; set; }

        public bool DefaultSelectedState { get; set; }

        public bool IsSelected
        {
            get { return m_IsSelected; }
            set
            {
                if (m_IsSelected != value)
                {
                    m_IsSelected = value;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("IsSelected"));
                    if (IsSelectedChanged != null)
                        IsSelectedChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Example: with the default true and the item unselected, both events are raised once;
        /// when the default already matches, none are raised.
        /// </summary>
        public void ResetToDefault()
        {
            IsSelected = DefaultSelectedState;
        }

        public event EventHandler IsSelectedChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Items start enabled; changing IsEnabled leaves IsSelected untouched and raises no
        /// IsSelectedChanged.
        /// </summary>
        private bool m_IsEnabled = true;

        public bool IsEnabled
        {
            get { return m_IsEnabled; }
            set
            {
                if (m_IsEnabled != value)
                {
                    m_IsEnabled = value;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("IsEnabled"));
                }
            }
        }
    }
}
