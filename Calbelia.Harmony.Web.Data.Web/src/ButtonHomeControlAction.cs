using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Represents a programmable button that controls a Calbelia connect/Harmony Home Control action 
    /// </summary>
    [DataContract(Namespace = "http://www.harmony.example/2009/08/Harmony.Web.Data.Web/")]
    public class ButtonHomeControlAction : AbstractButtonAction
    {
        /// <summary>
        /// Every string setter below compares by reference, so an equal string held in a separate
        /// instance still counts as a change and raises a notice.
        /// </summary>
        private string ChangeTypeField;
        private string DeviceIdField;
        private string GroupIdField;
        private string PropertyField;
        private string SubDeviceIdField;
        private ObservableCollection<HomeControlTarget> TargetsField;
        private string ValueField;
        
        /// <summary>
        /// Gets or sets the type of the change.
        /// </summary>
        /// <value>
        /// Enum.
        /// HomeControlChangeType
        /// </value>
        [DataMember]
        public string ChangeType
        {
            get
            {
                return this.ChangeTypeField;
            }
            set
            {
                // A reference check, not a value check: assigning the same reference twice raises
                // no notice, but assigning an equal copy does.
                if (!object.ReferenceEquals(ChangeTypeField, value))
                {
                    ChangeTypeField = value;
                    this.OnPropertyChanged("ChangeType");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the device id.
        /// </summary>
        /// <value>
        /// The device id.
        /// </value>
        [DataMember]
        public string DeviceId
        {
            get
            {
                return this.DeviceIdField;
            }
            set
            {
                if (!object.ReferenceEquals(DeviceIdField, value))
                {
                    DeviceIdField = value;
                    this.OnPropertyChanged("DeviceId");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the group id.
        /// </summary>
        /// <value>
        /// Id of the group to be controlled
        /// </value>
        [DataMember]
        public string GroupId
        {
            get
            {
                return this.GroupIdField;
            }
            set
            {
                if (!object.ReferenceEquals(GroupIdField, value))
                {
                    GroupIdField = value;
                    this.OnPropertyChanged("GroupId");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the property.
        /// </summary>
        /// <value>
        /// Property that the button will change
        /// </value>
        [DataMember]
        public string Property
        {
            get
            {
                return this.PropertyField;
            }
            set
            {
                if (!object.ReferenceEquals(PropertyField, value))
                {
                    PropertyField = value;
                    this.OnPropertyChanged("Property");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the sub device id.
        /// </summary>
        /// <value>
        /// Id of the subdevice to control
        /// </value>
        [DataMember]
        public string SubDeviceId
        {
            get
            {
                return this.SubDeviceIdField;
            }
            set
            {
                if (!object.ReferenceEquals(SubDeviceIdField, value))
                {
                    SubDeviceIdField = value;
                    this.OnPropertyChanged("SubDeviceId");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the targets.
        /// </summary>
        /// <value>
        /// Array of additional targets to control. Only utilized for Scenes
        /// </value>
        [DataMember]
        public ObservableCollection<HomeControlTarget> Targets
        {
            get
            {
                return this.TargetsField;
            }
            set
            {
                // For a collection, inequality here is reference inequality, so items added to or
                // removed from the current collection raise no Targets notice; only replacing the
                // whole collection does.
                if ((TargetsField != value))
                {
                    TargetsField = value;
                    this.OnPropertyChanged("Targets");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// value to set howe control property to
        /// </value>
        [DataMember]
        public string Value
        {
            get
            {
                return this.ValueField;
            }
            set
            {
                if (!object.ReferenceEquals(ValueField, value))
                {
                    ValueField = value;
                    this.OnPropertyChanged("Value");
                }
            }
        }
    }
}
