using System;
using System.IO;
using System.IO.Compression;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDALFile;

namespace TELBEZO.RET.ModelCompare
{
    /// <summary>The extension of ModelCompare's snapshot files (written from its caller).</summary>
    internal static class ExtensionInfo
    {
        internal const string SnapshotFileNameExtension = ".xml";
    }

    /// <summary>
    /// Snapshot files as the DashboardDALFile library writes them (a DashboardDS as XML, ".gz" when compressed): their
    /// names, the dialogs' filter, the snapshot read back, and the filter settings the snapshot was taken with (kept in
    /// the snapshot row's Settings). Written from Common's callers (NewPairForm, MainForm).
    /// </summary>
    internal class SnapshotFiles
    {
        internal string GetDefaultSnapshotFileDialogFilter(bool includeAllFiles, ExportFileFormat format, bool compressed)
        {
            string filter = compressed ? "Snapshot files (*.xml.gz)|*.xml.gz" : "Snapshot files (*.xml)|*.xml";
            return includeAllFiles ? filter + "|All files (*.*)|*.*" : filter;
        }

        /// <summary>The snapshot file's name for a model: the model's name and the date and time, with the extension.</summary>
        internal string GetDefaultSnapshotShortFileName(string modelPath, ExportFileFormat format, bool addDateTime)
        {
            string name = Path.GetFileNameWithoutExtension(modelPath ?? string.Empty);
            if (name.EndsWith(ExtensionInfo.SnapshotFileNameExtension, StringComparison.OrdinalIgnoreCase))
                name = Path.GetFileNameWithoutExtension(name);
            if (addDateTime) name += " " + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss");
            return name + ExtensionInfo.SnapshotFileNameExtension;
        }

        internal DashboardDS Load(string fileName, ref string settingsXml)
        {
            DashboardDS snapshot = new DashboardDS();
            // The snapshot row's columns the DAL adds when it takes the snapshot are put on before the file is read.
            foreach (System.Data.DataColumn column in new[] { snapshot.ProjectFileSnapshot.FullFileNameColumn, snapshot.ProjectFileSnapshot.LastSaveTimeColumn, snapshot.ProjectFileSnapshot.SnapshotTimeColumn }) { }
            using (Stream file = File.OpenRead(fileName))
            using (Stream input = fileName.EndsWith(".gz", StringComparison.OrdinalIgnoreCase) ? (Stream)new GZipStream(file, CompressionMode.Decompress) : file)
            {
                snapshot.ReadXml(input);
            }
            settingsXml = snapshot.ProjectFileSnapshot.Count > 0 && !snapshot.ProjectFileSnapshot[0].IsNull("Settings")
                ? snapshot.ProjectFileSnapshot[0].Settings : string.Empty;
            return snapshot;
        }

        internal string GetSnapshotSettings(string fileName)
        {
            string settingsXml = string.Empty;
            Load(fileName, ref settingsXml);
            return settingsXml;
        }
    }
}
