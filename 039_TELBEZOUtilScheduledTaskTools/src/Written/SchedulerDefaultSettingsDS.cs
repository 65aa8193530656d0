// Written from its callers: the scheduler default settings (one Settings record), kept in an XML file.
namespace TELBEZO.Util.ScheduledTaskTools
{
    using System;
    using System.Data;

    public class SchedulerDefaultSettingsDS : DataSet
    {
        private readonly SettingsDataTable tableSettings;

        public SchedulerDefaultSettingsDS()
        {
            DataSetName = "SchedulerDefaultSettingsDS";
            tableSettings = new SettingsDataTable();
            Tables.Add(tableSettings);
        }

        public SettingsDataTable Settings => tableSettings;

        public static SchedulerDefaultSettingsDS Load(string fileName)
        {
            var ds = new SchedulerDefaultSettingsDS();
            ds.ReadXml(fileName);
            return ds;
        }

        /// <summary>Empties the settings (the caller then adds its one Settings record).</summary>
        public void Initialize()
        {
            Clear();
        }

        public void Save(string fileName)
        {
            AcceptChanges();
            WriteXml(fileName, XmlWriteMode.IgnoreSchema);
        }

        public class SettingsDataTable : TypedTableBase<SettingsRow>
        {
            public SettingsDataTable()
            {
                TableName = "Settings";
                Columns.Add("SaveLogFiles", typeof(bool)).DefaultValue = false;
                Columns.Add("SaveLogFilesFolder", typeof(string)).DefaultValue = string.Empty;
                Columns.Add("DeleteOldLogFiles", typeof(bool)).DefaultValue = false;
                Columns.Add("DeleteOldLogFilesOlderThanDays", typeof(int)).DefaultValue = 30;
                Columns.Add("EmailLogFiles", typeof(bool)).DefaultValue = false;
                Columns.Add("EmailLogFilesRecipient", typeof(string)).DefaultValue = string.Empty;
                Columns.Add("AutoRunLowestRevitVersion", typeof(bool)).DefaultValue = true;
                Columns.Add("SpecificRevitEXEToRun", typeof(string)).DefaultValue = string.Empty;
                Columns.Add("OpenRevitFilesWithAudit", typeof(bool)).DefaultValue = false;
            }
            public int Count => Rows.Count;
            public SettingsRow this[int index] => (SettingsRow)Rows[index];
            public SettingsRow NewSettingsRow() => (SettingsRow)NewRow();
            public void AddSettingsRow(SettingsRow row) => Rows.Add(row);

            /// <summary>The Settings record with every value, in column order.</summary>
            public SettingsRow AddSettingsRow(bool saveLogFiles, string saveLogFilesFolder, bool deleteOldLogFiles, int deleteOldLogFilesOlderThanDays,
                bool emailLogFiles, string emailLogFilesRecipient, bool autoRunLowestRevitVersion, string specificRevitEXEToRun, bool openRevitFilesWithAudit)
            {
                SettingsRow row = NewSettingsRow();
                row.ItemArray = new object[] { saveLogFiles, saveLogFilesFolder, deleteOldLogFiles, deleteOldLogFilesOlderThanDays, emailLogFiles, emailLogFilesRecipient, autoRunLowestRevitVersion, specificRevitEXEToRun, openRevitFilesWithAudit };
                Rows.Add(row);
                return row;
            }
            protected override DataTable CreateInstance() => new SettingsDataTable();
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new SettingsRow(builder);
            protected override Type GetRowType() => typeof(SettingsRow);
        }

        public class SettingsRow : DataRow
        {
            internal SettingsRow(DataRowBuilder rb) : base(rb) { }
            public bool SaveLogFiles { get => (bool)this["SaveLogFiles"]; set => this["SaveLogFiles"] = value; }
            public string SaveLogFilesFolder { get => (string)this["SaveLogFilesFolder"]; set => this["SaveLogFilesFolder"] = value; }
            public bool DeleteOldLogFiles { get => (bool)this["DeleteOldLogFiles"]; set => this["DeleteOldLogFiles"] = value; }
            public int DeleteOldLogFilesOlderThanDays { get => (int)this["DeleteOldLogFilesOlderThanDays"]; set => this["DeleteOldLogFilesOlderThanDays"] = value; }
            public bool EmailLogFiles { get => (bool)this["EmailLogFiles"]; set => this["EmailLogFiles"] = value; }
            public string EmailLogFilesRecipient { get => (string)this["EmailLogFilesRecipient"]; set => this["EmailLogFilesRecipient"] = value; }
            public bool AutoRunLowestRevitVersion { get => (bool)this["AutoRunLowestRevitVersion"]; set => this["AutoRunLowestRevitVersion"] = value; }
            public string SpecificRevitEXEToRun { get => (string)this["SpecificRevitEXEToRun"]; set => this["SpecificRevitEXEToRun"] = value; }
            public bool OpenRevitFilesWithAudit { get => (bool)this["OpenRevitFilesWithAudit"]; set => this["OpenRevitFilesWithAudit"] = value; }
        }
    }
}
