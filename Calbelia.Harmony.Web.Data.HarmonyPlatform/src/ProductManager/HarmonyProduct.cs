/*
 * Holds one product record exchanged with a service through data-contract serialization, and tells
 * listeners when any field changes. Each public property is a serialized data member backed by a
 * private field. Its setter stores a new value only when it differs from the current one, then
 * calls RaisePropertyChanged with the property's own name. RaisePropertyChanged forwards that name
 * to any PropertyChanged subscribers, so bound views or other observers see every actual change
 * and no redundant ones.
 */
namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.ProductManager
{
    /// <summary>
    /// The debugger steps over these members. The contract name and namespace below fix the type's
    /// identity on the wire, so changing either stops it matching the payloads the other side sends
    /// or expects.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="HarmonyProduct", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Product.DataContract" +
        "")]
    public class HarmonyProduct : object, global::System.ComponentModel.INotifyPropertyChanged
    {
        
        /// <summary>
        /// Each backing field holds one property's value. The serializer reads and writes the
        /// properties marked as data members, so deserializing goes through the setters.
        /// </summary>
        private bool IsProSKUEnabledField;
        
        private string DisplayNameField;
        
        /// <summary>
        /// Nullable, so a missing priority stays null and is not read as 0.
        /// </summary>
        private global::System.Nullable<int> DisplayPriorityField;
        
        private string NameField;
        
        private string ProSKUDisplayNameField;
        
        private string ProductFamilyField;
        
        private int ProductIdField;
        
        private string ProductIdentifierField;
        
        private int SkinIdField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsProSKUEnabled
        {
            get
            {
                return this.IsProSKUEnabledField;
            }
            set
            {
                // A value comparison, so setting the same bool again raises no event.
                if ((this.IsProSKUEnabledField.Equals(value) != true))
                {
                    this.IsProSKUEnabledField = value;
                    this.RaisePropertyChanged("IsProSKUEnabled");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayName
        {
            get
            {
                return this.DisplayNameField;
            }
            set
            {
                // Strings are compared by reference, not by content. A new string instance with
                // the same text as the current one still counts as a change: it is stored and
                // raises the event.
                if ((object.ReferenceEquals(this.DisplayNameField, value) != true))
                {
                    this.DisplayNameField = value;
                    this.RaisePropertyChanged("DisplayName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> DisplayPriority
        {
            get
            {
                return this.DisplayPriorityField;
            }
            set
            {
                // Nullable equality treats two nulls as equal, so null to null stays silent, while
                // null to 0 differs and raises the event.
                if ((this.DisplayPriorityField.Equals(value) != true))
                {
                    this.DisplayPriorityField = value;
                    this.RaisePropertyChanged("DisplayPriority");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.NameField, value) != true))
                {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ProSKUDisplayName
        {
            get
            {
                return this.ProSKUDisplayNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ProSKUDisplayNameField, value) != true))
                {
                    this.ProSKUDisplayNameField = value;
                    this.RaisePropertyChanged("ProSKUDisplayName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductFamily
        {
            get
            {
                return this.ProductFamilyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ProductFamilyField, value) != true))
                {
                    this.ProductFamilyField = value;
                    this.RaisePropertyChanged("ProductFamily");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ProductId
        {
            get
            {
                return this.ProductIdField;
            }
            set
            {
                if ((this.ProductIdField.Equals(value) != true))
                {
                    this.ProductIdField = value;
                    this.RaisePropertyChanged("ProductId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductIdentifier
        {
            get
            {
                return this.ProductIdentifierField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ProductIdentifierField, value) != true))
                {
                    this.ProductIdentifierField = value;
                    this.RaisePropertyChanged("ProductIdentifier");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int SkinId
        {
            get
            {
                return this.SkinIdField;
            }
            set
            {
                if ((this.SkinIdField.Equals(value) != true))
                {
                    this.SkinIdField = value;
                    this.RaisePropertyChanged("SkinId");
                }
            }
        }
        
        /// <summary>
        /// Raised with the property's name after each stored change. It is raised on whichever
        /// thread ran the setter.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first keeps a handler that unsubscribes on another
            // thread from nulling it between the check and the call.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                // The sender is this instance, and the argument carries the literal property name.
                // That name must match the property exactly, so renaming a property means changing
                // its string too.
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
