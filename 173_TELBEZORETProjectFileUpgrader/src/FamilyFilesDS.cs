// FamilyFilesDS: the typed data set of the family files listed for upgrading (one table, FamilyFile: Upgrade,
// File_Name, Version, Location, Catalog), in its plainest form.
using System;
using System.Collections;
using System.Data;

namespace TELBEZO.RET.ProjectFileUpgrader
{
    public class FamilyFilesDS : DataSet
    {
        public FamilyFilesDS()
        {
            DataSetName = "FamilyFilesDS";
            FamilyFile = new FamilyFileDataTable();
            Tables.Add(FamilyFile);
        }

        public FamilyFileDataTable FamilyFile { get; }

        public class FamilyFileDataTable : DataTable, IEnumerable
        {
            public FamilyFileDataTable()
            {
                TableName = "FamilyFile";
                Columns.Add("Upgrade", typeof(bool));
                Columns.Add("File_Name", typeof(string));
                Columns.Add("Version", typeof(string));
                Columns.Add("Location", typeof(string));
                Columns.Add("Catalog", typeof(bool));
            }

            public FamilyFileRow AddFamilyFileRow(bool upgrade, string fileName, string version, string location, bool catalog)
            {
                FamilyFileRow row = (FamilyFileRow)NewRow();
                row.Upgrade = upgrade;
                row.File_Name = fileName;
                row.Version = version;
                row.Location = location;
                row.Catalog = catalog;
                Rows.Add(row);
                return row;
            }

            public IEnumerator GetEnumerator() => Rows.GetEnumerator();

            protected override Type GetRowType() => typeof(FamilyFileRow);

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new FamilyFileRow(builder);
        }

        public class FamilyFileRow : DataRow
        {
            internal FamilyFileRow(DataRowBuilder builder) : base(builder) { }

            public bool Upgrade { get => (bool)this["Upgrade"]; set => this["Upgrade"] = value; }
            public string File_Name { get => (string)this["File_Name"]; set => this["File_Name"] = value; }
            public string Version { get => (string)this["Version"]; set => this["Version"] = value; }
            public string Location { get => (string)this["Location"]; set => this["Location"] = value; }
            public bool Catalog { get => (bool)this["Catalog"]; set => this["Catalog"] = value; }
        }
    }
}
