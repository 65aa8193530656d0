// Stands in for the project snapshot Windows service's work: its settings file and the database it saves
// snapshots to. Snapshots are kept as files in a data folder (SQL Server can't be had here).
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using TELBEZO.ProjectSnapshotServiceClient.ProjectSnapshotService;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.Stubs.ProjectSnapshotService
{
    [System.ServiceModel.ServiceBehavior(InstanceContextMode = System.ServiceModel.InstanceContextMode.Single, ConcurrencyMode = System.ServiceModel.ConcurrencyMode.Single)]
    public class ProjectSnapshotStore : IProjectSnapshotServiceContract
    {
        public const int ServiceVersion = 1;
        private const string SettingsFileName = "ProjectSnapshotServiceSettings.xml";

        private readonly string dataFolder;
        private readonly string authorizationKey;

        /// <param name="dataFolder">Folder holding the settings file and, by default, the saved snapshots.</param>
        /// <param name="authorizationKey">Key a caller must send to save data; null or empty accepts any non-empty key.</param>
        public ProjectSnapshotStore(string dataFolder, string authorizationKey)
        {
            this.dataFolder = dataFolder;
            this.authorizationKey = authorizationKey;
            Directory.CreateDirectory(dataFolder);
        }

        public int GetServiceVersion()
        {
            return ServiceVersion;
        }

        public VoidMethodResults ValidateDatabaseConnection()
        {
            EventLoggingDS log = new EventLoggingDS();
            string folder = GetSnapshotFolder(LoadSettings());
            try
            {
                Directory.CreateDirectory(folder);
                string probe = Path.Combine(folder, Guid.NewGuid().ToString("N") + ".probe");
                File.WriteAllText(probe, string.Empty);
                File.Delete(probe);
                log.AddEvent(SeverityLevel.Info, string.Format("Snapshot store \"{0}\" can be written.", folder), "ValidateDatabaseConnection");
            }
            catch (Exception ex)
            {
                log.AddEvent(SeverityLevel.Error, string.Format("Snapshot store \"{0}\" can't be written: {1}", folder, ex.Message), "ValidateDatabaseConnection");
            }
            return new VoidMethodResults { EventLogXML = log.GetXml() };
        }

        public GetServiceSettingsMethodResults GetServiceSettings()
        {
            EventLoggingDS log = new EventLoggingDS();
            ProjectSnapshotServiceSettings settings = LoadSettings();
            log.AddEvent(SeverityLevel.Info, "Service settings read.", "GetServiceSettings");
            return new GetServiceSettingsMethodResults { EventLogXML = log.GetXml(), RevitProjectServiceSettings = settings };
        }

        public VoidMethodResults SaveServiceSettings(ProjectSnapshotServiceSettings serviceSettings)
        {
            EventLoggingDS log = new EventLoggingDS();
            if (serviceSettings == null)
            {
                log.AddEvent(SeverityLevel.Error, "No settings were passed to the service.", "SaveServiceSettings");
            }
            else
            {
                using (XmlWriter writer = XmlWriter.Create(Path.Combine(dataFolder, SettingsFileName)))
                {
                    new DataContractSerializer(typeof(ProjectSnapshotServiceSettings)).WriteObject(writer, serviceSettings);
                }
                log.AddEvent(SeverityLevel.Info, "Service settings saved.", "SaveServiceSettings");
            }
            return new VoidMethodResults { EventLogXML = log.GetXml() };
        }

        public SaveProjectDataMethodResults SaveProjectDataToMSSQLServer(string authorizationKey, SaveProjectDataParameters parameters)
        {
            EventLoggingDS log = new EventLoggingDS();
            SaveProjectDataMethodResults results = new SaveProjectDataMethodResults { SaveDateTime = DateTime.Now, SnapshotNames = new string[0] };
            if (string.IsNullOrWhiteSpace(authorizationKey)
                || (!string.IsNullOrEmpty(this.authorizationKey) && authorizationKey != this.authorizationKey))
            {
                log.AddEvent(SeverityLevel.Error, "The authorization key was refused.", "SaveProjectDataToMSSQLServer");
            }
            else if (parameters == null
                || (parameters.DashboardDSJSON == null && parameters.DashboardDSJSONZipFileBytes == null && parameters.ModelCompareFileBytes == null))
            {
                log.AddEvent(SeverityLevel.Error, "No data was passed to the service.", "SaveProjectDataToMSSQLServer");
            }
            else
            {
                string folder = GetSnapshotFolder(LoadSettings());
                Directory.CreateDirectory(folder);
                string name = results.SaveDateTime.ToString("yyyyMMdd-HHmmss-fff") + "-" + Guid.NewGuid().ToString("N").Substring(0, 8);
                if (parameters.DashboardDSJSON != null)
                {
                    File.WriteAllText(Path.Combine(folder, name + ".json"), parameters.DashboardDSJSON);
                }
                if (parameters.DashboardDSJSONZipFileBytes != null)
                {
                    File.WriteAllBytes(Path.Combine(folder, name + ".json.zip"), parameters.DashboardDSJSONZipFileBytes);
                }
                if (parameters.ModelCompareFileBytes != null)
                {
                    File.WriteAllBytes(Path.Combine(folder, name + ".modelcompare"), parameters.ModelCompareFileBytes);
                }
                results.SnapshotNames = new[] { name };
                log.AddEvent(SeverityLevel.Info, string.Format("Snapshot \"{0}\" saved.", name), "SaveProjectDataToMSSQLServer");
            }
            results.EventLogXML = log.GetXml();
            return results;
        }

        private ProjectSnapshotServiceSettings LoadSettings()
        {
            string file = Path.Combine(dataFolder, SettingsFileName);
            if (!File.Exists(file))
            {
                return new ProjectSnapshotServiceSettings { SettingsVersion = 1, LogFolder = dataFolder, DeleteLogFilesOlderThanDays = 30, MSSQLDatabaseConnectionString = string.Empty };
            }
            using (XmlReader reader = XmlReader.Create(file))
            {
                return (ProjectSnapshotServiceSettings)new DataContractSerializer(typeof(ProjectSnapshotServiceSettings)).ReadObject(reader);
            }
        }

        // The settings' connection string names the store: a folder path in this replacement.
        private string GetSnapshotFolder(ProjectSnapshotServiceSettings settings)
        {
            return string.IsNullOrWhiteSpace(settings.MSSQLDatabaseConnectionString)
                ? Path.Combine(dataFolder, "Snapshots")
                : settings.MSSQLDatabaseConnectionString;
        }
    }
}
