namespace Calbelia.Harmony.Web.Driver.RomDataService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.calbelia.com/harmony/services/romdata/", ConfigurationName="RomDataService.IRomDataLibrary")]
    public interface IRomDataLibrary {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.calbelia.com/harmony/services/romdata/IRomDataLibrary/RequestRomData", ReplyAction="http://www.calbelia.com/harmony/services/romdata/IRomDataLibrary/RequestRomDataRespon" +
            "se")]
        System.IAsyncResult BeginRequestRomData(RequestRomData input, System.AsyncCallback callback, object asyncState);
        
        RomOutput EndRequestRomData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.calbelia.com/harmony/services/romdata/IRomDataLibrary/RequestOperationData", ReplyAction="http://www.calbelia.com/harmony/services/romdata/IRomDataLibrary/RequestOperationDataRes" +
            "ponse")]
        System.IAsyncResult BeginRequestOperationData(RequestOperationData input, System.AsyncCallback callback, object asyncState);
        
        OperationData EndRequestOperationData(System.IAsyncResult result);
    }
}
