/*
 * Describes a device by manufacturer name, model name and three customization-dropped flags, all
 * marked as data members. Each setter raises PropertyChanged through RaisePropertyChanged only
 * when it stores a new value. String setters test for a new value by reference and flag setters by
 * value. deviceInformation joins the two names into one display string.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    public class DeviceInformation
    {
        private string ManufacturerNameField;

        private string ModelNameField;

        private bool ChannelCustomizationDroppedField;

        private bool InputCustomizationDroppedField;

        private bool PowerCustomizationDroppedField;

        [DataMember]
        public string ManufacturerName
        {
            get { return ManufacturerNameField; }
            set
            {
                // This is a reference check. A different string instance with the same text still
                // counts as a change and raises the event.
                if ((object.ReferenceEquals(ManufacturerNameField, value) != true))
                {
                    ManufacturerNameField = value;
                    this.RaisePropertyChanged("ManufacturerName");
                }
            }
        }

        /// <summary>
        /// Joins the names with one space. For example, "Maker" and "M1" give "Maker M1". A null
        /// name concatenates as empty, so a null ModelName gives "Maker " with a trailing space.
        /// </summary>
        public string deviceInformation { get { return (ManufacturerName + (" " + ModelName)); } }

        [DataMember]
        public string ModelName
        {
            get { return ModelNameField; }
            set
            {
                if ((object.ReferenceEquals(ModelNameField, value) != true))
                {
                    ModelNameField = value;
                    this.RaisePropertyChanged("ModelName");
                }
            }
        }

        [DataMember]
        public bool ChannelCustomizationDropped
        {
            get { return ChannelCustomizationDroppedField; }
            set
            {
                // bool.Equals compares values, so setting the flag to its current value raises no
                // event.
                if ((ChannelCustomizationDroppedField.Equals(value) != true))
                {
                    ChannelCustomizationDroppedField = value;
                    this.RaisePropertyChanged("ChannelCustomizationDropped");
                }
            }
        }

        [DataMember]
        public bool InputCustomizationDropped
        {
            get { return InputCustomizationDroppedField; }
            set
            {
                if ((InputCustomizationDroppedField.Equals(value) != true))
                {
                    InputCustomizationDroppedField = value;
                    this.RaisePropertyChanged("InputCustomizationDropped");
                }
            }
        }

        [DataMember]
        public bool PowerCustomizationDropped
        {
            get { return PowerCustomizationDroppedField; }
            set
            {
                if ((PowerCustomizationDroppedField.Equals(value) != true))
                {
                    PowerCustomizationDroppedField = value;
                    this.RaisePropertyChanged("PowerCustomizationDropped");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // Copying the delegate to a local means an unsubscribe between the null check and the
            // call cannot turn it null.
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

    }
}
