// Written from its callers (ctlEditScheduledTask): the processing order of a scheduled task, kept in an XML file
// beside the task: its configuration files in order, each with its log, e-mail and Revit settings and its data files
// (a file, or a folder and file-name pattern) in order, and one TaskData record (task name, the files of the two text
// boxes).
namespace TELBEZO.Util.ScheduledTaskTools
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    public class TaskProcessingOrderDS : DataSet
    {
        private readonly ConfigFileDataTable tableConfigFile = new ConfigFileDataTable();
        private readonly DataFileSpecifierDataTable tableDataFileSpecifier = new DataFileSpecifierDataTable();
        private readonly TaskDataDataTable tableTaskData = new TaskDataDataTable();

        public TaskProcessingOrderDS()
        {
            DataSetName = "TaskProcessingOrderDS";
            Tables.Add(tableConfigFile);
            Tables.Add(tableDataFileSpecifier);
            Tables.Add(tableTaskData);
            Relations.Add("ConfigFile_DataFileSpecifier", tableConfigFile.Columns["ConfigFileID"], tableDataFileSpecifier.Columns["ConfigFileID"]);
        }

        public ConfigFileDataTable ConfigFile => tableConfigFile;
        public DataFileSpecifierDataTable DataFileSpecifier => tableDataFileSpecifier;
        public TaskDataDataTable TaskData => tableTaskData;

        /// <summary>Starts the order empty.</summary>
        public void Initialize() => Clear();

        public static TaskProcessingOrderDS Load(string fileName)
        {
            var ds = new TaskProcessingOrderDS();
            ds.ReadXml(fileName);
            ds.AcceptChanges();
            return ds;
        }

        public void Save(string fileName) => WriteXml(fileName, XmlWriteMode.IgnoreSchema);

        public List<ConfigFileRow> GetSortedConfigFileRows() => tableConfigFile.OrderBy(r => r.ProcessingOrder).ToList();

        public class ConfigFileDataTable : TypedTableBase<ConfigFileRow>
        {
            public ConfigFileDataTable()
            {
                TableName = "ConfigFile";
                PrimaryKey = new[] { Columns.Add("ConfigFileID", typeof(Guid)) };
                Columns.Add("IncludeInProcessing", typeof(bool));
                Columns.Add("ProcessingOrder", typeof(int));
                Columns.Add("FullFileName", typeof(string));
                Columns.Add("SaveLogFiles", typeof(bool));
                Columns.Add("SaveLogFilesFolder", typeof(string));
                Columns.Add("DeleteOldLogFiles", typeof(bool));
                Columns.Add("DeleteOldLogFilesOlderThanDays", typeof(int));
                Columns.Add("EmailLogFiles", typeof(bool));
                Columns.Add("EmailLogFilesRecipient", typeof(string));
                Columns.Add("AutoRunLowestRevitVersion", typeof(bool));
                Columns.Add("SpecificRevitEXEToRun", typeof(string));
                Columns.Add("OpenRevitFilesWithAudit", typeof(bool));
            }

            public ConfigFileRow AddConfigFileRow(Guid configFileID, bool includeInProcessing, int processingOrder, string fullFileName,
                bool saveLogFiles, string saveLogFilesFolder, bool deleteOldLogFiles, int deleteOldLogFilesOlderThanDays,
                bool emailLogFiles, string emailLogFilesRecipient, bool autoRunLowestRevitVersion, string specificRevitEXEToRun,
                bool openRevitFilesWithAudit)
            {
                var row = (ConfigFileRow)NewRow();
                row.ItemArray = new object[] { configFileID, includeInProcessing, processingOrder, fullFileName, saveLogFiles, saveLogFilesFolder,
                    deleteOldLogFiles, deleteOldLogFilesOlderThanDays, emailLogFiles, emailLogFilesRecipient, autoRunLowestRevitVersion,
                    specificRevitEXEToRun, openRevitFilesWithAudit };
                Rows.Add(row);
                return row;
            }

            protected override DataTable CreateInstance() => new ConfigFileDataTable();
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ConfigFileRow(builder);
            protected override Type GetRowType() => typeof(ConfigFileRow);
        }

        public class ConfigFileRow : DataRow
        {
            internal ConfigFileRow(DataRowBuilder rb) : base(rb) { }
            public Guid ConfigFileID => (Guid)this["ConfigFileID"];
            public bool IncludeInProcessing { get => (bool)this["IncludeInProcessing"]; set => this["IncludeInProcessing"] = value; }
            public int ProcessingOrder { get => (int)this["ProcessingOrder"]; set => this["ProcessingOrder"] = value; }
            public string FullFileName { get => (string)this["FullFileName"]; set => this["FullFileName"] = value; }
            public bool SaveLogFiles { get => (bool)this["SaveLogFiles"]; set => this["SaveLogFiles"] = value; }
            public string SaveLogFilesFolder { get => (string)this["SaveLogFilesFolder"]; set => this["SaveLogFilesFolder"] = value; }
            public bool DeleteOldLogFiles { get => (bool)this["DeleteOldLogFiles"]; set => this["DeleteOldLogFiles"] = value; }
            public int DeleteOldLogFilesOlderThanDays { get => (int)this["DeleteOldLogFilesOlderThanDays"]; set => this["DeleteOldLogFilesOlderThanDays"] = value; }
            public bool EmailLogFiles { get => (bool)this["EmailLogFiles"]; set => this["EmailLogFiles"] = value; }
            public string EmailLogFilesRecipient { get => (string)this["EmailLogFilesRecipient"]; set => this["EmailLogFilesRecipient"] = value; }
            public bool AutoRunLowestRevitVersion { get => (bool)this["AutoRunLowestRevitVersion"]; set => this["AutoRunLowestRevitVersion"] = value; }
            public string SpecificRevitEXEToRun { get => (string)this["SpecificRevitEXEToRun"]; set => this["SpecificRevitEXEToRun"] = value; }
            public bool OpenRevitFilesWithAudit { get => (bool)this["OpenRevitFilesWithAudit"]; set => this["OpenRevitFilesWithAudit"] = value; }

            public List<DataFileSpecifierRow> GetSortedDataFileSpecifierRows() =>
                GetChildRows("ConfigFile_DataFileSpecifier").Cast<DataFileSpecifierRow>().OrderBy(r => r.ProcessingOrder).ToList();
        }

        public class DataFileSpecifierDataTable : TypedTableBase<DataFileSpecifierRow>
        {
            public DataFileSpecifierDataTable()
            {
                TableName = "DataFileSpecifier";
                Columns.Add("ConfigFileID", typeof(Guid));
                Columns.Add("IncludeInProcessing", typeof(bool));
                Columns.Add("ProcessingOrder", typeof(int));
                Columns.Add("IsWildcard", typeof(bool));
                Columns.Add("FullDataFileName", typeof(string));
                Columns.Add("WildcardDisplayName", typeof(string));
                Columns.Add("WildcardFolder", typeof(string));
                Columns.Add("WildcardText", typeof(string));
                Columns.Add("WildcardSearchSubfolders", typeof(bool));
            }

            public DataFileSpecifierRow AddDataFileSpecifierRow(ConfigFileRow parentConfigFileRow, bool includeInProcessing, int processingOrder,
                bool isWildcard, string fullDataFileName, string wildcardDisplayName, string wildcardFolder, string wildcardText,
                bool wildcardSearchSubfolders)
            {
                var row = (DataFileSpecifierRow)NewRow();
                row.ItemArray = new object[] { parentConfigFileRow.ConfigFileID, includeInProcessing, processingOrder, isWildcard, fullDataFileName,
                    wildcardDisplayName, wildcardFolder, wildcardText, wildcardSearchSubfolders };
                Rows.Add(row);
                return row;
            }

            protected override DataTable CreateInstance() => new DataFileSpecifierDataTable();
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new DataFileSpecifierRow(builder);
            protected override Type GetRowType() => typeof(DataFileSpecifierRow);
        }

        public class DataFileSpecifierRow : DataRow
        {
            internal DataFileSpecifierRow(DataRowBuilder rb) : base(rb) { }
            public bool IncludeInProcessing { get => (bool)this["IncludeInProcessing"]; set => this["IncludeInProcessing"] = value; }
            public int ProcessingOrder { get => (int)this["ProcessingOrder"]; set => this["ProcessingOrder"] = value; }
            public bool IsWildcard { get => (bool)this["IsWildcard"]; set => this["IsWildcard"] = value; }
            public string FullDataFileName { get => (string)this["FullDataFileName"]; set => this["FullDataFileName"] = value; }
            public string WildcardDisplayName { get => (string)this["WildcardDisplayName"]; set => this["WildcardDisplayName"] = value; }
            public string WildcardFolder { get => (string)this["WildcardFolder"]; set => this["WildcardFolder"] = value; }
            public string WildcardText { get => (string)this["WildcardText"]; set => this["WildcardText"] = value; }
            public bool WildcardSearchSubfolders { get => (bool)this["WildcardSearchSubfolders"]; set => this["WildcardSearchSubfolders"] = value; }
        }

        public class TaskDataDataTable : TypedTableBase<TaskDataRow>
        {
            public TaskDataDataTable()
            {
                TableName = "TaskData";
                Columns.Add("TaskName", typeof(string));
                Columns.Add("RunBefore", typeof(string));
                Columns.Add("RunAfter", typeof(string));
            }

            public TaskDataRow AddTaskDataRow(string taskName, string runBefore, string runAfter)
            {
                var row = (TaskDataRow)NewRow();
                row.ItemArray = new object[] { taskName, runBefore, runAfter };
                Rows.Add(row);
                return row;
            }

            protected override DataTable CreateInstance() => new TaskDataDataTable();
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new TaskDataRow(builder);
            protected override Type GetRowType() => typeof(TaskDataRow);
        }

        public class TaskDataRow : DataRow
        {
            internal TaskDataRow(DataRowBuilder rb) : base(rb) { }
            public string RunBefore => (string)this["RunBefore"];
            public string RunAfter => (string)this["RunAfter"];
        }
    }
}
