namespace TELBEZO.ProjectSnapshotServiceClient.ProjectSnapshotService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ProjectSnapshotService.IProjectSnapshotService")]
    public interface IProjectSnapshotService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProjectSnapshotService/GetServiceVersion", ReplyAction="http://tempuri.org/IProjectSnapshotService/GetServiceVersionResponse")]
        int GetServiceVersion();

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProjectSnapshotService/GetServiceVersion", ReplyAction="http://tempuri.org/IProjectSnapshotService/GetServiceVersionResponse")]
        System.Threading.Tasks.Task<int> GetServiceVersionAsync();

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProjectSnapshotService/ValidateDatabaseConnection", ReplyAction="http://tempuri.org/IProjectSnapshotService/ValidateDatabaseConnectionRespons" +
            "e")]
        VoidMethodResults ValidateDatabaseConnection();

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProjectSnapshotService/ValidateDatabaseConnection", ReplyAction="http://tempuri.org/IProjectSnapshotService/ValidateDatabaseConnectionRespons" +
            "e")]
        System.Threading.Tasks.Task<VoidMethodResults> ValidateDatabaseConnectionAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProjectSnapshotService/GetServiceSettings", ReplyAction="http://tempuri.org/IProjectSnapshotService/GetServiceSettingsResponse")]
        GetServiceSettingsMethodResults GetServiceSettings();

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProjectSnapshotService/GetServiceSettings", ReplyAction="http://tempuri.org/IProjectSnapshotService/GetServiceSettingsResponse")]
        System.Threading.Tasks.Task<GetServiceSettingsMethodResults> GetServiceSettingsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProjectSnapshotService/SaveServiceSettings", ReplyAction="http://tempuri.org/IProjectSnapshotService/SaveServiceSettingsResponse")]
        VoidMethodResults SaveServiceSettings(ProjectSnapshotServiceSettings serviceSettings);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProjectSnapshotService/SaveServiceSettings", ReplyAction="http://tempuri.org/IProjectSnapshotService/SaveServiceSettingsResponse")]
        System.Threading.Tasks.Task<VoidMethodResults> SaveServiceSettingsAsync(ProjectSnapshotServiceSettings serviceSettings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProjectSnapshotService/SaveProjectDataToMSSQLServer", ReplyAction="http://tempuri.org/IProjectSnapshotService/SaveProjectDataToMSSQLServerRes" +
            "ponse")]
        SaveProjectDataMethodResults SaveProjectDataToMSSQLServer(string authorizationKey, SaveProjectDataParameters parameters);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProjectSnapshotService/SaveProjectDataToMSSQLServer", ReplyAction="http://tempuri.org/IProjectSnapshotService/SaveProjectDataToMSSQLServerRes" +
            "ponse")]
        System.Threading.Tasks.Task<SaveProjectDataMethodResults> SaveProjectDataToMSSQLServerAsync(string authorizationKey, SaveProjectDataParameters parameters);
    }
}
