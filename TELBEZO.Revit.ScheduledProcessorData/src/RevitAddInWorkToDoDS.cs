using System;
using System.Data;

namespace TELBEZO.Revit.ScheduledProcessorData
{
    /// <summary>
    /// Typed data set of the work a scheduled Revit add-in run is handed (written from its callers): one WorkToDo row
    /// naming the Revit file to open, the add-in's configuration file and the XML log to write. Kept as an XML file.
    /// </summary>
    public class RevitAddInWorkToDoDS : DataSet
    {
        public RevitAddInWorkToDoDS()
        {
            DataSetName = "RevitAddInWorkToDoDS";
            Tables.Add(new WorkToDoDataTable());
        }

        public WorkToDoDataTable WorkToDo { get { return (WorkToDoDataTable)Tables["WorkToDo"]; } }

        public static RevitAddInWorkToDoDS Load(string fileName)
        {
            RevitAddInWorkToDoDS ds = new RevitAddInWorkToDoDS();
            ds.ReadXml(fileName, XmlReadMode.IgnoreSchema);
            return ds;
        }

        public void Save(string fileName)
        {
            WriteXml(fileName, XmlWriteMode.WriteSchema);
        }

        public class WorkToDoDataTable : TypedTableBase<WorkToDoRow>
        {
            public WorkToDoDataTable()
            {
                TableName = "WorkToDo";
                Columns.Add("RevitFile", typeof(string));
                Columns.Add("ConfigFile", typeof(string));
                Columns.Add("XMLLogFileToCreate", typeof(string));
                Columns.Add("TempRevitFileToCreateIfNeeded", typeof(string)).DefaultValue = string.Empty;
                Columns.Add("OpenWithAudit", typeof(bool)).DefaultValue = false;
            }

            public WorkToDoRow this[int index] { get { return (WorkToDoRow)Rows[index]; } }

            public WorkToDoRow AddWorkToDoRow(string revitFile, string configFile, string xmlLogFileToCreate)
            {
                WorkToDoRow row = (WorkToDoRow)NewRow();
                row.RevitFile = revitFile;
                row.ConfigFile = configFile;
                row.XMLLogFileToCreate = xmlLogFileToCreate;
                Rows.Add(row);
                return row;
            }

            protected override DataTable CreateInstance() { return new WorkToDoDataTable(); }
            protected override Type GetRowType() { return typeof(WorkToDoRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new WorkToDoRow(builder); }
        }

        public class WorkToDoRow : DataRow
        {
            internal WorkToDoRow(DataRowBuilder builder) : base(builder) { }
            public string RevitFile { get { return (string)this["RevitFile"]; } set { this["RevitFile"] = value; } }
            public string ConfigFile { get { return (string)this["ConfigFile"]; } set { this["ConfigFile"] = value; } }
            public string XMLLogFileToCreate { get { return this["XMLLogFileToCreate"] as string ?? string.Empty; } set { this["XMLLogFileToCreate"] = value; } }
            public string TempRevitFileToCreateIfNeeded { get { return this["TempRevitFileToCreateIfNeeded"] as string ?? string.Empty; } set { this["TempRevitFileToCreateIfNeeded"] = value; } }
            public bool OpenWithAudit { get { return this["OpenWithAudit"] is bool b && b; } set { this["OpenWithAudit"] = value; } }
        }
    }
}
