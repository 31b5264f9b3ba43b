namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.HelpContent {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class HelpContentServiceClient : System.ServiceModel.ClientBase<IHelpContentService>, IHelpContentService, Calbelia.Harmony.Web.Data.HarmonyPlatform.Service.IHelpContentClient {
        
        private BeginOperationDelegate onBeginGetHelpDocumentDelegate;
        
        private EndOperationDelegate onEndGetHelpDocumentDelegate;
        
        private System.Threading.SendOrPostCallback onGetHelpDocumentCompletedDelegate;
        
        public HelpContentServiceClient() : base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Endpoint(typeof(IHelpContentService), "HelpContent.IHelpContentService")) {
        }
        
        public HelpContentServiceClient(string endpointConfigurationName) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName), Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Address(endpointConfigurationName)) {
        }
        
        public HelpContentServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        }
        
        public HelpContentServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress.Uri.AbsoluteUri), remoteAddress) {
        }
        
        public HelpContentServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<GetHelpDocumentCompletedEventArgs> GetHelpDocumentCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IHelpContentService.BeginGetHelpDocument(string locale, string documentId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetHelpDocument(locale, documentId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.HelpContent.HelpDocument IHelpContentService.EndGetHelpDocument(System.IAsyncResult result) {
            return base.Channel.EndGetHelpDocument(result);
        }
        
        private System.IAsyncResult OnBeginGetHelpDocument(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string locale = ((string)(inValues[0]));
            string documentId = ((string)(inValues[1]));
            return ((IHelpContentService)(this)).BeginGetHelpDocument(locale, documentId, callback, asyncState);
        }
        
        private object[] OnEndGetHelpDocument(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.HelpContent.HelpDocument retVal = ((IHelpContentService)(this)).EndGetHelpDocument(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetHelpDocumentCompleted(object state) {
            if ((this.GetHelpDocumentCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetHelpDocumentCompleted(this, new GetHelpDocumentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetHelpDocumentAsync(string documentId) {
            this.GetHelpDocumentAsync(System.Threading.Thread.CurrentThread.CurrentCulture.Name, documentId);
        }
        
        public void GetHelpDocumentAsync(string locale, string documentId) {
            this.GetHelpDocumentAsync(locale, documentId, null);
        }
        
        public void GetHelpDocumentAsync(string locale, string documentId, object userState) {
            if ((this.onBeginGetHelpDocumentDelegate == null)) {
                this.onBeginGetHelpDocumentDelegate = new BeginOperationDelegate(this.OnBeginGetHelpDocument);
            }
            if ((this.onEndGetHelpDocumentDelegate == null)) {
                this.onEndGetHelpDocumentDelegate = new EndOperationDelegate(this.OnEndGetHelpDocument);
            }
            if ((this.onGetHelpDocumentCompletedDelegate == null)) {
                this.onGetHelpDocumentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetHelpDocumentCompleted);
            }
            base.InvokeAsync(this.onBeginGetHelpDocumentDelegate, new object[] {
                        locale, documentId}, this.onEndGetHelpDocumentDelegate, this.onGetHelpDocumentCompletedDelegate, userState);
        }
        
        protected override IHelpContentService CreateChannel() {
            return new HelpContentServiceClientChannel(this);
        }
        
        private class HelpContentServiceClientChannel : ChannelBase<IHelpContentService>, IHelpContentService {
            
            public HelpContentServiceClientChannel(System.ServiceModel.ClientBase<IHelpContentService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetHelpDocument(string locale, string documentId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = locale;
                _args[1] = documentId;
                System.IAsyncResult _result = base.BeginInvoke("GetHelpDocument", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.HelpContent.HelpDocument EndGetHelpDocument(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.HelpContent.HelpDocument _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.HelpContent.HelpDocument)(base.EndInvoke("GetHelpDocument", _args, result)));
                return _result;
            }
        }
    }
}
