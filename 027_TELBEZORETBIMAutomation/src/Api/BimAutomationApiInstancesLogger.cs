/*
 * Keeps a JSON list of running API instances in a per-user file under %LOCALAPPDATA%, which every
 * Revit process of this add-in shares. Add and Remove each read the whole list, change it and
 * write the whole list back. The constructor empties the file when exactly one Revit process is
 * running, which drops entries left over from earlier sessions.
 */
using TELBEZO.RET.BIMAutomation.Shared.BIMAutomationApi;
using TELBEZO.Revit.Shared;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace TELBEZO.RET.BIMAutomation.Api
{
    public class BimAutomationApiInstancesLogger
    {
        /// <summary>
        /// Supplies the application display name, which names both the folder and the file.
        /// </summary>
        private readonly RevitAddIn _revitAddIn;

        public BimAutomationApiInstancesLogger(RevitAddIn revitAddIn)
        {
            _revitAddIn = revitAddIn;

            CleanUpLogFile();
        }

        internal void Add(BIMAutomationApiInstance apiInstance)
        {
            // Starts empty, so the first Add on a missing file writes a list with one entry.
            List<BIMAutomationApiInstance> apiInstances = new List<BIMAutomationApiInstance>();

            string filePath = GetFilePath();
            if (File.Exists(filePath) == true)
            {
                apiInstances = GetApiInstances();
            }

            apiInstances.Add(apiInstance);

            File.WriteAllText(filePath, JsonConvert.SerializeObject(apiInstances));
        }

        internal void Remove(int port)
        {
            string filePath = GetFilePath();
            if (File.Exists(filePath) == false)
            {
                return;
            }

            List<BIMAutomationApiInstance> apiInstances = GetApiInstances();
            // Only the first entry with this port is removed; if the same port was added twice,
            // the other entry stays.
            BIMAutomationApiInstance apiInstance = apiInstances.FirstOrDefault(rs => rs.Port == port);

            if (apiInstance is null)
            {
                return;
            }

            apiInstances.Remove(apiInstance);

            File.WriteAllText(filePath, JsonConvert.SerializeObject(apiInstances));
        }

        private void CleanUpLogFile()
        {
            string filePath = GetFilePath();
            if (File.Exists(filePath) == false)
            {
                return;
            }

            // We only want to clean it up if one Revit is running
            if (Process.GetProcesses().Count(p => p.ProcessName == "Revit") != 1)
            {
                return;
            }

            // The file is rewritten as an empty JSON array rather than deleted, so later reads
            // still find a valid list.
            List<BIMAutomationApiInstance> apiInstances = GetApiInstances();
            apiInstances.Clear();

            File.WriteAllText(filePath, JsonConvert.SerializeObject(apiInstances));
        }

        private List<BIMAutomationApiInstance> GetApiInstances()
        {
            string filePath = GetFilePath();
            if (File.Exists(filePath) == false)
            {
                return new List<BIMAutomationApiInstance>();
            }

            return JsonConvert.DeserializeObject<List<BIMAutomationApiInstance>>(File.ReadAllText(filePath));
        }

        private string GetFilePath()
        {
            // Every call recomputes the path and creates the folder on demand, so later writes
            // never fail on a missing directory.
            string directoryPath = Path.Combine(System.Environment.ExpandEnvironmentVariables("%LOCALAPPDATA%"), "TELBEZO Software", _revitAddIn.Environment.ApplicationDisplayName);
            string filePath = Path.Combine(directoryPath, $"{_revitAddIn.Environment.ApplicationDisplayName} API Instances.json");

            if (Directory.Exists(directoryPath) == false)
            {
                Directory.CreateDirectory(directoryPath);
            }

            return filePath;
        }
    }
}
