// Written from its callers: the rest of CallingAppSettingsDS (the data set, the AppSetting and DataFileExtension tables,
// the ConfigFileExtension row and change event; each data file extension belongs to a configuration file extension).
// Its designer piece holds only the ConfigFileExtension table.
namespace TELBEZO.Util.ScheduledTaskTools
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Xml.Schema;

    public partial class CallingAppSettingsDS
    {
        private AppSettingDataTable tableAppSetting;
        private ConfigFileExtensionDataTable tableConfigFileExtension;
        private DataFileExtensionDataTable tableDataFileExtension;

        public CallingAppSettingsDS()
        {
            DataSetName = "CallingAppSettingsDS";
            tableAppSetting = new AppSettingDataTable();
            tableConfigFileExtension = new ConfigFileExtensionDataTable();
            tableDataFileExtension = new DataFileExtensionDataTable();
            Tables.Add(tableAppSetting);
            Tables.Add(tableConfigFileExtension);
            Tables.Add(tableDataFileExtension);
            tableConfigFileExtension.InitVars();
        }

        public AppSettingDataTable AppSetting => tableAppSetting;

        public static CallingAppSettingsDS Load(string fileName)
        {
            CallingAppSettingsDS ds = new CallingAppSettingsDS();
            ds.ReadXml(fileName, XmlReadMode.IgnoreSchema);
            return ds;
        }

        public void Save(string fileName)
        {
            AcceptChanges();
            WriteXml(fileName, XmlWriteMode.IgnoreSchema);
        }
        public ConfigFileExtensionDataTable ConfigFileExtension => tableConfigFileExtension;
        public DataFileExtensionDataTable DataFileExtension => tableDataFileExtension;

        protected XmlSchema GetSchemaSerializable()
        {
            var stream = new MemoryStream();
            WriteXmlSchema(stream);
            stream.Position = 0;
            return XmlSchema.Read(stream, null);
        }

        public delegate void ConfigFileExtensionRowChangeEventHandler(object sender, ConfigFileExtensionRowChangeEvent e);

        public class ConfigFileExtensionRowChangeEvent : EventArgs
        {
            public ConfigFileExtensionRowChangeEvent(ConfigFileExtensionRow row, DataRowAction action) { Row = row; Action = action; }
            public ConfigFileExtensionRow Row { get; }
            public DataRowAction Action { get; }
        }

        public partial class ConfigFileExtensionDataTable
        {
            internal DataColumn ExtensionColumnField => extensionColumn;
            internal DataColumn DescriptionColumnField => openFileDlgDescriptionColumn;
        }

        public class ConfigFileExtensionRow : DataRow
        {
            private readonly ConfigFileExtensionDataTable table;
            internal ConfigFileExtensionRow(DataRowBuilder rb) : base(rb) { table = (ConfigFileExtensionDataTable)Table; }
            public string Extension { get => (string)this[table.ExtensionColumnField]; set => this[table.ExtensionColumnField] = value; }
            public string OpenFileDlgDescription { get => (string)this[table.DescriptionColumnField]; set => this[table.DescriptionColumnField] = value; }

            // The data file extensions added for this configuration file extension.
            public List<string> GetAllDataFileExtensions(bool upperCaseResults) =>
                ((CallingAppSettingsDS)Table.DataSet).DataFileExtension.Where(r => r.ConfigFileExtension == Extension)
                    .Select(r => upperCaseResults ? r.Extension.TrimStart('.').ToUpperInvariant() : r.Extension.TrimStart('.')).ToList();
        }

        public class DataFileExtensionDataTable : TypedTableBase<DataFileExtensionRow>
        {
            public DataFileExtensionDataTable()
            {
                TableName = "DataFileExtension";
                Columns.Add("Extension", typeof(string));
                Columns.Add("OpenFileDlgDescription", typeof(string));
                Columns.Add("ConfigFileExtension", typeof(string));
            }
            public int Count => Rows.Count;
            public DataFileExtensionRow this[int index] => (DataFileExtensionRow)Rows[index];
            public DataFileExtensionRow AddDataFileExtensionRow(ConfigFileExtensionRow configFileExtensionRow, string extension, string openFileDlgDescription)
            {
                var row = (DataFileExtensionRow)NewRow();
                row.ItemArray = new object[] { extension, openFileDlgDescription, configFileExtensionRow.Extension };
                Rows.Add(row);
                return row;
            }
            public List<string> GetAllDataFileExtensions(bool upperCaseResults)
            {
                return this.Select(r => upperCaseResults ? r.Extension.TrimStart('.').ToUpperInvariant() : r.Extension.TrimStart('.')).ToList();
            }
            protected override DataTable CreateInstance() => new DataFileExtensionDataTable();
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new DataFileExtensionRow(builder);
            protected override Type GetRowType() => typeof(DataFileExtensionRow);
        }

        public class DataFileExtensionRow : DataRow
        {
            internal DataFileExtensionRow(DataRowBuilder rb) : base(rb) { }
            public string Extension { get => (string)this["Extension"]; set => this["Extension"] = value; }
            public string OpenFileDlgDescription { get => (string)this["OpenFileDlgDescription"]; set => this["OpenFileDlgDescription"] = value; }
            public string ConfigFileExtension => (string)this["ConfigFileExtension"];
        }

        public class AppSettingDataTable : TypedTableBase<AppSettingRow>
        {
            internal static readonly string[] TextColumns = { "AppDisplayName", "AppSettingsFolder", "ScheduledExecutableFileName", "SchedulerDefaultSettingsFileName", "PipeDelimitedRevitVersionsSupported", "TaskProcessingOrderFilesFolder", "ScheduledExecutableFileSettingsFile", "UserSettingsFolder", "AppSettingsName", "AppName" };
            internal static readonly string[] FlagColumns = { "AllowRunNowFromUI", "IsRevitClient", "FolderBrowserShowsSavedUNCPaths", "ConnectViaAPI" };

            public AppSettingDataTable()
            {
                TableName = "AppSetting";
                foreach (var name in TextColumns) Columns.Add(name, typeof(string)).DefaultValue = string.Empty;
                foreach (var name in FlagColumns) Columns.Add(name, typeof(bool)).DefaultValue = false;
            }
            public int Count => Rows.Count;
            public AppSettingRow this[int index] => (AppSettingRow)Rows[index];
            public AppSettingRow NewAppSettingRow() => (AppSettingRow)NewRow();
            public void AddAppSettingRow(AppSettingRow row) => Rows.Add(row);

            /// <summary>The one setting of a calling application, with every value (PlotterAndExporter's form).</summary>
            public AppSettingRow AddAppSettingRow(string appDisplayName, string appSettingsName, string appName, string scheduledExecutableFileName,
                string scheduledExecutableFileSettingsFile, string taskProcessingOrderFilesFolder, bool isRevitClient, string schedulerDefaultSettingsFileName,
                string pipeDelimitedRevitVersionsSupported, string appSettingsFolder, string userSettingsFolder, bool connectViaAPI, bool folderBrowserShowsSavedUNCPaths)
            {
                AppSettingRow row = NewAppSettingRow();
                row.AppDisplayName = appDisplayName;
                row["AppSettingsName"] = appSettingsName;
                row["AppName"] = appName;
                row.ScheduledExecutableFileName = scheduledExecutableFileName;
                row.ScheduledExecutableFileSettingsFile = scheduledExecutableFileSettingsFile;
                row.TaskProcessingOrderFilesFolder = taskProcessingOrderFilesFolder;
                row.IsRevitClient = isRevitClient;
                row.SchedulerDefaultSettingsFileName = schedulerDefaultSettingsFileName;
                row.PipeDelimitedRevitVersionsSupported = pipeDelimitedRevitVersionsSupported;
                row.AppSettingsFolder = appSettingsFolder;
                row.UserSettingsFolder = userSettingsFolder;
                row["ConnectViaAPI"] = connectViaAPI;
                row.FolderBrowserShowsSavedUNCPaths = folderBrowserShowsSavedUNCPaths;
                Rows.Add(row);
                return row;
            }
            protected override DataTable CreateInstance() => new AppSettingDataTable();
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new AppSettingRow(builder);
            protected override Type GetRowType() => typeof(AppSettingRow);
        }

        public class AppSettingRow : DataRow
        {
            internal AppSettingRow(DataRowBuilder rb) : base(rb) { }
            public string AppDisplayName { get => (string)this["AppDisplayName"]; set => this["AppDisplayName"] = value; }
            public string AppSettingsFolder { get => (string)this["AppSettingsFolder"]; set => this["AppSettingsFolder"] = value; }
            public string ScheduledExecutableFileName { get => (string)this["ScheduledExecutableFileName"]; set => this["ScheduledExecutableFileName"] = value; }
            public string SchedulerDefaultSettingsFileName { get => (string)this["SchedulerDefaultSettingsFileName"]; set => this["SchedulerDefaultSettingsFileName"] = value; }
            public string PipeDelimitedRevitVersionsSupported { get => (string)this["PipeDelimitedRevitVersionsSupported"]; set => this["PipeDelimitedRevitVersionsSupported"] = value; }
            public string TaskProcessingOrderFilesFolder { get => (string)this["TaskProcessingOrderFilesFolder"]; set => this["TaskProcessingOrderFilesFolder"] = value; }
            public string ScheduledExecutableFileSettingsFile { get => (string)this["ScheduledExecutableFileSettingsFile"]; set => this["ScheduledExecutableFileSettingsFile"] = value; }
            public string UserSettingsFolder { get => (string)this["UserSettingsFolder"]; set => this["UserSettingsFolder"] = value; }
            public bool AllowRunNowFromUI { get => (bool)this["AllowRunNowFromUI"]; set => this["AllowRunNowFromUI"] = value; }
            public bool IsRevitClient { get => (bool)this["IsRevitClient"]; set => this["IsRevitClient"] = value; }
            public bool FolderBrowserShowsSavedUNCPaths { get => (bool)this["FolderBrowserShowsSavedUNCPaths"]; set => this["FolderBrowserShowsSavedUNCPaths"] = value; }

            public List<string> GetSupportedRevitVersions()
            {
                return PipeDelimitedRevitVersionsSupported.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).Select(v => v.Trim()).ToList();
            }
        }
    }
}
