using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace TELBEZO.Util.LoggingTools
{
    /// <summary>
    /// Typed DataSet holding logged events (table Event) and the severity levels they refer to
    /// (table Severity, one row a level).
    /// </summary>
    [Serializable]
    public partial class EventLoggingDS : DataSet
    {
        private const string RelationName = "FK_Severity_Event";

        public EventLoggingDS()
        {
            DataSetName = "EventLoggingDS";
            Tables.Add(new SeverityDataTable());
            Tables.Add(new EventDataTable());
            Relations.Add(RelationName, Severity.IDColumn, Event.SeverityIDColumn);
            // Named here: the enum's other names for the same level make its ToString ambiguous.
            string[] names = { "Critical", "Error", "Warning", "Information", "Detail", "Verbose", "Debug", "Trace", "Success" };
            for (int i = 0; i < names.Length; i++)
            {
                Severity.Rows.Add(i + 1, names[i]);
            }
            AcceptChanges();
        }

        public SeverityDataTable Severity => (SeverityDataTable)Tables["Severity"];

        public EventDataTable Event => (EventDataTable)Tables["Event"];

        public EventRow AddEvent(SeverityLevel? severityLevel, string eventDetails, string source = "", string logTextDetail = "")
        {
            EventRow row = (EventRow)Event.NewRow();
            row.EventDateTime = DateTime.Now;
            row.SeverityID = (int)(severityLevel ?? SeverityLevel.Information);
            row.Message = eventDetails ?? string.Empty;
            row.Source = source ?? string.Empty;
            row.Details = logTextDetail ?? string.Empty;
            Event.Rows.Add(row);
            return row;
        }

        public EventRow AddEventForCurrentUserAndComputer(SeverityLevel? severityLevel, string eventDetails, string source = "", string logTextDetail = "")
        {
            EventRow row = AddEvent(severityLevel, eventDetails, source, logTextDetail);
            row.UserName = Environment.UserName;
            row.ComputerName = Environment.MachineName;
            return row;
        }

        /// <summary>Number of events logged at exactly the given level.</summary>
        public int GetEventCount(SeverityLevel severityLevel)
        {
            return Event.Count(r => r.SeverityID == (int)severityLevel);
        }

        public List<EventRow> FindEventRowsBySeverity(SeverityLevel severityLevel)
        {
            return Event.Where(r => r.SeverityID == (int)severityLevel).ToList();
        }

        public void SaveToXMLFile(string fileName, bool includeSchema = false)
        {
            WriteXml(fileName, includeSchema ? XmlWriteMode.WriteSchema : XmlWriteMode.IgnoreSchema);
        }

        /// <summary>Reads events written by <see cref="SaveToXMLFile"/> (or GetXml) after the events already held.</summary>
        public void FromXML(string xml, bool clearExisting = false)
        {
            if (clearExisting)
            {
                Event.Clear();
            }
            EventLoggingDS read = new EventLoggingDS { EnforceConstraints = false };
            read.ReadXml(new StringReader(xml), XmlReadMode.IgnoreSchema);
            foreach (EventRow r in read.Event)
            {
                EventRow row = (EventRow)Event.NewRow();
                foreach (DataColumn c in Event.Columns)
                {
                    if (c != Event.IDColumn)
                    {
                        row[c] = r[c.ColumnName];
                    }
                }
                Event.Rows.Add(row);
            }
        }

        public class SeverityDataTable : TypedTableBase<SeverityRow>
        {
            public SeverityDataTable()
            {
                TableName = "Severity";
                Columns.Add("ID", typeof(int));
                Columns.Add("Name", typeof(string));
                PrimaryKey = new[] { IDColumn };
            }

            public DataColumn IDColumn => Columns["ID"];

            public SeverityRow this[int index] => (SeverityRow)Rows[index];

            protected override DataTable CreateInstance() => new SeverityDataTable();

            protected override Type GetRowType() => typeof(SeverityRow);

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new SeverityRow(builder);
        }

        public class SeverityRow : DataRow
        {
            internal SeverityRow(DataRowBuilder builder) : base(builder) { }

            public int ID { get => (int)this["ID"]; set => this["ID"] = value; }

            public string Name { get => this["Name"] as string; set => this["Name"] = value; }

            /// <summary>The level this row stands for; null when the row holds no defined level.</summary>
            public SeverityLevel? LevelValueEnum
            {
                get { return Enum.IsDefined(typeof(SeverityLevel), ID) ? (SeverityLevel?)(SeverityLevel)ID : null; }
            }
        }

        public class EventDataTable : TypedTableBase<EventRow>
        {
            public EventDataTable()
            {
                TableName = "Event";
                Columns.Add("ID", typeof(int));
                IDColumn.AutoIncrement = true;
                IDColumn.AutoIncrementSeed = 1;
                Columns.Add("EventDateTime", typeof(DateTime));
                Columns.Add("SeverityID", typeof(int));
                Columns.Add("Message", typeof(string));
                Columns.Add("Source", typeof(string));
                Columns.Add("Details", typeof(string));
                Columns.Add("UserName", typeof(string));
                Columns.Add("ComputerName", typeof(string));
            }

            public DataColumn IDColumn => Columns["ID"];

            public DataColumn SeverityIDColumn => Columns["SeverityID"];

            public EventRow this[int index] => (EventRow)Rows[index];

            public int Count => Rows.Count;

            protected override DataTable CreateInstance() => new EventDataTable();

            protected override Type GetRowType() => typeof(EventRow);

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new EventRow(builder);
        }

        public class EventRow : DataRow
        {
            internal EventRow(DataRowBuilder builder) : base(builder) { }

            public int ID => (int)this["ID"];

            public DateTime EventDateTime { get => (DateTime)this["EventDateTime"]; set => this["EventDateTime"] = value; }

            public int SeverityID { get => (int)this["SeverityID"]; set => this["SeverityID"] = value; }

            public string Message { get => this["Message"] as string; set => this["Message"] = value; }

            public string Source { get => this["Source"] as string; set => this["Source"] = value; }

            public string Details { get => this["Details"] as string; set => this["Details"] = value; }

            public string UserName { get => this["UserName"] as string; set => this["UserName"] = value; }

            public string ComputerName { get => this["ComputerName"] as string; set => this["ComputerName"] = value; }

            public SeverityRow SeverityRow => (SeverityRow)GetParentRow(Table.DataSet.Relations[RelationName]);
        }
    }
}
