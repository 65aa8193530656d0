// Starts the replacement of the project snapshot Windows service on this machine:
//   mono ProjectSnapshotService.exe <port> <dataFolder> [authorizationKey]
using System;
using System.ServiceModel;

namespace TELBEZO.Stubs.ProjectSnapshotService
{
    public static class Program
    {
        /// <summary>Hosts the service at http://127.0.0.1:port/ProjectSnapshotService; dispose the host to stop it.</summary>
        public static ServiceHost Start(int port, string dataFolder, string authorizationKey)
        {
            ServiceHost host = new ServiceHost(new ProjectSnapshotStore(dataFolder, authorizationKey));
            BasicHttpBinding binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue };
            host.AddServiceEndpoint(typeof(IProjectSnapshotServiceContract), binding,
                new Uri(string.Format("http://127.0.0.1:{0}/ProjectSnapshotService", port)));
            host.Open();
            return host;
        }

        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: ProjectSnapshotService <port> <dataFolder> [authorizationKey]");
                return 2;
            }
            using (ServiceHost host = Start(int.Parse(args[0]), args[1], args.Length > 2 ? args[2] : null))
            {
                Console.WriteLine("Listening on http://127.0.0.1:{0}/ProjectSnapshotService; press Enter to stop.", args[0]);
                Console.ReadLine();
                host.Close();
            }
            return 0;
        }
    }
}
