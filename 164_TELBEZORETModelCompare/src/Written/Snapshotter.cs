using System;
using System.IO;
using System.Data;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardDAL;
using TELBEZO.Revit.DashboardDALFile;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.RET.ModelCompare
{
    /// <summary>
    /// The scheduled snapshot (written from its caller, App's batch run): the configuration's settings are checked, the
    /// open model is read with the configuration's filter settings (the defaults where it names none) and the snapshot is
    /// saved in its folder (with date and time subfolders where asked), named after the model. Each step is logged.
    /// </summary>
    internal static class Snapshotter
    {
        internal static EventLoggingDS CreateSnapshot(Document document, string modelFile, SchedulerConfigData configuration)
        {
            EventLoggingDSFunctions log = new EventLoggingDSFunctions(Common.GetLoggingSource(), true, false, false);
            const string source = "Scheduled Snapshot";
            EventLoggingDS validation = configuration.ValidateSettings(true);
            log.EventLoggingDS.Merge(validation);
            if (validation.GetEventCount(SeverityLevel.Error) > 0) return log.EventLoggingDS;
            try
            {
                GetProjectDataFilters filters = string.IsNullOrWhiteSpace(configuration.FilterSettingsFile) || !File.Exists(configuration.FilterSettingsFile)
                    ? Common.GetDefaultFilters() : GetProjectDataFilters.Load(configuration.FilterSettingsFile);
                string name = Path.GetFileNameWithoutExtension(modelFile);
                DashboardDS snapshot = new ProjectDataAccessor(Common.GetProductId(), document).GetProjectData(document, filters, name, false, false, "Model Compare", null);
                if (snapshot == null)
                {
                    log.AddEvent(SeverityLevel.Error, "Unable to take snapshot of " + modelFile, source);
                    return log.EventLoggingDS;
                }
                string folder = configuration.SaveToFolder;
                if (configuration.CreateSubfolderNamedByDate) folder = Path.Combine(folder, DateTime.Now.ToString("yyyy-MM-dd"));
                if (configuration.CreateSubfolderNamedByTime) folder = Path.Combine(folder, DateTime.Now.ToString("HH-mm-ss"));
                string fileName = Path.Combine(folder, Path.GetFileNameWithoutExtension(Common.fileUtil.GetDefaultSnapshotShortFileName(modelFile, ExportFileFormat.Xml, true)));
                string saved = string.Empty;
                new DashboardDALFileFunctions(Common.GetProductId()).Save(snapshot, fileName, ExportFileFormat.Xml, true, true, true, true, null, XmlWriteMode.IgnoreSchema, filters.ToXML(), ref saved);
                log.AddEvent(SeverityLevel.Info, "Snapshot saved: " + saved, source);
            }
            catch (Exception ex)
            {
                log.AddEvent(SeverityLevel.Error, "Unable to take snapshot of " + modelFile + ": " + ex.Message, source);
            }
            return log.EventLoggingDS;
        }
    }
}
