// Written from its caller (TELBEZO.Util.ScheduledTaskTools' ctlEditScheduledTask): the folders last used for the
// configuration and data files of a scheduled task, one record each, kept in an XML file.
namespace TELBEZO.Util.DataSetTools.SupportingDataSets
{
    using System;
    using System.Data;

    public class EditTaskRecentSettingsDS : DataSet
    {
        public EditTaskRecentSettingsDS()
        {
            DataSetName = "EditTaskRecentSettingsDS";
            ConfigFileRecentFolder = new RecentFolderDataTable("ConfigFileRecentFolder");
            DataFileRecentFolder = new RecentFolderDataTable("DataFileRecentFolder");
            Tables.Add(ConfigFileRecentFolder);
            Tables.Add(DataFileRecentFolder);
        }

        public RecentFolderDataTable ConfigFileRecentFolder { get; }
        public RecentFolderDataTable DataFileRecentFolder { get; }

        /// <summary>Starts with one empty record in each table.</summary>
        public void Initialize()
        {
            Clear();
            ConfigFileRecentFolder.Rows.Add(ConfigFileRecentFolder.NewRow());
            DataFileRecentFolder.Rows.Add(DataFileRecentFolder.NewRow());
        }

        public static EditTaskRecentSettingsDS Load(string fileName)
        {
            var ds = new EditTaskRecentSettingsDS();
            ds.ReadXml(fileName);
            return ds;
        }

        public void Save(string fileName) => WriteXml(fileName, XmlWriteMode.IgnoreSchema);

        public class RecentFolderDataTable : TypedTableBase<RecentFolderRow>
        {
            public RecentFolderDataTable() : this("RecentFolder") { }

            public RecentFolderDataTable(string tableName)
            {
                TableName = tableName;
                Columns.Add("FolderPath", typeof(string)).DefaultValue = string.Empty;
            }

            public RecentFolderRow this[int index] => (RecentFolderRow)Rows[index];

            protected override DataTable CreateInstance() => new RecentFolderDataTable(TableName);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new RecentFolderRow(builder);
            protected override Type GetRowType() => typeof(RecentFolderRow);
        }

        public class RecentFolderRow : DataRow
        {
            internal RecentFolderRow(DataRowBuilder rb) : base(rb) { }
            public string FolderPath { get => (string)this["FolderPath"]; set => this["FolderPath"] = value; }
        }
    }
}
