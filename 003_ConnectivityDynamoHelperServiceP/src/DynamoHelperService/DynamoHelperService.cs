namespace Connectivity.DynamoHelperServiceProxy.DynamoHelperService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://AutodeskDM/DynamoConnectionManager/", ConfigurationName="DynamoHelperService.IDynamoConnectionManagerService")]
    public interface IDynamoConnectionManagerService
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://AutodeskDM/DynamoConnectionManager/IDynamoConnectionManagerService/ReserveDynam" +
            "oHostChannel", ReplyAction="http://AutodeskDM/DynamoConnectionManager/IDynamoConnectionManagerService/ReserveDynam" +
            "oHostChannelResponse")]
        string ReserveDynamoHostChannel(bool immediateOrFail);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DynamoConnectionManagerServiceClient : System.ServiceModel.ClientBase<Connectivity.DynamoHelperServiceProxy.DynamoHelperService.IDynamoConnectionManagerService>, Connectivity.DynamoHelperServiceProxy.DynamoHelperService.IDynamoConnectionManagerService {
        
        public DynamoConnectionManagerServiceClient() {
        }
        
        public DynamoConnectionManagerServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public DynamoConnectionManagerServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DynamoConnectionManagerServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DynamoConnectionManagerServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string ReserveDynamoHostChannel(bool immediateOrFail) {
            return base.Channel.ReserveDynamoHostChannel(immediateOrFail);
        }
    }
}
