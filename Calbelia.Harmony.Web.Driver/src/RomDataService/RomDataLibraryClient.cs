namespace Calbelia.Harmony.Web.Driver.RomDataService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class RomDataLibraryClient : System.ServiceModel.ClientBase<Calbelia.Harmony.Web.Driver.RomDataService.IRomDataLibrary>, Calbelia.Harmony.Web.Driver.RomDataService.IRomDataLibrary {
        
        private BeginOperationDelegate onBeginRequestRomDataDelegate;
        
        private EndOperationDelegate onEndRequestRomDataDelegate;
        
        private System.Threading.SendOrPostCallback onRequestRomDataCompletedDelegate;
        
        private BeginOperationDelegate onBeginRequestOperationDataDelegate;
        
        private EndOperationDelegate onEndRequestOperationDataDelegate;
        
        private System.Threading.SendOrPostCallback onRequestOperationDataCompletedDelegate;
        
        public RomDataLibraryClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<RequestRomDataCompletedEventArgs> RequestRomDataCompleted;
        
        public event System.EventHandler<RequestOperationDataCompletedEventArgs> RequestOperationDataCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Driver.RomDataService.IRomDataLibrary.BeginRequestRomData(Calbelia.Harmony.Web.Driver.RomDataService.RequestRomData input, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRequestRomData(input, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Driver.RomDataService.RomOutput Calbelia.Harmony.Web.Driver.RomDataService.IRomDataLibrary.EndRequestRomData(System.IAsyncResult result) {
            return base.Channel.EndRequestRomData(result);
        }
        
        private System.IAsyncResult OnBeginRequestRomData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Driver.RomDataService.RequestRomData input = ((Calbelia.Harmony.Web.Driver.RomDataService.RequestRomData)(inValues[0]));
            return ((Calbelia.Harmony.Web.Driver.RomDataService.IRomDataLibrary)(this)).BeginRequestRomData(input, callback, asyncState);
        }
        
        private object[] OnEndRequestRomData(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Driver.RomDataService.RomOutput retVal = ((Calbelia.Harmony.Web.Driver.RomDataService.IRomDataLibrary)(this)).EndRequestRomData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnRequestRomDataCompleted(object state) {
            if ((this.RequestRomDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RequestRomDataCompleted(this, new RequestRomDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RequestRomDataAsync(Calbelia.Harmony.Web.Driver.RomDataService.RequestRomData input) {
            this.RequestRomDataAsync(input, null);
        }
        
        public void RequestRomDataAsync(Calbelia.Harmony.Web.Driver.RomDataService.RequestRomData input, object userState) {
            if ((this.onBeginRequestRomDataDelegate == null)) {
                this.onBeginRequestRomDataDelegate = new BeginOperationDelegate(this.OnBeginRequestRomData);
            }
            if ((this.onEndRequestRomDataDelegate == null)) {
                this.onEndRequestRomDataDelegate = new EndOperationDelegate(this.OnEndRequestRomData);
            }
            if ((this.onRequestRomDataCompletedDelegate == null)) {
                this.onRequestRomDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRequestRomDataCompleted);
            }
            base.InvokeAsync(this.onBeginRequestRomDataDelegate, new object[] {
                        input}, this.onEndRequestRomDataDelegate, this.onRequestRomDataCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Driver.RomDataService.IRomDataLibrary.BeginRequestOperationData(Calbelia.Harmony.Web.Driver.RomDataService.RequestOperationData input, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRequestOperationData(input, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Driver.RomDataService.OperationData Calbelia.Harmony.Web.Driver.RomDataService.IRomDataLibrary.EndRequestOperationData(System.IAsyncResult result) {
            return base.Channel.EndRequestOperationData(result);
        }
        
        private System.IAsyncResult OnBeginRequestOperationData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Driver.RomDataService.RequestOperationData input = ((Calbelia.Harmony.Web.Driver.RomDataService.RequestOperationData)(inValues[0]));
            return ((Calbelia.Harmony.Web.Driver.RomDataService.IRomDataLibrary)(this)).BeginRequestOperationData(input, callback, asyncState);
        }
        
        private object[] OnEndRequestOperationData(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Driver.RomDataService.OperationData retVal = ((Calbelia.Harmony.Web.Driver.RomDataService.IRomDataLibrary)(this)).EndRequestOperationData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnRequestOperationDataCompleted(object state) {
            if ((this.RequestOperationDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RequestOperationDataCompleted(this, new RequestOperationDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RequestOperationDataAsync(Calbelia.Harmony.Web.Driver.RomDataService.RequestOperationData input) {
            this.RequestOperationDataAsync(input, null);
        }
        
        public void RequestOperationDataAsync(Calbelia.Harmony.Web.Driver.RomDataService.RequestOperationData input, object userState) {
            if ((this.onBeginRequestOperationDataDelegate == null)) {
                this.onBeginRequestOperationDataDelegate = new BeginOperationDelegate(this.OnBeginRequestOperationData);
            }
            if ((this.onEndRequestOperationDataDelegate == null)) {
                this.onEndRequestOperationDataDelegate = new EndOperationDelegate(this.OnEndRequestOperationData);
            }
            if ((this.onRequestOperationDataCompletedDelegate == null)) {
                this.onRequestOperationDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRequestOperationDataCompleted);
            }
            base.InvokeAsync(this.onBeginRequestOperationDataDelegate, new object[] {
                        input}, this.onEndRequestOperationDataDelegate, this.onRequestOperationDataCompletedDelegate, userState);
        }
        
        protected override Calbelia.Harmony.Web.Driver.RomDataService.IRomDataLibrary CreateChannel() {
            return new RomDataLibraryClientChannel(this);
        }
        
        private class RomDataLibraryClientChannel : ChannelBase<Calbelia.Harmony.Web.Driver.RomDataService.IRomDataLibrary>, Calbelia.Harmony.Web.Driver.RomDataService.IRomDataLibrary {
            
            public RomDataLibraryClientChannel(System.ServiceModel.ClientBase<Calbelia.Harmony.Web.Driver.RomDataService.IRomDataLibrary> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginRequestRomData(Calbelia.Harmony.Web.Driver.RomDataService.RequestRomData input, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = input;
                System.IAsyncResult _result = base.BeginInvoke("RequestRomData", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Driver.RomDataService.RomOutput EndRequestRomData(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Driver.RomDataService.RomOutput _result = ((Calbelia.Harmony.Web.Driver.RomDataService.RomOutput)(base.EndInvoke("RequestRomData", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginRequestOperationData(Calbelia.Harmony.Web.Driver.RomDataService.RequestOperationData input, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = input;
                System.IAsyncResult _result = base.BeginInvoke("RequestOperationData", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Driver.RomDataService.OperationData EndRequestOperationData(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Driver.RomDataService.OperationData _result = ((Calbelia.Harmony.Web.Driver.RomDataService.OperationData)(base.EndInvoke("RequestOperationData", _args, result)));
                return _result;
            }
        }
    }
}
