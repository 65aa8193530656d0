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
        TELBEZO.Revit.DashboardDALFile.VoidMethodResults ValidateDatabaseConnection();

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProjectSnapshotService/ValidateDatabaseConnection", ReplyAction="http://tempuri.org/IProjectSnapshotService/ValidateDatabaseConnectionRespons" +
            "e")]
        System.Threading.Tasks.Task<TELBEZO.Revit.DashboardDALFile.VoidMethodResults> ValidateDatabaseConnectionAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProjectSnapshotService/GetServiceSettings", ReplyAction="http://tempuri.org/IProjectSnapshotService/GetServiceSettingsResponse")]
        TELBEZO.Revit.DashboardDALFile.GetServiceSettingsMethodResults GetServiceSettings();

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProjectSnapshotService/GetServiceSettings", ReplyAction="http://tempuri.org/IProjectSnapshotService/GetServiceSettingsResponse")]
        System.Threading.Tasks.Task<TELBEZO.Revit.DashboardDALFile.GetServiceSettingsMethodResults> GetServiceSettingsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProjectSnapshotService/SaveServiceSettings", ReplyAction="http://tempuri.org/IProjectSnapshotService/SaveServiceSettingsResponse")]
        TELBEZO.Revit.DashboardDALFile.VoidMethodResults SaveServiceSettings(TELBEZO.Revit.DashboardDALFile.ProjectSnapshotServiceSettings serviceSettings);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProjectSnapshotService/SaveServiceSettings", ReplyAction="http://tempuri.org/IProjectSnapshotService/SaveServiceSettingsResponse")]
        System.Threading.Tasks.Task<TELBEZO.Revit.DashboardDALFile.VoidMethodResults> SaveServiceSettingsAsync(TELBEZO.Revit.DashboardDALFile.ProjectSnapshotServiceSettings serviceSettings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProjectSnapshotService/SaveProjectDataToMSSQLServer", ReplyAction="http://tempuri.org/IProjectSnapshotService/SaveProjectDataToMSSQLServerRes" +
            "ponse")]
        TELBEZO.Revit.DashboardDALFile.SaveProjectDataMethodResults SaveProjectDataToMSSQLServer(string authorizationKey, TELBEZO.Revit.DashboardDALFile.SaveProjectDataParameters parameters);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProjectSnapshotService/SaveProjectDataToMSSQLServer", ReplyAction="http://tempuri.org/IProjectSnapshotService/SaveProjectDataToMSSQLServerRes" +
            "ponse")]
        System.Threading.Tasks.Task<TELBEZO.Revit.DashboardDALFile.SaveProjectDataMethodResults> SaveProjectDataToMSSQLServerAsync(string authorizationKey, TELBEZO.Revit.DashboardDALFile.SaveProjectDataParameters parameters);
    }
}
