#pragma warning disable 1591

namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.ProductManager {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ProductManagerClient : System.ServiceModel.ClientBase<IProductManager>, IProductManager, Calbelia.Harmony.Web.Data.HarmonyPlatform.Service.IProductManagerClient {
        
        private System.ServiceModel.ClientBase<IProductManager>.BeginOperationDelegate onBeginPingDelegate;
        
        private System.ServiceModel.ClientBase<IProductManager>.EndOperationDelegate onEndPingDelegate;
        
        private System.Threading.SendOrPostCallback onPingCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IProductManager>.BeginOperationDelegate onBeginBuildInfoDelegate;
        
        private System.ServiceModel.ClientBase<IProductManager>.EndOperationDelegate onEndBuildInfoDelegate;
        
        private System.Threading.SendOrPostCallback onBuildInfoCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IProductManager>.BeginOperationDelegate onBeginGetProductButtonListDelegate;
        
        private System.ServiceModel.ClientBase<IProductManager>.EndOperationDelegate onEndGetProductButtonListDelegate;
        
        private System.Threading.SendOrPostCallback onGetProductButtonListCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IProductManager>.BeginOperationDelegate onBeginGetAllProductsDelegate;
        
        private System.ServiceModel.ClientBase<IProductManager>.EndOperationDelegate onEndGetAllProductsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAllProductsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IProductManager>.BeginOperationDelegate onBeginGetProductDelegate;
        
        private System.ServiceModel.ClientBase<IProductManager>.EndOperationDelegate onEndGetProductDelegate;
        
        private System.Threading.SendOrPostCallback onGetProductCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IProductManager>.BeginOperationDelegate onBeginGetProductByProductIdDelegate;
        
        private System.ServiceModel.ClientBase<IProductManager>.EndOperationDelegate onEndGetProductByProductIdDelegate;
        
        private System.Threading.SendOrPostCallback onGetProductByProductIdCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IProductManager>.BeginOperationDelegate onBeginValidateCertificateDelegate;
        
        private System.ServiceModel.ClientBase<IProductManager>.EndOperationDelegate onEndValidateCertificateDelegate;
        
        private System.Threading.SendOrPostCallback onValidateCertificateCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IProductManager>.BeginOperationDelegate onBeginGetCustomerSupportPolicyForMemberWebDelegate;
        
        private System.ServiceModel.ClientBase<IProductManager>.EndOperationDelegate onEndGetCustomerSupportPolicyForMemberWebDelegate;
        
        private System.Threading.SendOrPostCallback onGetCustomerSupportPolicyForMemberWebCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IProductManager>.BeginOperationDelegate onBeginGetCustomerSupportPolicyByCustomerSupportDetailDelegate;
        
        private System.ServiceModel.ClientBase<IProductManager>.EndOperationDelegate onEndGetCustomerSupportPolicyByCustomerSupportDetailDelegate;
        
        private System.Threading.SendOrPostCallback onGetCustomerSupportPolicyByCustomerSupportDetailCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IProductManager>.BeginOperationDelegate onBeginGetHarmonyProductsDelegate;
        
        private System.ServiceModel.ClientBase<IProductManager>.EndOperationDelegate onEndGetHarmonyProductsDelegate;
        
        private System.Threading.SendOrPostCallback onGetHarmonyProductsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IProductManager>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<IProductManager>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IProductManager>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<IProductManager>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public ProductManagerClient() : base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Endpoint(typeof(IProductManager), "ProductManager.IProductManager")) {
        }
        
        public ProductManagerClient(string endpointConfigurationName) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName), Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Address(endpointConfigurationName)) {
        }
        
        public ProductManagerClient(string endpointConfigurationName, string remoteAddress) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        }
        
        public ProductManagerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress.Uri.AbsoluteUri), remoteAddress) {
        }
        
        public ProductManagerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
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
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an" +
                            " HttpCookieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<PingCompletedEventArgs> PingCompleted;
        
        public event System.EventHandler<BuildInfoCompletedEventArgs> BuildInfoCompleted;
        
        public event System.EventHandler<GetProductButtonListCompletedEventArgs> GetProductButtonListCompleted;
        
        public event System.EventHandler<GetAllProductsCompletedEventArgs> GetAllProductsCompleted;
        
        public event System.EventHandler<GetProductCompletedEventArgs> GetProductCompleted;
        
        public event System.EventHandler<GetProductByProductIdCompletedEventArgs> GetProductByProductIdCompleted;
        
        public event System.EventHandler<ValidateCertificateCompletedEventArgs> ValidateCertificateCompleted;
        
        public event System.EventHandler<GetCustomerSupportPolicyForMemberWebCompletedEventArgs> GetCustomerSupportPolicyForMemberWebCompleted;
        
        public event System.EventHandler<GetCustomerSupportPolicyByCustomerSupportDetailCompletedEventArgs> GetCustomerSupportPolicyByCustomerSupportDetailCompleted;
        
        public event System.EventHandler<GetHarmonyProductsCompletedEventArgs> GetHarmonyProductsCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IProductManager.BeginPing(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPing(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.DateTime IProductManager.EndPing(System.IAsyncResult result) {
            return base.Channel.EndPing(result);
        }
        
        private System.IAsyncResult OnBeginPing(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IProductManager)(this)).BeginPing(callback, asyncState);
        }
        
        private object[] OnEndPing(System.IAsyncResult result) {
            System.DateTime retVal = ((IProductManager)(this)).EndPing(result);
            return new object[] {
                    retVal};
        }
        
        private void OnPingCompleted(object state) {
            if ((this.PingCompleted != null)) {
                System.ServiceModel.ClientBase<IProductManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IProductManager>.InvokeAsyncCompletedEventArgs)(state));
                this.PingCompleted(this, new PingCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void PingAsync() {
            this.PingAsync(null);
        }
        
        public void PingAsync(object userState) {
            if ((this.onBeginPingDelegate == null)) {
                this.onBeginPingDelegate = new System.ServiceModel.ClientBase<IProductManager>.BeginOperationDelegate(this.OnBeginPing);
            }
            if ((this.onEndPingDelegate == null)) {
                this.onEndPingDelegate = new System.ServiceModel.ClientBase<IProductManager>.EndOperationDelegate(this.OnEndPing);
            }
            if ((this.onPingCompletedDelegate == null)) {
                this.onPingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPingCompleted);
            }
            base.InvokeAsync(this.onBeginPingDelegate, null, this.onEndPingDelegate, this.onPingCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IProductManager.BeginBuildInfo(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginBuildInfo(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BuildInfo IProductManager.EndBuildInfo(System.IAsyncResult result) {
            return base.Channel.EndBuildInfo(result);
        }
        
        private System.IAsyncResult OnBeginBuildInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IProductManager)(this)).BeginBuildInfo(callback, asyncState);
        }
        
        private object[] OnEndBuildInfo(System.IAsyncResult result) {
            BuildInfo retVal = ((IProductManager)(this)).EndBuildInfo(result);
            return new object[] {
                    retVal};
        }
        
        private void OnBuildInfoCompleted(object state) {
            if ((this.BuildInfoCompleted != null)) {
                System.ServiceModel.ClientBase<IProductManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IProductManager>.InvokeAsyncCompletedEventArgs)(state));
                this.BuildInfoCompleted(this, new BuildInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void BuildInfoAsync() {
            this.BuildInfoAsync(null);
        }
        
        public void BuildInfoAsync(object userState) {
            if ((this.onBeginBuildInfoDelegate == null)) {
                this.onBeginBuildInfoDelegate = new System.ServiceModel.ClientBase<IProductManager>.BeginOperationDelegate(this.OnBeginBuildInfo);
            }
            if ((this.onEndBuildInfoDelegate == null)) {
                this.onEndBuildInfoDelegate = new System.ServiceModel.ClientBase<IProductManager>.EndOperationDelegate(this.OnEndBuildInfo);
            }
            if ((this.onBuildInfoCompletedDelegate == null)) {
                this.onBuildInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnBuildInfoCompleted);
            }
            base.InvokeAsync(this.onBeginBuildInfoDelegate, null, this.onEndBuildInfoDelegate, this.onBuildInfoCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IProductManager.BeginGetProductButtonList(int skinId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetProductButtonList(skinId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ProductButtonList IProductManager.EndGetProductButtonList(System.IAsyncResult result) {
            return base.Channel.EndGetProductButtonList(result);
        }
        
        private System.IAsyncResult OnBeginGetProductButtonList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int skinId = ((int)(inValues[0]));
            return ((IProductManager)(this)).BeginGetProductButtonList(skinId, callback, asyncState);
        }
        
        private object[] OnEndGetProductButtonList(System.IAsyncResult result) {
            ProductButtonList retVal = ((IProductManager)(this)).EndGetProductButtonList(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetProductButtonListCompleted(object state) {
            if ((this.GetProductButtonListCompleted != null)) {
                System.ServiceModel.ClientBase<IProductManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IProductManager>.InvokeAsyncCompletedEventArgs)(state));
                this.GetProductButtonListCompleted(this, new GetProductButtonListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetProductButtonListAsync(int skinId) {
            this.GetProductButtonListAsync(skinId, null);
        }
        
        public void GetProductButtonListAsync(int skinId, object userState) {
            if ((this.onBeginGetProductButtonListDelegate == null)) {
                this.onBeginGetProductButtonListDelegate = new System.ServiceModel.ClientBase<IProductManager>.BeginOperationDelegate(this.OnBeginGetProductButtonList);
            }
            if ((this.onEndGetProductButtonListDelegate == null)) {
                this.onEndGetProductButtonListDelegate = new System.ServiceModel.ClientBase<IProductManager>.EndOperationDelegate(this.OnEndGetProductButtonList);
            }
            if ((this.onGetProductButtonListCompletedDelegate == null)) {
                this.onGetProductButtonListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetProductButtonListCompleted);
            }
            base.InvokeAsync(this.onBeginGetProductButtonListDelegate, new object[] {
                        skinId}, this.onEndGetProductButtonListDelegate, this.onGetProductButtonListCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IProductManager.BeginGetAllProducts(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllProducts(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Product> IProductManager.EndGetAllProducts(System.IAsyncResult result) {
            return base.Channel.EndGetAllProducts(result);
        }
        
        private System.IAsyncResult OnBeginGetAllProducts(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IProductManager)(this)).BeginGetAllProducts(callback, asyncState);
        }
        
        private object[] OnEndGetAllProducts(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Product> retVal = ((IProductManager)(this)).EndGetAllProducts(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAllProductsCompleted(object state) {
            if ((this.GetAllProductsCompleted != null)) {
                System.ServiceModel.ClientBase<IProductManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IProductManager>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAllProductsCompleted(this, new GetAllProductsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAllProductsAsync() {
            this.GetAllProductsAsync(null);
        }
        
        public void GetAllProductsAsync(object userState) {
            if ((this.onBeginGetAllProductsDelegate == null)) {
                this.onBeginGetAllProductsDelegate = new System.ServiceModel.ClientBase<IProductManager>.BeginOperationDelegate(this.OnBeginGetAllProducts);
            }
            if ((this.onEndGetAllProductsDelegate == null)) {
                this.onEndGetAllProductsDelegate = new System.ServiceModel.ClientBase<IProductManager>.EndOperationDelegate(this.OnEndGetAllProducts);
            }
            if ((this.onGetAllProductsCompletedDelegate == null)) {
                this.onGetAllProductsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllProductsCompleted);
            }
            base.InvokeAsync(this.onBeginGetAllProductsDelegate, null, this.onEndGetAllProductsDelegate, this.onGetAllProductsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IProductManager.BeginGetProduct(int skinId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetProduct(skinId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Product IProductManager.EndGetProduct(System.IAsyncResult result) {
            return base.Channel.EndGetProduct(result);
        }
        
        private System.IAsyncResult OnBeginGetProduct(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int skinId = ((int)(inValues[0]));
            return ((IProductManager)(this)).BeginGetProduct(skinId, callback, asyncState);
        }
        
        private object[] OnEndGetProduct(System.IAsyncResult result) {
            Product retVal = ((IProductManager)(this)).EndGetProduct(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetProductCompleted(object state) {
            if ((this.GetProductCompleted != null)) {
                System.ServiceModel.ClientBase<IProductManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IProductManager>.InvokeAsyncCompletedEventArgs)(state));
                this.GetProductCompleted(this, new GetProductCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetProductAsync(int skinId) {
            this.GetProductAsync(skinId, null);
        }
        
        public void GetProductAsync(int skinId, object userState) {
            if ((this.onBeginGetProductDelegate == null)) {
                this.onBeginGetProductDelegate = new System.ServiceModel.ClientBase<IProductManager>.BeginOperationDelegate(this.OnBeginGetProduct);
            }
            if ((this.onEndGetProductDelegate == null)) {
                this.onEndGetProductDelegate = new System.ServiceModel.ClientBase<IProductManager>.EndOperationDelegate(this.OnEndGetProduct);
            }
            if ((this.onGetProductCompletedDelegate == null)) {
                this.onGetProductCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetProductCompleted);
            }
            base.InvokeAsync(this.onBeginGetProductDelegate, new object[] {
                        skinId}, this.onEndGetProductDelegate, this.onGetProductCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IProductManager.BeginGetProductByProductId(System.Nullable<long> productId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetProductByProductId(productId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Product IProductManager.EndGetProductByProductId(System.IAsyncResult result) {
            return base.Channel.EndGetProductByProductId(result);
        }
        
        private System.IAsyncResult OnBeginGetProductByProductId(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Nullable<long> productId = ((System.Nullable<long>)(inValues[0]));
            return ((IProductManager)(this)).BeginGetProductByProductId(productId, callback, asyncState);
        }
        
        private object[] OnEndGetProductByProductId(System.IAsyncResult result) {
            Product retVal = ((IProductManager)(this)).EndGetProductByProductId(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetProductByProductIdCompleted(object state) {
            if ((this.GetProductByProductIdCompleted != null)) {
                System.ServiceModel.ClientBase<IProductManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IProductManager>.InvokeAsyncCompletedEventArgs)(state));
                this.GetProductByProductIdCompleted(this, new GetProductByProductIdCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetProductByProductIdAsync(System.Nullable<long> productId) {
            this.GetProductByProductIdAsync(productId, null);
        }
        
        public void GetProductByProductIdAsync(System.Nullable<long> productId, object userState) {
            if ((this.onBeginGetProductByProductIdDelegate == null)) {
                this.onBeginGetProductByProductIdDelegate = new System.ServiceModel.ClientBase<IProductManager>.BeginOperationDelegate(this.OnBeginGetProductByProductId);
            }
            if ((this.onEndGetProductByProductIdDelegate == null)) {
                this.onEndGetProductByProductIdDelegate = new System.ServiceModel.ClientBase<IProductManager>.EndOperationDelegate(this.OnEndGetProductByProductId);
            }
            if ((this.onGetProductByProductIdCompletedDelegate == null)) {
                this.onGetProductByProductIdCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetProductByProductIdCompleted);
            }
            base.InvokeAsync(this.onBeginGetProductByProductIdDelegate, new object[] {
                        productId}, this.onEndGetProductByProductIdDelegate, this.onGetProductByProductIdCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IProductManager.BeginValidateCertificate(string certificateString, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginValidateCertificate(certificateString, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool IProductManager.EndValidateCertificate(System.IAsyncResult result) {
            return base.Channel.EndValidateCertificate(result);
        }
        
        private System.IAsyncResult OnBeginValidateCertificate(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string certificateString = ((string)(inValues[0]));
            return ((IProductManager)(this)).BeginValidateCertificate(certificateString, callback, asyncState);
        }
        
        private object[] OnEndValidateCertificate(System.IAsyncResult result) {
            bool retVal = ((IProductManager)(this)).EndValidateCertificate(result);
            return new object[] {
                    retVal};
        }
        
        private void OnValidateCertificateCompleted(object state) {
            if ((this.ValidateCertificateCompleted != null)) {
                System.ServiceModel.ClientBase<IProductManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IProductManager>.InvokeAsyncCompletedEventArgs)(state));
                this.ValidateCertificateCompleted(this, new ValidateCertificateCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ValidateCertificateAsync(string certificateString) {
            this.ValidateCertificateAsync(certificateString, null);
        }
        
        public void ValidateCertificateAsync(string certificateString, object userState) {
            if ((this.onBeginValidateCertificateDelegate == null)) {
                this.onBeginValidateCertificateDelegate = new System.ServiceModel.ClientBase<IProductManager>.BeginOperationDelegate(this.OnBeginValidateCertificate);
            }
            if ((this.onEndValidateCertificateDelegate == null)) {
                this.onEndValidateCertificateDelegate = new System.ServiceModel.ClientBase<IProductManager>.EndOperationDelegate(this.OnEndValidateCertificate);
            }
            if ((this.onValidateCertificateCompletedDelegate == null)) {
                this.onValidateCertificateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnValidateCertificateCompleted);
            }
            base.InvokeAsync(this.onBeginValidateCertificateDelegate, new object[] {
                        certificateString}, this.onEndValidateCertificateDelegate, this.onValidateCertificateCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IProductManager.BeginGetCustomerSupportPolicyForMemberWeb(System.DateTime firstSyncDate, int skinId, int countryId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCustomerSupportPolicyForMemberWeb(firstSyncDate, skinId, countryId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CustomerSupportPolicy IProductManager.EndGetCustomerSupportPolicyForMemberWeb(System.IAsyncResult result) {
            return base.Channel.EndGetCustomerSupportPolicyForMemberWeb(result);
        }
        
        private System.IAsyncResult OnBeginGetCustomerSupportPolicyForMemberWeb(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.DateTime firstSyncDate = ((System.DateTime)(inValues[0]));
            int skinId = ((int)(inValues[1]));
            int countryId = ((int)(inValues[2]));
            return ((IProductManager)(this)).BeginGetCustomerSupportPolicyForMemberWeb(firstSyncDate, skinId, countryId, callback, asyncState);
        }
        
        private object[] OnEndGetCustomerSupportPolicyForMemberWeb(System.IAsyncResult result) {
            CustomerSupportPolicy retVal = ((IProductManager)(this)).EndGetCustomerSupportPolicyForMemberWeb(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetCustomerSupportPolicyForMemberWebCompleted(object state) {
            if ((this.GetCustomerSupportPolicyForMemberWebCompleted != null)) {
                System.ServiceModel.ClientBase<IProductManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IProductManager>.InvokeAsyncCompletedEventArgs)(state));
                this.GetCustomerSupportPolicyForMemberWebCompleted(this, new GetCustomerSupportPolicyForMemberWebCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCustomerSupportPolicyForMemberWebAsync(System.DateTime firstSyncDate, int skinId, int countryId) {
            this.GetCustomerSupportPolicyForMemberWebAsync(firstSyncDate, skinId, countryId, null);
        }
        
        public void GetCustomerSupportPolicyForMemberWebAsync(System.DateTime firstSyncDate, int skinId, int countryId, object userState) {
            if ((this.onBeginGetCustomerSupportPolicyForMemberWebDelegate == null)) {
                this.onBeginGetCustomerSupportPolicyForMemberWebDelegate = new System.ServiceModel.ClientBase<IProductManager>.BeginOperationDelegate(this.OnBeginGetCustomerSupportPolicyForMemberWeb);
            }
            if ((this.onEndGetCustomerSupportPolicyForMemberWebDelegate == null)) {
                this.onEndGetCustomerSupportPolicyForMemberWebDelegate = new System.ServiceModel.ClientBase<IProductManager>.EndOperationDelegate(this.OnEndGetCustomerSupportPolicyForMemberWeb);
            }
            if ((this.onGetCustomerSupportPolicyForMemberWebCompletedDelegate == null)) {
                this.onGetCustomerSupportPolicyForMemberWebCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCustomerSupportPolicyForMemberWebCompleted);
            }
            base.InvokeAsync(this.onBeginGetCustomerSupportPolicyForMemberWebDelegate, new object[] {
                        firstSyncDate,
                        skinId,
                        countryId}, this.onEndGetCustomerSupportPolicyForMemberWebDelegate, this.onGetCustomerSupportPolicyForMemberWebCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IProductManager.BeginGetCustomerSupportPolicyByCustomerSupportDetail(CustomerSupportDetail customerSuppportDetail, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCustomerSupportPolicyByCustomerSupportDetail(customerSuppportDetail, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CustomerSupportPolicy IProductManager.EndGetCustomerSupportPolicyByCustomerSupportDetail(System.IAsyncResult result) {
            return base.Channel.EndGetCustomerSupportPolicyByCustomerSupportDetail(result);
        }
        
        private System.IAsyncResult OnBeginGetCustomerSupportPolicyByCustomerSupportDetail(object[] inValues, System.AsyncCallback callback, object asyncState) {
            CustomerSupportDetail customerSuppportDetail = ((CustomerSupportDetail)(inValues[0]));
            return ((IProductManager)(this)).BeginGetCustomerSupportPolicyByCustomerSupportDetail(customerSuppportDetail, callback, asyncState);
        }
        
        private object[] OnEndGetCustomerSupportPolicyByCustomerSupportDetail(System.IAsyncResult result) {
            CustomerSupportPolicy retVal = ((IProductManager)(this)).EndGetCustomerSupportPolicyByCustomerSupportDetail(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetCustomerSupportPolicyByCustomerSupportDetailCompleted(object state) {
            if ((this.GetCustomerSupportPolicyByCustomerSupportDetailCompleted != null)) {
                System.ServiceModel.ClientBase<IProductManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IProductManager>.InvokeAsyncCompletedEventArgs)(state));
                this.GetCustomerSupportPolicyByCustomerSupportDetailCompleted(this, new GetCustomerSupportPolicyByCustomerSupportDetailCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCustomerSupportPolicyByCustomerSupportDetailAsync(CustomerSupportDetail customerSuppportDetail) {
            this.GetCustomerSupportPolicyByCustomerSupportDetailAsync(customerSuppportDetail, null);
        }
        
        public void GetCustomerSupportPolicyByCustomerSupportDetailAsync(CustomerSupportDetail customerSuppportDetail, object userState) {
            if ((this.onBeginGetCustomerSupportPolicyByCustomerSupportDetailDelegate == null)) {
                this.onBeginGetCustomerSupportPolicyByCustomerSupportDetailDelegate = new System.ServiceModel.ClientBase<IProductManager>.BeginOperationDelegate(this.OnBeginGetCustomerSupportPolicyByCustomerSupportDetail);
            }
            if ((this.onEndGetCustomerSupportPolicyByCustomerSupportDetailDelegate == null)) {
                this.onEndGetCustomerSupportPolicyByCustomerSupportDetailDelegate = new System.ServiceModel.ClientBase<IProductManager>.EndOperationDelegate(this.OnEndGetCustomerSupportPolicyByCustomerSupportDetail);
            }
            if ((this.onGetCustomerSupportPolicyByCustomerSupportDetailCompletedDelegate == null)) {
                this.onGetCustomerSupportPolicyByCustomerSupportDetailCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCustomerSupportPolicyByCustomerSupportDetailCompleted);
            }
            base.InvokeAsync(this.onBeginGetCustomerSupportPolicyByCustomerSupportDetailDelegate, new object[] {
                        customerSuppportDetail}, this.onEndGetCustomerSupportPolicyByCustomerSupportDetailDelegate, this.onGetCustomerSupportPolicyByCustomerSupportDetailCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IProductManager.BeginGetHarmonyProducts(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetHarmonyProducts(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<HarmonyProduct> IProductManager.EndGetHarmonyProducts(System.IAsyncResult result) {
            return base.Channel.EndGetHarmonyProducts(result);
        }
        
        private System.IAsyncResult OnBeginGetHarmonyProducts(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IProductManager)(this)).BeginGetHarmonyProducts(callback, asyncState);
        }
        
        private object[] OnEndGetHarmonyProducts(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<HarmonyProduct> retVal = ((IProductManager)(this)).EndGetHarmonyProducts(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetHarmonyProductsCompleted(object state) {
            if ((this.GetHarmonyProductsCompleted != null)) {
                System.ServiceModel.ClientBase<IProductManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IProductManager>.InvokeAsyncCompletedEventArgs)(state));
                this.GetHarmonyProductsCompleted(this, new GetHarmonyProductsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetHarmonyProductsAsync() {
            this.GetHarmonyProductsAsync(null);
        }
        
        public void GetHarmonyProductsAsync(object userState) {
            if ((this.onBeginGetHarmonyProductsDelegate == null)) {
                this.onBeginGetHarmonyProductsDelegate = new System.ServiceModel.ClientBase<IProductManager>.BeginOperationDelegate(this.OnBeginGetHarmonyProducts);
            }
            if ((this.onEndGetHarmonyProductsDelegate == null)) {
                this.onEndGetHarmonyProductsDelegate = new System.ServiceModel.ClientBase<IProductManager>.EndOperationDelegate(this.OnEndGetHarmonyProducts);
            }
            if ((this.onGetHarmonyProductsCompletedDelegate == null)) {
                this.onGetHarmonyProductsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetHarmonyProductsCompleted);
            }
            base.InvokeAsync(this.onBeginGetHarmonyProductsDelegate, null, this.onEndGetHarmonyProductsDelegate, this.onGetHarmonyProductsCompletedDelegate, userState);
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
                System.ServiceModel.ClientBase<IProductManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IProductManager>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<IProductManager>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<IProductManager>.EndOperationDelegate(this.OnEndOpen);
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
                System.ServiceModel.ClientBase<IProductManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IProductManager>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<IProductManager>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<IProductManager>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override IProductManager CreateChannel() {
            return new ProductManagerClientChannel(this);
        }
        
        private class ProductManagerClientChannel : System.ServiceModel.ClientBase<IProductManager>.ChannelBase<IProductManager>, IProductManager {
            
            public ProductManagerClientChannel(System.ServiceModel.ClientBase<IProductManager> client) : 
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
            
            public System.IAsyncResult BeginGetProductButtonList(int skinId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = skinId;
                System.IAsyncResult _result = base.BeginInvoke("GetProductButtonList", _args, callback, asyncState);
                return _result;
            }
            
            public ProductButtonList EndGetProductButtonList(System.IAsyncResult result) {
                object[] _args = new object[0];
                ProductButtonList _result = ((ProductButtonList)(base.EndInvoke("GetProductButtonList", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetAllProducts(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetAllProducts", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Product> EndGetAllProducts(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Product> _result = ((System.Collections.ObjectModel.ObservableCollection<Product>)(base.EndInvoke("GetAllProducts", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetProduct(int skinId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = skinId;
                System.IAsyncResult _result = base.BeginInvoke("GetProduct", _args, callback, asyncState);
                return _result;
            }
            
            public Product EndGetProduct(System.IAsyncResult result) {
                object[] _args = new object[0];
                Product _result = ((Product)(base.EndInvoke("GetProduct", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetProductByProductId(System.Nullable<long> productId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = productId;
                System.IAsyncResult _result = base.BeginInvoke("GetProductByProductId", _args, callback, asyncState);
                return _result;
            }
            
            public Product EndGetProductByProductId(System.IAsyncResult result) {
                object[] _args = new object[0];
                Product _result = ((Product)(base.EndInvoke("GetProductByProductId", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginValidateCertificate(string certificateString, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = certificateString;
                System.IAsyncResult _result = base.BeginInvoke("ValidateCertificate", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndValidateCertificate(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("ValidateCertificate", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetCustomerSupportPolicyForMemberWeb(System.DateTime firstSyncDate, int skinId, int countryId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = firstSyncDate;
                _args[1] = skinId;
                _args[2] = countryId;
                System.IAsyncResult _result = base.BeginInvoke("GetCustomerSupportPolicyForMemberWeb", _args, callback, asyncState);
                return _result;
            }
            
            public CustomerSupportPolicy EndGetCustomerSupportPolicyForMemberWeb(System.IAsyncResult result) {
                object[] _args = new object[0];
                CustomerSupportPolicy _result = ((CustomerSupportPolicy)(base.EndInvoke("GetCustomerSupportPolicyForMemberWeb", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetCustomerSupportPolicyByCustomerSupportDetail(CustomerSupportDetail customerSuppportDetail, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = customerSuppportDetail;
                System.IAsyncResult _result = base.BeginInvoke("GetCustomerSupportPolicyByCustomerSupportDetail", _args, callback, asyncState);
                return _result;
            }
            
            public CustomerSupportPolicy EndGetCustomerSupportPolicyByCustomerSupportDetail(System.IAsyncResult result) {
                object[] _args = new object[0];
                CustomerSupportPolicy _result = ((CustomerSupportPolicy)(base.EndInvoke("GetCustomerSupportPolicyByCustomerSupportDetail", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetHarmonyProducts(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetHarmonyProducts", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<HarmonyProduct> EndGetHarmonyProducts(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<HarmonyProduct> _result = ((System.Collections.ObjectModel.ObservableCollection<HarmonyProduct>)(base.EndInvoke("GetHarmonyProducts", _args, result)));
                return _result;
            }
        }
    }
}

#pragma warning restore 1591
