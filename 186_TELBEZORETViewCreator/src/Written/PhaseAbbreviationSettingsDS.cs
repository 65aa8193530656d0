// Written in its plainest typed form from its callers: the tables, columns and row members they use.
using System;
using System.Data;

namespace TELBEZO.RET.ViewCreator
{
    public partial class PhaseAbbreviationSettingsDS : DataSet
    {
        private PhaseAbbreviationDataTable phaseAbbreviationTable;

        public PhaseAbbreviationSettingsDS()
        {
            InitializeDataSet();
        }

        private void InitializeDataSet()
        {
            DataSetName = "PhaseAbbreviationSettingsDS";
            phaseAbbreviationTable = new PhaseAbbreviationDataTable();
            Tables.Add(phaseAbbreviationTable);
        }

        public PhaseAbbreviationDataTable PhaseAbbreviation => phaseAbbreviationTable;

        public partial class PhaseAbbreviationDataTable : TypedTableBase<PhaseAbbreviationRow>
        {
            public PhaseAbbreviationDataTable()
            {
                TableName = "PhaseAbbreviation";
                Columns.Add(new DataColumn("PhaseId", typeof(int)));
                Columns.Add(new DataColumn("Abbreviation", typeof(string)));
                InitVars();
            }

            internal PhaseAbbreviationDataTable(DataTable table) : this()
            {
                TableName = table.TableName;
            }

            public DataColumn PhaseIdColumn { get; private set; }
            public DataColumn AbbreviationColumn { get; private set; }

            public int Count => Rows.Count;

            public PhaseAbbreviationRow this[int index] => (PhaseAbbreviationRow)Rows[index];

            internal void InitVars()
            {
                PhaseIdColumn = Columns["PhaseId"];
                AbbreviationColumn = Columns["Abbreviation"];
            }

            public PhaseAbbreviationRow AddPhaseAbbreviationRow(int PhaseId, string Abbreviation)
            {
                var row = NewPhaseAbbreviationRow();
                row.ItemArray = new object[] { PhaseId, Abbreviation };
                Rows.Add(row);
                return row;
            }

            public void AddPhaseAbbreviationRow(PhaseAbbreviationRow row) => Rows.Add(row);

            public void RemovePhaseAbbreviationRow(PhaseAbbreviationRow row) => Rows.Remove(row);

            public PhaseAbbreviationRow NewPhaseAbbreviationRow() => (PhaseAbbreviationRow)NewRow();

            public override DataTable Clone() => (PhaseAbbreviationDataTable)base.Clone();

            protected override DataTable CreateInstance() => new PhaseAbbreviationDataTable();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new PhaseAbbreviationRow(builder);

            protected override Type GetRowType() => typeof(PhaseAbbreviationRow);
        }

        public partial class PhaseAbbreviationRow : DataRow
        {
            private readonly PhaseAbbreviationDataTable table;

            internal PhaseAbbreviationRow(DataRowBuilder builder) : base(builder)
            {
                table = (PhaseAbbreviationDataTable)Table;
            }

            public int PhaseId
            {
                get => (int)this[table.PhaseIdColumn];
                set => this[table.PhaseIdColumn] = value;
            }

            public bool IsPhaseIdNull() => IsNull(table.PhaseIdColumn);

            public void SetPhaseIdNull() => this[table.PhaseIdColumn] = Convert.DBNull;

            public string Abbreviation
            {
                get => (string)this[table.AbbreviationColumn];
                set => this[table.AbbreviationColumn] = value;
            }

            public bool IsAbbreviationNull() => IsNull(table.AbbreviationColumn);

            public void SetAbbreviationNull() => this[table.AbbreviationColumn] = Convert.DBNull;
        }
    }
}
