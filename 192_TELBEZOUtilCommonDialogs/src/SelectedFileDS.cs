using System;
using System.Data;

namespace TELBEZO.Util.CommonDialogs
{
    /// <summary>
    /// Typed data set of the files picked in <see cref="SelectFilesControl"/>: one table, SelectedFile,
    /// keyed by its FileName column.
    /// </summary>
    [Serializable]
    public class SelectedFileDS : DataSet
    {
        private SelectedFileDataTable tableSelectedFile;

        public SelectedFileDS()
        {
            DataSetName = "SelectedFileDS";
            tableSelectedFile = new SelectedFileDataTable();
            Tables.Add(tableSelectedFile);
        }

        public SelectedFileDataTable SelectedFile
        {
            get { return tableSelectedFile; }
        }

        public class SelectedFileDataTable : TypedTableBase<SelectedFileRow>
        {
            public SelectedFileDataTable()
            {
                TableName = "SelectedFile";
                FileNameColumn = new DataColumn("FileName", typeof(string)) { AllowDBNull = false };
                Columns.Add(FileNameColumn);
                PrimaryKey = new[] { FileNameColumn };
            }

            public int Count
            {
                get { return Rows.Count; }
            }

            public DataColumn FileNameColumn { get; private set; }

            public SelectedFileRow this[int index]
            {
                get { return (SelectedFileRow)Rows[index]; }
            }

            public SelectedFileRow AddSelectedFileRow(string fileName)
            {
                SelectedFileRow row = (SelectedFileRow)NewRow();
                row.FileName = fileName;
                Rows.Add(row);
                return row;
            }

            /// <summary>The row for the file name, or null.</summary>
            public SelectedFileRow GetBySelectedFileName(string fileName)
            {
                return (SelectedFileRow)Rows.Find(fileName);
            }

            protected override DataTable CreateInstance()
            {
                return new SelectedFileDataTable();
            }

            protected override Type GetRowType()
            {
                return typeof(SelectedFileRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SelectedFileRow(builder);
            }
        }

        public class SelectedFileRow : DataRow
        {
            private readonly SelectedFileDataTable tableSelectedFile;

            internal SelectedFileRow(DataRowBuilder builder) : base(builder)
            {
                tableSelectedFile = (SelectedFileDataTable)Table;
            }

            public string FileName
            {
                get { return (string)this[tableSelectedFile.FileNameColumn]; }
                set { this[tableSelectedFile.FileNameColumn] = value; }
            }
        }
    }
}
