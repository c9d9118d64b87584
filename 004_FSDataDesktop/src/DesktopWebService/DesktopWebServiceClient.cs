using System.ServiceModel;

namespace FSDataDesktop.DesktopWebService
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class DesktopWebServiceClient : System.ServiceModel.ClientBase<FSDataDesktop.DesktopWebService.IDesktopWebService>, FSDataDesktop.DesktopWebService.IDesktopWebService {
        
        public DesktopWebServiceClient() {
        }
        
        public DesktopWebServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public DesktopWebServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DesktopWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DesktopWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool Authenticate(string userName, string passWord) {
            return base.Channel.Authenticate(userName, passWord);
        }
        
        public bool Authorized(string userName, short permissionTypeId) {
            return base.Channel.Authorized(userName, permissionTypeId);
        }
        
        public long GetUserId(string userName) {
            return base.Channel.GetUserId(userName);
        }
        
        public long ImportFSData(long userId, long siteNum, short fileTypeId, string fileName, byte[] fileData, short mfgId, short instId, short statusId, short dataLoadReplaceFlag) {
            return base.Channel.ImportFSData(userId, siteNum, fileTypeId, fileName, fileData, mfgId, instId, statusId, dataLoadReplaceFlag);
        }
    }
}
