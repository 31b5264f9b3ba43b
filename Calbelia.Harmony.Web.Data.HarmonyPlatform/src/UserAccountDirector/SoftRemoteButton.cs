namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SoftRemoteButton", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class SoftRemoteButton : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractRemoteButton {
        
        private string ButtonImageKeyField;
        
        private string ButtonImagePathField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ButtonImageId ImageIdField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.MenuItem MenuItemField;
        
        private string TextOnRemoteField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ButtonImageKey {
            get {
                return this.ButtonImageKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.ButtonImageKeyField, value) != true)) {
                    this.ButtonImageKeyField = value;
                    this.RaisePropertyChanged("ButtonImageKey");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ButtonImagePath {
            get {
                return this.ButtonImagePathField;
            }
            set {
                if ((object.ReferenceEquals(this.ButtonImagePathField, value) != true)) {
                    this.ButtonImagePathField = value;
                    this.RaisePropertyChanged("ButtonImagePath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ButtonImageId ImageId {
            get {
                return this.ImageIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ImageIdField, value) != true)) {
                    this.ImageIdField = value;
                    this.RaisePropertyChanged("ImageId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.MenuItem MenuItem {
            get {
                return this.MenuItemField;
            }
            set {
                if ((object.ReferenceEquals(this.MenuItemField, value) != true)) {
                    this.MenuItemField = value;
                    this.RaisePropertyChanged("MenuItem");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TextOnRemote {
            get {
                return this.TextOnRemoteField;
            }
            set {
                if ((object.ReferenceEquals(this.TextOnRemoteField, value) != true)) {
                    this.TextOnRemoteField = value;
                    this.RaisePropertyChanged("TextOnRemote");
                }
            }
        }
        
    }
}
