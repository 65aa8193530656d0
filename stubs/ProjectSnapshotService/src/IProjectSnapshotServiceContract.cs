// Stands in for the server side contract of the project snapshot Windows service: the operations, names and
// namespaces the client (TELBEZO.ProjectSnapshotServiceClient) calls.
using System.ServiceModel;
using TELBEZO.ProjectSnapshotServiceClient.ProjectSnapshotService;

namespace TELBEZO.Stubs.ProjectSnapshotService
{
    [ServiceContract(Name = "IProjectSnapshotService", Namespace = "http://tempuri.org/")]
    public interface IProjectSnapshotServiceContract
    {
        [OperationContract]
        int GetServiceVersion();

        [OperationContract]
        VoidMethodResults ValidateDatabaseConnection();

        [OperationContract]
        GetServiceSettingsMethodResults GetServiceSettings();

        [OperationContract]
        VoidMethodResults SaveServiceSettings(ProjectSnapshotServiceSettings serviceSettings);

        [OperationContract]
        SaveProjectDataMethodResults SaveProjectDataToMSSQLServer(string authorizationKey, SaveProjectDataParameters parameters);
    }
}
