namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector
{
    using System.Runtime.Serialization;
    using System.ComponentModel;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GlobalDeviceGlobalLanguage", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Manager.Devi" +
        "ceManager.Contracts.Data")]
    public class GlobalDeviceGlobalLanguage : object, System.ComponentModel.INotifyPropertyChanged
    {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GlobalLanguages GlobalLanguageField;

        private bool IsDefaultField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GlobalLanguages GlobalLanguage
        {
            get
            {
                return this.GlobalLanguageField;
            }
            set
            {
                if ((object.ReferenceEquals(this.GlobalLanguageField, value) != true))
                {
                    this.GlobalLanguageField = value;
                    this.RaisePropertyChanged("GlobalLanguage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDefault
        {
            get
            {
                return this.IsDefaultField;
            }
            set
            {
                if ((this.IsDefaultField.Equals(value) != true))
                {
                    this.IsDefaultField = value;
                    this.RaisePropertyChanged("IsDefault");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
