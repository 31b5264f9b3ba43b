namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.CompileManager {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CompileManager.ICompileManager")]
    public interface ICompileManager {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlatformService/Ping", ReplyAction="http://tempuri.org/IPlatformService/PingResponse")]
        System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState);
        
        System.DateTime EndPing(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlatformService/BuildInfo", ReplyAction="http://tempuri.org/IPlatformService/BuildInfoResponse")]
        System.IAsyncResult BeginBuildInfo(System.AsyncCallback callback, object asyncState);
        
        BuildInfo EndBuildInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICompileManager/StartCompile", ReplyAction="http://tempuri.org/ICompileManager/StartCompileResponse")]
        System.IAsyncResult BeginStartCompile(RemoteId remoteId, System.AsyncCallback callback, object asyncState);
        
        CompileRequest EndStartCompile(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICompileManager/GetRestCommandList", ReplyAction="http://tempuri.org/ICompileManager/GetRestCommandListResponse")]
        System.IAsyncResult BeginGetRestCommandList(string remoteId, System.AsyncCallback callback, object asyncState);
        
        CompileRequest EndGetRestCommandList(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICompileManager/StartCompileWithLocale", ReplyAction="http://tempuri.org/ICompileManager/StartCompileWithLocaleResponse")]
        System.IAsyncResult BeginStartCompileWithLocale(RemoteId remoteId, string localeId, System.AsyncCallback callback, object asyncState);
        
        CompileRequest EndStartCompileWithLocale(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICompileManager/StartCompileWithLocaleAndSettings", ReplyAction="http://tempuri.org/ICompileManager/StartCompileWithLocaleAndSettingsResponse")]
        System.IAsyncResult BeginStartCompileWithLocaleAndSettings(RemoteId remoteId, string localeId, RemoteSettings remoteSettings, System.AsyncCallback callback, object asyncState);
        
        CompileRequest EndStartCompileWithLocaleAndSettings(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICompileManager/IsUserConfigChanged", ReplyAction="http://tempuri.org/ICompileManager/IsUserConfigChangedResponse")]
        System.IAsyncResult BeginIsUserConfigChanged(RemoteId remoteId, System.AsyncCallback callback, object asyncState);
        
        bool EndIsUserConfigChanged(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICompileManager/IsRemoteSyncRequired", ReplyAction="http://tempuri.org/ICompileManager/IsRemoteSyncRequiredResponse")]
        System.IAsyncResult BeginIsRemoteSyncRequired(RemoteId remoteId, System.AsyncCallback callback, object asyncState);
        
        bool EndIsRemoteSyncRequired(System.IAsyncResult result);
    }
}
