namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DiscoveryService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DiscoveryClient : System.ServiceModel.ClientBase<IDiscovery>, IDiscovery {
        
        private System.ServiceModel.ClientBase<IDiscovery>.BeginOperationDelegate onBeginGetSoapServicesDelegate;
        
        private System.ServiceModel.ClientBase<IDiscovery>.EndOperationDelegate onEndGetSoapServicesDelegate;
        
        private System.Threading.SendOrPostCallback onGetSoapServicesCompletedDelegate;

        private System.ServiceModel.ClientBase<IDiscovery>.BeginOperationDelegate onBeginGetJsonOperationsDelegate;

        private System.ServiceModel.ClientBase<IDiscovery>.EndOperationDelegate onEndGetJsonOperationsDelegate;

        private System.Threading.SendOrPostCallback onGetJsonOperationsCompletedDelegate;

        private System.ServiceModel.ClientBase<IDiscovery>.BeginOperationDelegate onBeginGetJson2UrisDelegate;

        private System.ServiceModel.ClientBase<IDiscovery>.EndOperationDelegate onEndGetJson2UrisDelegate;

        private System.Threading.SendOrPostCallback onGetJson2UrisCompletedDelegate;

        private System.ServiceModel.ClientBase<IDiscovery>.BeginOperationDelegate onBeginGetBinaryOperationsDelegate;

        private System.ServiceModel.ClientBase<IDiscovery>.EndOperationDelegate onEndGetBinaryOperationsDelegate;

        private System.Threading.SendOrPostCallback onGetBinaryOperationsCompletedDelegate;

        private System.ServiceModel.ClientBase<IDiscovery>.BeginOperationDelegate onBeginGetAllServicesDelegate;

        private System.ServiceModel.ClientBase<IDiscovery>.EndOperationDelegate onEndGetAllServicesDelegate;

        private System.Threading.SendOrPostCallback onGetAllServicesCompletedDelegate;

        private System.ServiceModel.ClientBase<IDiscovery>.BeginOperationDelegate onBeginOpenDelegate;

        private System.ServiceModel.ClientBase<IDiscovery>.EndOperationDelegate onEndOpenDelegate;

        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;

        private System.ServiceModel.ClientBase<IDiscovery>.BeginOperationDelegate onBeginCloseDelegate;

        private System.ServiceModel.ClientBase<IDiscovery>.EndOperationDelegate onEndCloseDelegate;

        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public DiscoveryClient() : base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Endpoint(typeof(IDiscovery), "DiscoveryService.IDiscovery")) {
        }
        
        public DiscoveryClient(string endpointConfigurationName) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName), Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Address(endpointConfigurationName)) {
        }
        
        public DiscoveryClient(string endpointConfigurationName, string remoteAddress) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        }
        
        public DiscoveryClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress.Uri.AbsoluteUri), remoteAddress) {
        }
        
        public DiscoveryClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpC" +
                            "ookieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<GetSoapServicesCompletedEventArgs> GetSoapServicesCompleted;

        public event System.EventHandler<GetJsonOperationsCompletedEventArgs> GetJsonOperationsCompleted;

        public event System.EventHandler<GetJson2UrisCompletedEventArgs> GetJson2UrisCompleted;

        public event System.EventHandler<GetBinaryOperationsCompletedEventArgs> GetBinaryOperationsCompleted;

        public event System.EventHandler<GetAllServicesCompletedEventArgs> GetAllServicesCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDiscovery.BeginGetSoapServices(string clientTypeId, string clientId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSoapServices(clientTypeId, clientId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<ServiceDescription> IDiscovery.EndGetSoapServices(System.IAsyncResult result) {
            return base.Channel.EndGetSoapServices(result);
        }
        
        private System.IAsyncResult OnBeginGetSoapServices(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string clientTypeId = ((string)(inValues[0]));
            string clientId = ((string)(inValues[1]));
            return ((IDiscovery)(this)).BeginGetSoapServices(clientTypeId, clientId, callback, asyncState);
        }
        
        private object[] OnEndGetSoapServices(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<ServiceDescription> retVal = ((IDiscovery)(this)).EndGetSoapServices(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetSoapServicesCompleted(object state) {
            if ((this.GetSoapServicesCompleted != null)) {
                System.ServiceModel.ClientBase<IDiscovery>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IDiscovery>.InvokeAsyncCompletedEventArgs)(state));
                this.GetSoapServicesCompleted(this, new GetSoapServicesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetSoapServicesAsync(string clientTypeId, string clientId) {
            this.GetSoapServicesAsync(clientTypeId, clientId, null);
        }
        
        public void GetSoapServicesAsync(string clientTypeId, string clientId, object userState) {
            if ((this.onBeginGetSoapServicesDelegate == null)) {
                this.onBeginGetSoapServicesDelegate = new System.ServiceModel.ClientBase<IDiscovery>.BeginOperationDelegate(this.OnBeginGetSoapServices);
            }
            if ((this.onEndGetSoapServicesDelegate == null)) {
                this.onEndGetSoapServicesDelegate = new System.ServiceModel.ClientBase<IDiscovery>.EndOperationDelegate(this.OnEndGetSoapServices);
            }
            if ((this.onGetSoapServicesCompletedDelegate == null)) {
                this.onGetSoapServicesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSoapServicesCompleted);
            }
            base.InvokeAsync(this.onBeginGetSoapServicesDelegate, new object[] {
                        clientTypeId,
                        clientId}, this.onEndGetSoapServicesDelegate, this.onGetSoapServicesCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDiscovery.BeginGetJsonOperations(string clientTypeId, string clientId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetJsonOperations(clientTypeId, clientId, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<ServiceDescription> IDiscovery.EndGetJsonOperations(System.IAsyncResult result) {
            return base.Channel.EndGetJsonOperations(result);
        }

        private System.IAsyncResult OnBeginGetJsonOperations(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string clientTypeId = ((string)(inValues[0]));
            string clientId = ((string)(inValues[1]));
            return ((IDiscovery)(this)).BeginGetJsonOperations(clientTypeId, clientId, callback, asyncState);
        }

        private object[] OnEndGetJsonOperations(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<ServiceDescription> retVal = ((IDiscovery)(this)).EndGetJsonOperations(result);
            return new object[] {
                    retVal};
        }

        private void OnGetJsonOperationsCompleted(object state) {
            if ((this.GetJsonOperationsCompleted != null)) {
                System.ServiceModel.ClientBase<IDiscovery>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IDiscovery>.InvokeAsyncCompletedEventArgs)(state));
                this.GetJsonOperationsCompleted(this, new GetJsonOperationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetJsonOperationsAsync(string clientTypeId, string clientId) {
            this.GetJsonOperationsAsync(clientTypeId, clientId, null);
        }

        public void GetJsonOperationsAsync(string clientTypeId, string clientId, object userState) {
            if ((this.onBeginGetJsonOperationsDelegate == null)) {
                this.onBeginGetJsonOperationsDelegate = new System.ServiceModel.ClientBase<IDiscovery>.BeginOperationDelegate(this.OnBeginGetJsonOperations);
            }
            if ((this.onEndGetJsonOperationsDelegate == null)) {
                this.onEndGetJsonOperationsDelegate = new System.ServiceModel.ClientBase<IDiscovery>.EndOperationDelegate(this.OnEndGetJsonOperations);
            }
            if ((this.onGetJsonOperationsCompletedDelegate == null)) {
                this.onGetJsonOperationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetJsonOperationsCompleted);
            }
            base.InvokeAsync(this.onBeginGetJsonOperationsDelegate, new object[] {
                        clientTypeId,
                        clientId}, this.onEndGetJsonOperationsDelegate, this.onGetJsonOperationsCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDiscovery.BeginGetJson2Uris(string clientTypeId, string clientId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetJson2Uris(clientTypeId, clientId, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<ServiceDescription> IDiscovery.EndGetJson2Uris(System.IAsyncResult result) {
            return base.Channel.EndGetJson2Uris(result);
        }

        private System.IAsyncResult OnBeginGetJson2Uris(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string clientTypeId = ((string)(inValues[0]));
            string clientId = ((string)(inValues[1]));
            return ((IDiscovery)(this)).BeginGetJson2Uris(clientTypeId, clientId, callback, asyncState);
        }

        private object[] OnEndGetJson2Uris(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<ServiceDescription> retVal = ((IDiscovery)(this)).EndGetJson2Uris(result);
            return new object[] {
                    retVal};
        }

        private void OnGetJson2UrisCompleted(object state) {
            if ((this.GetJson2UrisCompleted != null)) {
                System.ServiceModel.ClientBase<IDiscovery>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IDiscovery>.InvokeAsyncCompletedEventArgs)(state));
                this.GetJson2UrisCompleted(this, new GetJson2UrisCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetJson2UrisAsync(string clientTypeId, string clientId) {
            this.GetJson2UrisAsync(clientTypeId, clientId, null);
        }

        public void GetJson2UrisAsync(string clientTypeId, string clientId, object userState) {
            if ((this.onBeginGetJson2UrisDelegate == null)) {
                this.onBeginGetJson2UrisDelegate = new System.ServiceModel.ClientBase<IDiscovery>.BeginOperationDelegate(this.OnBeginGetJson2Uris);
            }
            if ((this.onEndGetJson2UrisDelegate == null)) {
                this.onEndGetJson2UrisDelegate = new System.ServiceModel.ClientBase<IDiscovery>.EndOperationDelegate(this.OnEndGetJson2Uris);
            }
            if ((this.onGetJson2UrisCompletedDelegate == null)) {
                this.onGetJson2UrisCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetJson2UrisCompleted);
            }
            base.InvokeAsync(this.onBeginGetJson2UrisDelegate, new object[] {
                        clientTypeId,
                        clientId}, this.onEndGetJson2UrisDelegate, this.onGetJson2UrisCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDiscovery.BeginGetBinaryOperations(string clientTypeId, string clientId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBinaryOperations(clientTypeId, clientId, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<ServiceDescription> IDiscovery.EndGetBinaryOperations(System.IAsyncResult result) {
            return base.Channel.EndGetBinaryOperations(result);
        }

        private System.IAsyncResult OnBeginGetBinaryOperations(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string clientTypeId = ((string)(inValues[0]));
            string clientId = ((string)(inValues[1]));
            return ((IDiscovery)(this)).BeginGetBinaryOperations(clientTypeId, clientId, callback, asyncState);
        }

        private object[] OnEndGetBinaryOperations(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<ServiceDescription> retVal = ((IDiscovery)(this)).EndGetBinaryOperations(result);
            return new object[] {
                    retVal};
        }

        private void OnGetBinaryOperationsCompleted(object state) {
            if ((this.GetBinaryOperationsCompleted != null)) {
                System.ServiceModel.ClientBase<IDiscovery>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IDiscovery>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBinaryOperationsCompleted(this, new GetBinaryOperationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetBinaryOperationsAsync(string clientTypeId, string clientId) {
            this.GetBinaryOperationsAsync(clientTypeId, clientId, null);
        }

        public void GetBinaryOperationsAsync(string clientTypeId, string clientId, object userState) {
            if ((this.onBeginGetBinaryOperationsDelegate == null)) {
                this.onBeginGetBinaryOperationsDelegate = new System.ServiceModel.ClientBase<IDiscovery>.BeginOperationDelegate(this.OnBeginGetBinaryOperations);
            }
            if ((this.onEndGetBinaryOperationsDelegate == null)) {
                this.onEndGetBinaryOperationsDelegate = new System.ServiceModel.ClientBase<IDiscovery>.EndOperationDelegate(this.OnEndGetBinaryOperations);
            }
            if ((this.onGetBinaryOperationsCompletedDelegate == null)) {
                this.onGetBinaryOperationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBinaryOperationsCompleted);
            }
            base.InvokeAsync(this.onBeginGetBinaryOperationsDelegate, new object[] {
                        clientTypeId,
                        clientId}, this.onEndGetBinaryOperationsDelegate, this.onGetBinaryOperationsCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDiscovery.BeginGetAllServices(string clientTypeId, string clientId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllServices(clientTypeId, clientId, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Services IDiscovery.EndGetAllServices(System.IAsyncResult result) {
            return base.Channel.EndGetAllServices(result);
        }

        private System.IAsyncResult OnBeginGetAllServices(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string clientTypeId = ((string)(inValues[0]));
            string clientId = ((string)(inValues[1]));
            return ((IDiscovery)(this)).BeginGetAllServices(clientTypeId, clientId, callback, asyncState);
        }

        private object[] OnEndGetAllServices(System.IAsyncResult result) {
            Services retVal = ((IDiscovery)(this)).EndGetAllServices(result);
            return new object[] {
                    retVal};
        }

        private void OnGetAllServicesCompleted(object state) {
            if ((this.GetAllServicesCompleted != null)) {
                System.ServiceModel.ClientBase<IDiscovery>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IDiscovery>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAllServicesCompleted(this, new GetAllServicesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetAllServicesAsync(string clientTypeId, string clientId) {
            this.GetAllServicesAsync(clientTypeId, clientId, null);
        }

        public void GetAllServicesAsync(string clientTypeId, string clientId, object userState) {
            if ((this.onBeginGetAllServicesDelegate == null)) {
                this.onBeginGetAllServicesDelegate = new System.ServiceModel.ClientBase<IDiscovery>.BeginOperationDelegate(this.OnBeginGetAllServices);
            }
            if ((this.onEndGetAllServicesDelegate == null)) {
                this.onEndGetAllServicesDelegate = new System.ServiceModel.ClientBase<IDiscovery>.EndOperationDelegate(this.OnEndGetAllServices);
            }
            if ((this.onGetAllServicesCompletedDelegate == null)) {
                this.onGetAllServicesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllServicesCompleted);
            }
            base.InvokeAsync(this.onBeginGetAllServicesDelegate, new object[] {
                        clientTypeId,
                        clientId}, this.onEndGetAllServicesDelegate, this.onGetAllServicesCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                System.ServiceModel.ClientBase<IDiscovery>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IDiscovery>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<IDiscovery>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<IDiscovery>.EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                System.ServiceModel.ClientBase<IDiscovery>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IDiscovery>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<IDiscovery>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<IDiscovery>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override IDiscovery CreateChannel() {
            return new DiscoveryClientChannel(this);
        }
        
        private class DiscoveryClientChannel : System.ServiceModel.ClientBase<IDiscovery>.ChannelBase<IDiscovery>, IDiscovery {
            public DiscoveryClientChannel(System.ServiceModel.ClientBase<IDiscovery> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetSoapServices(string clientTypeId, string clientId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = clientTypeId;
                _args[1] = clientId;
                System.IAsyncResult _result = base.BeginInvoke("GetSoapServices", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<ServiceDescription> EndGetSoapServices(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<ServiceDescription> _result = ((System.Collections.ObjectModel.ObservableCollection<ServiceDescription>)(base.EndInvoke("GetSoapServices", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetJsonOperations(string clientTypeId, string clientId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = clientTypeId;
                _args[1] = clientId;
                System.IAsyncResult _result = base.BeginInvoke("GetJsonOperations", _args, callback, asyncState);
                return _result;
            }

            public System.Collections.ObjectModel.ObservableCollection<ServiceDescription> EndGetJsonOperations(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<ServiceDescription> _result = ((System.Collections.ObjectModel.ObservableCollection<ServiceDescription>)(base.EndInvoke("GetJsonOperations", _args, result)));
                return _result;
            }

            public System.IAsyncResult BeginGetJson2Uris(string clientTypeId, string clientId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = clientTypeId;
                _args[1] = clientId;
                System.IAsyncResult _result = base.BeginInvoke("GetJson2Uris", _args, callback, asyncState);
                return _result;
            }

            public System.Collections.ObjectModel.ObservableCollection<ServiceDescription> EndGetJson2Uris(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<ServiceDescription> _result = ((System.Collections.ObjectModel.ObservableCollection<ServiceDescription>)(base.EndInvoke("GetJson2Uris", _args, result)));
                return _result;
            }

            public System.IAsyncResult BeginGetBinaryOperations(string clientTypeId, string clientId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = clientTypeId;
                _args[1] = clientId;
                System.IAsyncResult _result = base.BeginInvoke("GetBinaryOperations", _args, callback, asyncState);
                return _result;
            }

            public System.Collections.ObjectModel.ObservableCollection<ServiceDescription> EndGetBinaryOperations(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<ServiceDescription> _result = ((System.Collections.ObjectModel.ObservableCollection<ServiceDescription>)(base.EndInvoke("GetBinaryOperations", _args, result)));
                return _result;
            }

            public System.IAsyncResult BeginGetAllServices(string clientTypeId, string clientId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = clientTypeId;
                _args[1] = clientId;
                System.IAsyncResult _result = base.BeginInvoke("GetAllServices", _args, callback, asyncState);
                return _result;
            }

            public Services EndGetAllServices(System.IAsyncResult result) {
                object[] _args = new object[0];
                Services _result = ((Services)(base.EndInvoke("GetAllServices", _args, result)));
                return _result;
            }
        }
    }
}
