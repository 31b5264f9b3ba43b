/*
 * Holds one input item as a serializable data contract: its name, state and value text, numeric
 * action identifiers, a list of IR actions and an untyped item source. Only members marked
 * DataMember are serialized, so Name, IsActive, IsActiveInput, HasAdditionalAction and
 * ShowCommandNameInDisplayName are not carried over. DisplayName is rebuilt from Name and
 * CommandName on every read. Of all the setters, only Index raises PropertyChanged; the rest just
 * store the value.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Calbelia.Harmony.Web.Data.Web;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Library.Models.Device
{
    /// <summary>
    /// KnownType lets a DataContractSerializer read and write a UserInput wherever a DragInputBase
    /// is declared.
    /// </summary>
    [KnownType(typeof(UserInput))]
    [DataContract]
    public class DragInputBase : System.ComponentModel.INotifyPropertyChanged
    {
        #region fields
       
        #endregion fields

        #region properties
       
        public bool IsActiveInput { get; set; }

        public string Name { get; set; }
        
        public bool IsActive { get; set; }

        /// <summary>
        /// Starts as empty rather than null for new instances, but the setter accepts null.
        /// DataContractSerializer skips field initializers, so this stays null after
        /// deserialization if the member is absent.
        /// </summary>
        private string m_valueString = string.Empty;
        [DataMember]
        public string ValueString
        {
            get
            {
                
                return m_valueString;
            }
            set
            {
                m_valueString = value;
                
            }
        }

        public bool HasAdditionalAction { get; set; }

        public bool ShowCommandNameInDisplayName { get; set; }

        /// <summary>
        /// Computed on each read, with no setter and no change notification, so bindings do not
        /// refresh when Name, CommandName or the flag changes.
        /// </summary>
        public string DisplayName
        {
            get
            {
                if(ShowCommandNameInDisplayName)
                {
                    // For example, Name "Play" with CommandName "Power" gives "Play (Power)". With
                    // CommandName null, the resource text for unassigned goes inside the
                    // parentheses.
                    return Name + " (" + (CommandName ?? Resources.InputRelatedStrings.Unassigned) + ")";
                }
                return Name;

            }
        }
        /// <summary>
        /// Same initializer caveat as ValueString: it is empty for new objects and may be null
        /// after deserialization.
        /// </summary>
        private string m_stateName = string.Empty;
        [DataMember]
        public string StateName
        {
            get
            {

                return m_stateName;
            }
            set
            {
                m_stateName = value;

            }
        }

        private int m_devActionType;
        [DataMember]
        public int DevActionType
        {
            get
            {
                return m_devActionType;
            }
            set
            {
                m_devActionType = value;
            }
        }
     
        private int m_actionTypeId;
        [DataMember]
        public int ActionTypeId
        {
            get{ return m_actionTypeId; }
            set { m_actionTypeId = value; }
        }

        private int m_actionId;
        [DataMember]
        public int ActionId
        {
            get { return m_actionId; }
            set { m_actionId = value; }
        }

        private int m_pressDuration;
        [DataMember]
        public int PressDuration
        {
            get { return m_pressDuration; }
            set { m_pressDuration = value; }
        }

        private int m_ActionSetTypeId;
        [DataMember]
        public int ActionSetTypeId
        {
            get { return m_ActionSetTypeId; }
            set { m_ActionSetTypeId = value; }
        }

        private int m_index;
        [DataMember]
        public int Index
        {
            get { return m_index; }
            set
            {
                m_index = value;
                // Notification comes after the store, so handlers read the new value.
                OnPropertyChanged("Index");
            }
        }

        private ObservableCollection<AbstractIRAction> m_Actions;
        [DataMember]
        public ObservableCollection<AbstractIRAction> Actions
        {
            get { return m_Actions; }
            set { m_Actions = value; }
        }

        private string m_CommandName;
        [DataMember]
        public string CommandName
        {
            get { return m_CommandName; }
            set { m_CommandName = value; }
        }

        private object m_itemSource;
        [DataMember]
        public object ItemSource
        {
            get { return m_itemSource; }
            set { m_itemSource = value; }
        }
        #endregion properties

        #region constructors

        /// <summary>
        /// Deserialization does not run this constructor, so Actions is non-null afterwards only if
        /// the data contained it.
        /// </summary>
        public DragInputBase()
        {
            Actions = new ObservableCollection<AbstractIRAction>();
        }

        #endregion constructors

        #region methods

        /// <summary>
        /// Uses Name rather than DisplayName and returns null when Name is unset.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }

        #endregion methods

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Skips raising the event when no handler is attached, avoiding a null invocation.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

    }
}
