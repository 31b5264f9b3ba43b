using System;
using System.Windows;
using System.ComponentModel;
using System.ServiceModel;
using System.Xml.Serialization;

namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector {
    using System.Net;
    using System.ServiceModel.Channels;
    using System.Reflection;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LinkSecurityClient : System.ServiceModel.ClientBase<ILinkSecurity>, ILinkSecurity {
        
        private System.ServiceModel.ClientBase<ILinkSecurity>.BeginOperationDelegate onBeginPingDelegate;
        
        private System.ServiceModel.ClientBase<ILinkSecurity>.EndOperationDelegate onEndPingDelegate;
        
        private System.Threading.SendOrPostCallback onPingCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ILinkSecurity>.BeginOperationDelegate onBeginBuildInfoDelegate;
        
        private System.ServiceModel.ClientBase<ILinkSecurity>.EndOperationDelegate onEndBuildInfoDelegate;
        
        private System.Threading.SendOrPostCallback onBuildInfoCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ILinkSecurity>.BeginOperationDelegate onBeginHandshakeDelegate;
        
        private System.ServiceModel.ClientBase<ILinkSecurity>.EndOperationDelegate onEndHandshakeDelegate;
        
        private System.Threading.SendOrPostCallback onHandshakeCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ILinkSecurity>.BeginOperationDelegate onBeginGtvCreateAccountDelegate;
        
        private System.ServiceModel.ClientBase<ILinkSecurity>.EndOperationDelegate onEndGtvCreateAccountDelegate;
        
        private System.Threading.SendOrPostCallback onGtvCreateAccountCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ILinkSecurity>.BeginOperationDelegate onBeginGtvFindOrCreateAccountDelegate;
        
        private System.ServiceModel.ClientBase<ILinkSecurity>.EndOperationDelegate onEndGtvFindOrCreateAccountDelegate;
        
        private System.Threading.SendOrPostCallback onGtvFindOrCreateAccountCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ILinkSecurity>.BeginOperationDelegate onBeginGtvLoginDelegate;
        
        private System.ServiceModel.ClientBase<ILinkSecurity>.EndOperationDelegate onEndGtvLoginDelegate;
        
        private System.Threading.SendOrPostCallback onGtvLoginCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ILinkSecurity>.BeginOperationDelegate onBeginGtvAuthenticateAndLoginDelegate;
        
        private System.ServiceModel.ClientBase<ILinkSecurity>.EndOperationDelegate onEndGtvAuthenticateAndLoginDelegate;
        
        private System.Threading.SendOrPostCallback onGtvAuthenticateAndLoginCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ILinkSecurity>.BeginOperationDelegate onBeginLoginWithUserAuthTokenDelegate;
        
        private System.ServiceModel.ClientBase<ILinkSecurity>.EndOperationDelegate onEndLoginWithUserAuthTokenDelegate;
        
        private System.Threading.SendOrPostCallback onLoginWithUserAuthTokenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ILinkSecurity>.BeginOperationDelegate onBeginLoginDelegate;
        
        private System.ServiceModel.ClientBase<ILinkSecurity>.EndOperationDelegate onEndLoginDelegate;
        
        private System.Threading.SendOrPostCallback onLoginCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ILinkSecurity>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<ILinkSecurity>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ILinkSecurity>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<ILinkSecurity>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;

        public LinkSecurityClient() : base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Endpoint(typeof(ILinkSecurity), "SecurityDirector.ILinkSecurity")) {
        }
        
        public LinkSecurityClient(string endpointConfigurationName) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName), Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Address(endpointConfigurationName)) {
        }
        
        public LinkSecurityClient(string endpointConfigurationName, string remoteAddress) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        }
        
        public LinkSecurityClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress.Uri.AbsoluteUri), remoteAddress) {
        }
        
        public LinkSecurityClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public CookieContainer CookieContainer {
            get {
                IHttpCookieContainerManager httpCookieContainerManager = base.InnerChannel.GetProperty<IHttpCookieContainerManager>();
                if (httpCookieContainerManager != null)
                    return httpCookieContainerManager.CookieContainer;
                else
                    return null;
            }
    
            set {
                IHttpCookieContainerManager httpCookieContainerManager = base.InnerChannel.GetProperty<IHttpCookieContainerManager>();
                
                if (httpCookieContainerManager != null)
                    httpCookieContainerManager.CookieContainer = value;
                
                 else
                    throw new InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpCookieContainerBindingElement.");
            }
        }
        
        public event System.EventHandler<PingCompletedEventArgs1> PingCompleted;
        
        public event System.EventHandler<BuildInfoCompletedEventArgs1> BuildInfoCompleted;
        
        public event System.EventHandler<HandshakeCompletedEventArgs> HandshakeCompleted;
        
        public event System.EventHandler<GtvCreateAccountCompletedEventArgs> GtvCreateAccountCompleted;
        
        public event System.EventHandler<GtvFindOrCreateAccountCompletedEventArgs> GtvFindOrCreateAccountCompleted;
        
        public event System.EventHandler<GtvLoginCompletedEventArgs> GtvLoginCompleted;
        
        public event System.EventHandler<GtvAuthenticateAndLoginCompletedEventArgs> GtvAuthenticateAndLoginCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> LoginWithUserAuthTokenCompleted;
        
        public event System.EventHandler<LoginCompletedEventArgs> LoginCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ILinkSecurity.BeginPing(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPing(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.DateTime ILinkSecurity.EndPing(System.IAsyncResult result) {
            return base.Channel.EndPing(result);
        }
        
        private System.IAsyncResult OnBeginPing(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((ILinkSecurity)(this)).BeginPing(callback, asyncState);
        }
        
        private object[] OnEndPing(System.IAsyncResult result) {
            System.DateTime retVal = ((ILinkSecurity)(this)).EndPing(result);
            return new object[] {
                    retVal};
        }
        
        private void OnPingCompleted(object state) {
            if ((this.PingCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.PingCompleted(this, new PingCompletedEventArgs1(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void PingAsync() {
            this.PingAsync(null);
        }
        
        public void PingAsync(object userState) {
            if ((this.onBeginPingDelegate == null)) {
                this.onBeginPingDelegate = new System.ServiceModel.ClientBase<ILinkSecurity>.BeginOperationDelegate(this.OnBeginPing);
            }
            if ((this.onEndPingDelegate == null)) {
                this.onEndPingDelegate = new System.ServiceModel.ClientBase<ILinkSecurity>.EndOperationDelegate(this.OnEndPing);
            }
            if ((this.onPingCompletedDelegate == null)) {
                this.onPingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPingCompleted);
            }
            base.InvokeAsync(this.onBeginPingDelegate, null, this.onEndPingDelegate, this.onPingCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ILinkSecurity.BeginBuildInfo(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginBuildInfo(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BuildInfo ILinkSecurity.EndBuildInfo(System.IAsyncResult result) {
            return base.Channel.EndBuildInfo(result);
        }
        
        private System.IAsyncResult OnBeginBuildInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((ILinkSecurity)(this)).BeginBuildInfo(callback, asyncState);
        }
        
        private object[] OnEndBuildInfo(System.IAsyncResult result) {
            BuildInfo retVal = ((ILinkSecurity)(this)).EndBuildInfo(result);
            return new object[] {
                    retVal};
        }
        
        private void OnBuildInfoCompleted(object state) {
            if ((this.BuildInfoCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.BuildInfoCompleted(this, new BuildInfoCompletedEventArgs1(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void BuildInfoAsync() {
            this.BuildInfoAsync(null);
        }
        
        public void BuildInfoAsync(object userState) {
            if ((this.onBeginBuildInfoDelegate == null)) {
                this.onBeginBuildInfoDelegate = new System.ServiceModel.ClientBase<ILinkSecurity>.BeginOperationDelegate(this.OnBeginBuildInfo);
            }
            if ((this.onEndBuildInfoDelegate == null)) {
                this.onEndBuildInfoDelegate = new System.ServiceModel.ClientBase<ILinkSecurity>.EndOperationDelegate(this.OnEndBuildInfo);
            }
            if ((this.onBuildInfoCompletedDelegate == null)) {
                this.onBuildInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnBuildInfoCompleted);
            }
            base.InvokeAsync(this.onBeginBuildInfoDelegate, null, this.onEndBuildInfoDelegate, this.onBuildInfoCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ILinkSecurity.BeginHandshake(long nonce, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginHandshake(nonce, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LinkHandshakeResponse ILinkSecurity.EndHandshake(System.IAsyncResult result) {
            return base.Channel.EndHandshake(result);
        }
        
        private System.IAsyncResult OnBeginHandshake(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long nonce = ((long)(inValues[0]));
            return ((ILinkSecurity)(this)).BeginHandshake(nonce, callback, asyncState);
        }
        
        private object[] OnEndHandshake(System.IAsyncResult result) {
            LinkHandshakeResponse retVal = ((ILinkSecurity)(this)).EndHandshake(result);
            return new object[] {
                    retVal};
        }
        
        private void OnHandshakeCompleted(object state) {
            if ((this.HandshakeCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.HandshakeCompleted(this, new HandshakeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void HandshakeAsync(long nonce) {
            this.HandshakeAsync(nonce, null);
        }
        
        public void HandshakeAsync(long nonce, object userState) {
            if ((this.onBeginHandshakeDelegate == null)) {
                this.onBeginHandshakeDelegate = new System.ServiceModel.ClientBase<ILinkSecurity>.BeginOperationDelegate(this.OnBeginHandshake);
            }
            if ((this.onEndHandshakeDelegate == null)) {
                this.onEndHandshakeDelegate = new System.ServiceModel.ClientBase<ILinkSecurity>.EndOperationDelegate(this.OnEndHandshake);
            }
            if ((this.onHandshakeCompletedDelegate == null)) {
                this.onHandshakeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnHandshakeCompleted);
            }
            base.InvokeAsync(this.onBeginHandshakeDelegate, new object[] {
                        nonce}, this.onEndHandshakeDelegate, this.onHandshakeCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ILinkSecurity.BeginGtvCreateAccount(string challenge, string unitCertificate, GtvPackageCertificate packageCertificate, string anonymizedEmail, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGtvCreateAccount(challenge, unitCertificate, packageCertificate, anonymizedEmail, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GtvAuthenticationResponse ILinkSecurity.EndGtvCreateAccount(System.IAsyncResult result) {
            return base.Channel.EndGtvCreateAccount(result);
        }
        
        private System.IAsyncResult OnBeginGtvCreateAccount(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string challenge = ((string)(inValues[0]));
            string unitCertificate = ((string)(inValues[1]));
            GtvPackageCertificate packageCertificate = ((GtvPackageCertificate)(inValues[2]));
            string anonymizedEmail = ((string)(inValues[3]));
            return ((ILinkSecurity)(this)).BeginGtvCreateAccount(challenge, unitCertificate, packageCertificate, anonymizedEmail, callback, asyncState);
        }
        
        private object[] OnEndGtvCreateAccount(System.IAsyncResult result) {
            GtvAuthenticationResponse retVal = ((ILinkSecurity)(this)).EndGtvCreateAccount(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGtvCreateAccountCompleted(object state) {
            if ((this.GtvCreateAccountCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GtvCreateAccountCompleted(this, new GtvCreateAccountCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GtvCreateAccountAsync(string challenge, string unitCertificate, GtvPackageCertificate packageCertificate, string anonymizedEmail) {
            this.GtvCreateAccountAsync(challenge, unitCertificate, packageCertificate, anonymizedEmail, null);
        }
        
        public void GtvCreateAccountAsync(string challenge, string unitCertificate, GtvPackageCertificate packageCertificate, string anonymizedEmail, object userState) {
            if ((this.onBeginGtvCreateAccountDelegate == null)) {
                this.onBeginGtvCreateAccountDelegate = new System.ServiceModel.ClientBase<ILinkSecurity>.BeginOperationDelegate(this.OnBeginGtvCreateAccount);
            }
            if ((this.onEndGtvCreateAccountDelegate == null)) {
                this.onEndGtvCreateAccountDelegate = new System.ServiceModel.ClientBase<ILinkSecurity>.EndOperationDelegate(this.OnEndGtvCreateAccount);
            }
            if ((this.onGtvCreateAccountCompletedDelegate == null)) {
                this.onGtvCreateAccountCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGtvCreateAccountCompleted);
            }
            base.InvokeAsync(this.onBeginGtvCreateAccountDelegate, new object[] {
                        challenge,
                        unitCertificate,
                        packageCertificate,
                        anonymizedEmail}, this.onEndGtvCreateAccountDelegate, this.onGtvCreateAccountCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ILinkSecurity.BeginGtvFindOrCreateAccount(string challenge, string unitCertificate, GtvPackageCertificate packageCertificate, string anonymizedEmail, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGtvFindOrCreateAccount(challenge, unitCertificate, packageCertificate, anonymizedEmail, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GtvAuthenticationResponse ILinkSecurity.EndGtvFindOrCreateAccount(System.IAsyncResult result) {
            return base.Channel.EndGtvFindOrCreateAccount(result);
        }
        
        private System.IAsyncResult OnBeginGtvFindOrCreateAccount(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string challenge = ((string)(inValues[0]));
            string unitCertificate = ((string)(inValues[1]));
            GtvPackageCertificate packageCertificate = ((GtvPackageCertificate)(inValues[2]));
            string anonymizedEmail = ((string)(inValues[3]));
            return ((ILinkSecurity)(this)).BeginGtvFindOrCreateAccount(challenge, unitCertificate, packageCertificate, anonymizedEmail, callback, asyncState);
        }
        
        private object[] OnEndGtvFindOrCreateAccount(System.IAsyncResult result) {
            GtvAuthenticationResponse retVal = ((ILinkSecurity)(this)).EndGtvFindOrCreateAccount(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGtvFindOrCreateAccountCompleted(object state) {
            if ((this.GtvFindOrCreateAccountCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GtvFindOrCreateAccountCompleted(this, new GtvFindOrCreateAccountCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GtvFindOrCreateAccountAsync(string challenge, string unitCertificate, GtvPackageCertificate packageCertificate, string anonymizedEmail) {
            this.GtvFindOrCreateAccountAsync(challenge, unitCertificate, packageCertificate, anonymizedEmail, null);
        }
        
        public void GtvFindOrCreateAccountAsync(string challenge, string unitCertificate, GtvPackageCertificate packageCertificate, string anonymizedEmail, object userState) {
            if ((this.onBeginGtvFindOrCreateAccountDelegate == null)) {
                this.onBeginGtvFindOrCreateAccountDelegate = new System.ServiceModel.ClientBase<ILinkSecurity>.BeginOperationDelegate(this.OnBeginGtvFindOrCreateAccount);
            }
            if ((this.onEndGtvFindOrCreateAccountDelegate == null)) {
                this.onEndGtvFindOrCreateAccountDelegate = new System.ServiceModel.ClientBase<ILinkSecurity>.EndOperationDelegate(this.OnEndGtvFindOrCreateAccount);
            }
            if ((this.onGtvFindOrCreateAccountCompletedDelegate == null)) {
                this.onGtvFindOrCreateAccountCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGtvFindOrCreateAccountCompleted);
            }
            base.InvokeAsync(this.onBeginGtvFindOrCreateAccountDelegate, new object[] {
                        challenge,
                        unitCertificate,
                        packageCertificate,
                        anonymizedEmail}, this.onEndGtvFindOrCreateAccountDelegate, this.onGtvFindOrCreateAccountCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ILinkSecurity.BeginGtvLogin(string challenge2, string userId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGtvLogin(challenge2, userId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool ILinkSecurity.EndGtvLogin(System.IAsyncResult result) {
            return base.Channel.EndGtvLogin(result);
        }
        
        private System.IAsyncResult OnBeginGtvLogin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string challenge2 = ((string)(inValues[0]));
            string userId = ((string)(inValues[1]));
            return ((ILinkSecurity)(this)).BeginGtvLogin(challenge2, userId, callback, asyncState);
        }
        
        private object[] OnEndGtvLogin(System.IAsyncResult result) {
            bool retVal = ((ILinkSecurity)(this)).EndGtvLogin(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGtvLoginCompleted(object state) {
            if ((this.GtvLoginCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GtvLoginCompleted(this, new GtvLoginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GtvLoginAsync(string challenge2, string userId) {
            this.GtvLoginAsync(challenge2, userId, null);
        }
        
        public void GtvLoginAsync(string challenge2, string userId, object userState) {
            if ((this.onBeginGtvLoginDelegate == null)) {
                this.onBeginGtvLoginDelegate = new System.ServiceModel.ClientBase<ILinkSecurity>.BeginOperationDelegate(this.OnBeginGtvLogin);
            }
            if ((this.onEndGtvLoginDelegate == null)) {
                this.onEndGtvLoginDelegate = new System.ServiceModel.ClientBase<ILinkSecurity>.EndOperationDelegate(this.OnEndGtvLogin);
            }
            if ((this.onGtvLoginCompletedDelegate == null)) {
                this.onGtvLoginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGtvLoginCompleted);
            }
            base.InvokeAsync(this.onBeginGtvLoginDelegate, new object[] {
                        challenge2,
                        userId}, this.onEndGtvLoginDelegate, this.onGtvLoginCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ILinkSecurity.BeginGtvAuthenticateAndLogin(string challenge, string unitCertificate, GtvPackageCertificate packageCertificate, string userId, string anonymizedEmail, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGtvAuthenticateAndLogin(challenge, unitCertificate, packageCertificate, userId, anonymizedEmail, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string ILinkSecurity.EndGtvAuthenticateAndLogin(System.IAsyncResult result) {
            return base.Channel.EndGtvAuthenticateAndLogin(result);
        }
        
        private System.IAsyncResult OnBeginGtvAuthenticateAndLogin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string challenge = ((string)(inValues[0]));
            string unitCertificate = ((string)(inValues[1]));
            GtvPackageCertificate packageCertificate = ((GtvPackageCertificate)(inValues[2]));
            string userId = ((string)(inValues[3]));
            string anonymizedEmail = ((string)(inValues[4]));
            return ((ILinkSecurity)(this)).BeginGtvAuthenticateAndLogin(challenge, unitCertificate, packageCertificate, userId, anonymizedEmail, callback, asyncState);
        }
        
        private object[] OnEndGtvAuthenticateAndLogin(System.IAsyncResult result) {
            string retVal = ((ILinkSecurity)(this)).EndGtvAuthenticateAndLogin(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGtvAuthenticateAndLoginCompleted(object state) {
            if ((this.GtvAuthenticateAndLoginCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GtvAuthenticateAndLoginCompleted(this, new GtvAuthenticateAndLoginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GtvAuthenticateAndLoginAsync(string challenge, string unitCertificate, GtvPackageCertificate packageCertificate, string userId, string anonymizedEmail) {
            this.GtvAuthenticateAndLoginAsync(challenge, unitCertificate, packageCertificate, userId, anonymizedEmail, null);
        }
        
        public void GtvAuthenticateAndLoginAsync(string challenge, string unitCertificate, GtvPackageCertificate packageCertificate, string userId, string anonymizedEmail, object userState) {
            if ((this.onBeginGtvAuthenticateAndLoginDelegate == null)) {
                this.onBeginGtvAuthenticateAndLoginDelegate = new System.ServiceModel.ClientBase<ILinkSecurity>.BeginOperationDelegate(this.OnBeginGtvAuthenticateAndLogin);
            }
            if ((this.onEndGtvAuthenticateAndLoginDelegate == null)) {
                this.onEndGtvAuthenticateAndLoginDelegate = new System.ServiceModel.ClientBase<ILinkSecurity>.EndOperationDelegate(this.OnEndGtvAuthenticateAndLogin);
            }
            if ((this.onGtvAuthenticateAndLoginCompletedDelegate == null)) {
                this.onGtvAuthenticateAndLoginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGtvAuthenticateAndLoginCompleted);
            }
            base.InvokeAsync(this.onBeginGtvAuthenticateAndLoginDelegate, new object[] {
                        challenge,
                        unitCertificate,
                        packageCertificate,
                        userId,
                        anonymizedEmail}, this.onEndGtvAuthenticateAndLoginDelegate, this.onGtvAuthenticateAndLoginCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ILinkSecurity.BeginLoginWithUserAuthToken(string challenge, string serialNumber, string email, string userAuthToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLoginWithUserAuthToken(challenge, serialNumber, email, userAuthToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void ILinkSecurity.EndLoginWithUserAuthToken(System.IAsyncResult result) {
            base.Channel.EndLoginWithUserAuthToken(result);
        }
        
        private System.IAsyncResult OnBeginLoginWithUserAuthToken(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string challenge = ((string)(inValues[0]));
            string serialNumber = ((string)(inValues[1]));
            string email = ((string)(inValues[2]));
            string userAuthToken = ((string)(inValues[3]));
            return ((ILinkSecurity)(this)).BeginLoginWithUserAuthToken(challenge, serialNumber, email, userAuthToken, callback, asyncState);
        }
        
        private object[] OnEndLoginWithUserAuthToken(System.IAsyncResult result) {
            ((ILinkSecurity)(this)).EndLoginWithUserAuthToken(result);
            return null;
        }
        
        private void OnLoginWithUserAuthTokenCompleted(object state) {
            if ((this.LoginWithUserAuthTokenCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.LoginWithUserAuthTokenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void LoginWithUserAuthTokenAsync(string challenge, string serialNumber, string email, string userAuthToken) {
            this.LoginWithUserAuthTokenAsync(challenge, serialNumber, email, userAuthToken, null);
        }
        
        public void LoginWithUserAuthTokenAsync(string challenge, string serialNumber, string email, string userAuthToken, object userState) {
            if ((this.onBeginLoginWithUserAuthTokenDelegate == null)) {
                this.onBeginLoginWithUserAuthTokenDelegate = new System.ServiceModel.ClientBase<ILinkSecurity>.BeginOperationDelegate(this.OnBeginLoginWithUserAuthToken);
            }
            if ((this.onEndLoginWithUserAuthTokenDelegate == null)) {
                this.onEndLoginWithUserAuthTokenDelegate = new System.ServiceModel.ClientBase<ILinkSecurity>.EndOperationDelegate(this.OnEndLoginWithUserAuthToken);
            }
            if ((this.onLoginWithUserAuthTokenCompletedDelegate == null)) {
                this.onLoginWithUserAuthTokenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoginWithUserAuthTokenCompleted);
            }
            base.InvokeAsync(this.onBeginLoginWithUserAuthTokenDelegate, new object[] {
                        challenge,
                        serialNumber,
                        email,
                        userAuthToken}, this.onEndLoginWithUserAuthTokenDelegate, this.onLoginWithUserAuthTokenCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ILinkSecurity.BeginLogin(string challenge, string hubCertificate, string authToken, string controllerAccountId, string controllerCertificate, string signature, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLogin(challenge, hubCertificate, authToken, controllerAccountId, controllerCertificate, signature, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LoginResponse ILinkSecurity.EndLogin(System.IAsyncResult result) {
            return base.Channel.EndLogin(result);
        }
        
        private System.IAsyncResult OnBeginLogin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string challenge = ((string)(inValues[0]));
            string hubCertificate = ((string)(inValues[1]));
            string authToken = ((string)(inValues[2]));
            string controllerAccountId = ((string)(inValues[3]));
            string controllerCertificate = ((string)(inValues[4]));
            string signature = ((string)(inValues[5]));
            return ((ILinkSecurity)(this)).BeginLogin(challenge, hubCertificate, authToken, controllerAccountId, controllerCertificate, signature, callback, asyncState);
        }
        
        private object[] OnEndLogin(System.IAsyncResult result) {
            LoginResponse retVal = ((ILinkSecurity)(this)).EndLogin(result);
            return new object[] {
                    retVal};
        }
        
        private void OnLoginCompleted(object state) {
            if ((this.LoginCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.LoginCompleted(this, new LoginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void LoginAsync(string challenge, string hubCertificate, string authToken, string controllerAccountId, string controllerCertificate, string signature) {
            this.LoginAsync(challenge, hubCertificate, authToken, controllerAccountId, controllerCertificate, signature, null);
        }
        
        public void LoginAsync(string challenge, string hubCertificate, string authToken, string controllerAccountId, string controllerCertificate, string signature, object userState) {
            if ((this.onBeginLoginDelegate == null)) {
                this.onBeginLoginDelegate = new System.ServiceModel.ClientBase<ILinkSecurity>.BeginOperationDelegate(this.OnBeginLogin);
            }
            if ((this.onEndLoginDelegate == null)) {
                this.onEndLoginDelegate = new System.ServiceModel.ClientBase<ILinkSecurity>.EndOperationDelegate(this.OnEndLogin);
            }
            if ((this.onLoginCompletedDelegate == null)) {
                this.onLoginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoginCompleted);
            }
            base.InvokeAsync(this.onBeginLoginDelegate, new object[] {
                        challenge,
                        hubCertificate,
                        authToken,
                        controllerAccountId,
                        controllerCertificate,
                        signature}, this.onEndLoginDelegate, this.onLoginCompletedDelegate, userState);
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
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<ILinkSecurity>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<ILinkSecurity>.EndOperationDelegate(this.OnEndOpen);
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
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<ILinkSecurity>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<ILinkSecurity>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }

        protected override ILinkSecurity CreateChannel() {
            return new LinkSecurityClientChannel(this);
        }

        private class LinkSecurityClientChannel : System.ServiceModel.ClientBase<ILinkSecurity>.ChannelBase<ILinkSecurity>, ILinkSecurity {
            
            public LinkSecurityClientChannel(System.ServiceModel.ClientBase<ILinkSecurity> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("Ping", _args, callback, asyncState);
                return _result;
            }
            
            public System.DateTime EndPing(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.DateTime _result = ((System.DateTime)(base.EndInvoke("Ping", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginBuildInfo(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("BuildInfo", _args, callback, asyncState);
                return _result;
            }
            
            public BuildInfo EndBuildInfo(System.IAsyncResult result) {
                object[] _args = new object[0];
                BuildInfo _result = ((BuildInfo)(base.EndInvoke("BuildInfo", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginHandshake(long nonce, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = nonce;
                System.IAsyncResult _result = base.BeginInvoke("Handshake", _args, callback, asyncState);
                return _result;
            }
            
            public LinkHandshakeResponse EndHandshake(System.IAsyncResult result) {
                object[] _args = new object[0];
                LinkHandshakeResponse _result = ((LinkHandshakeResponse)(base.EndInvoke("Handshake", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGtvCreateAccount(string challenge, string unitCertificate, GtvPackageCertificate packageCertificate, string anonymizedEmail, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = challenge;
                _args[1] = unitCertificate;
                _args[2] = packageCertificate;
                _args[3] = anonymizedEmail;
                System.IAsyncResult _result = base.BeginInvoke("GtvCreateAccount", _args, callback, asyncState);
                return _result;
            }
            
            public GtvAuthenticationResponse EndGtvCreateAccount(System.IAsyncResult result) {
                object[] _args = new object[0];
                GtvAuthenticationResponse _result = ((GtvAuthenticationResponse)(base.EndInvoke("GtvCreateAccount", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGtvFindOrCreateAccount(string challenge, string unitCertificate, GtvPackageCertificate packageCertificate, string anonymizedEmail, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = challenge;
                _args[1] = unitCertificate;
                _args[2] = packageCertificate;
                _args[3] = anonymizedEmail;
                System.IAsyncResult _result = base.BeginInvoke("GtvFindOrCreateAccount", _args, callback, asyncState);
                return _result;
            }
            
            public GtvAuthenticationResponse EndGtvFindOrCreateAccount(System.IAsyncResult result) {
                object[] _args = new object[0];
                GtvAuthenticationResponse _result = ((GtvAuthenticationResponse)(base.EndInvoke("GtvFindOrCreateAccount", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGtvLogin(string challenge2, string userId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = challenge2;
                _args[1] = userId;
                System.IAsyncResult _result = base.BeginInvoke("GtvLogin", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndGtvLogin(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("GtvLogin", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGtvAuthenticateAndLogin(string challenge, string unitCertificate, GtvPackageCertificate packageCertificate, string userId, string anonymizedEmail, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = challenge;
                _args[1] = unitCertificate;
                _args[2] = packageCertificate;
                _args[3] = userId;
                _args[4] = anonymizedEmail;
                System.IAsyncResult _result = base.BeginInvoke("GtvAuthenticateAndLogin", _args, callback, asyncState);
                return _result;
            }
            
            public string EndGtvAuthenticateAndLogin(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("GtvAuthenticateAndLogin", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginLoginWithUserAuthToken(string challenge, string serialNumber, string email, string userAuthToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = challenge;
                _args[1] = serialNumber;
                _args[2] = email;
                _args[3] = userAuthToken;
                System.IAsyncResult _result = base.BeginInvoke("LoginWithUserAuthToken", _args, callback, asyncState);
                return _result;
            }
            
            public void EndLoginWithUserAuthToken(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("LoginWithUserAuthToken", _args, result);
            }
            
            public System.IAsyncResult BeginLogin(string challenge, string hubCertificate, string authToken, string controllerAccountId, string controllerCertificate, string signature, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[6];
                _args[0] = challenge;
                _args[1] = hubCertificate;
                _args[2] = authToken;
                _args[3] = controllerAccountId;
                _args[4] = controllerCertificate;
                _args[5] = signature;
                System.IAsyncResult _result = base.BeginInvoke("Login", _args, callback, asyncState);
                return _result;
            }
            
            public LoginResponse EndLogin(System.IAsyncResult result) {
                object[] _args = new object[0];
                LoginResponse _result = ((LoginResponse)(base.EndInvoke("Login", _args, result)));
                return _result;
            }
        }
    }
}
