using System;
using System.Windows;
using System.Collections.ObjectModel;
namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DiscoveryService
{
	[System.ServiceModel.ServiceContractAttribute(ConfigurationName="DiscoveryService.IDiscovery")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	public interface IDiscovery
	{
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDiscovery/GetSoapServices", ReplyAction="http://tempuri.org/IDiscovery/GetSoapServicesResponse")]
		System.IAsyncResult BeginGetSoapServices(string clientTypeId, string clientId, System.AsyncCallback callback, object asyncState);
		
		System.Collections.ObjectModel.ObservableCollection<ServiceDescription> EndGetSoapServices(System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDiscovery/GetJsonOperations", ReplyAction="http://tempuri.org/IDiscovery/GetJsonOperationsResponse")]
		System.IAsyncResult BeginGetJsonOperations(string clientTypeId, string clientId, System.AsyncCallback callback, object asyncState);
		
		System.Collections.ObjectModel.ObservableCollection<ServiceDescription> EndGetJsonOperations(System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDiscovery/GetJson2Uris", ReplyAction="http://tempuri.org/IDiscovery/GetJson2UrisResponse")]
		System.IAsyncResult BeginGetJson2Uris(string clientTypeId, string clientId, System.AsyncCallback callback, object asyncState);
		
		System.Collections.ObjectModel.ObservableCollection<ServiceDescription> EndGetJson2Uris(System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDiscovery/GetBinaryOperations", ReplyAction="http://tempuri.org/IDiscovery/GetBinaryOperationsResponse")]
		System.IAsyncResult BeginGetBinaryOperations(string clientTypeId, string clientId, System.AsyncCallback callback, object asyncState);
		
		System.Collections.ObjectModel.ObservableCollection<ServiceDescription> EndGetBinaryOperations(System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDiscovery/GetAllServices", ReplyAction="http://tempuri.org/IDiscovery/GetAllServicesResponse")]
		System.IAsyncResult BeginGetAllServices(string clientTypeId, string clientId, System.AsyncCallback callback, object asyncState);
		
		Calbelia.Harmony.Web.Data.HarmonyPlatform.DiscoveryService.Services EndGetAllServices(System.IAsyncResult result);
	}
}
