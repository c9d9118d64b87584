namespace FSDataDesktop.DesktopWebService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="DesktopWebService.IDesktopWebService")]
    public interface IDesktopWebService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDesktopWebService/Authenticate", ReplyAction="http://tempuri.org/IDesktopWebService/AuthenticateResponse")]
        bool Authenticate(string userName, string passWord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDesktopWebService/Authorized", ReplyAction="http://tempuri.org/IDesktopWebService/AuthorizedResponse")]
        bool Authorized(string userName, short permissionTypeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDesktopWebService/GetUserId", ReplyAction="http://tempuri.org/IDesktopWebService/GetUserIdResponse")]
        long GetUserId(string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDesktopWebService/ImportFSData", ReplyAction="http://tempuri.org/IDesktopWebService/ImportFSDataResponse")]
        long ImportFSData(long userId, long siteNum, short fileTypeId, string fileName, byte[] fileData, short mfgId, short instId, short statusId, short dataLoadReplaceFlag);
    }
}
