// Groundwork of the product's typed DataSets (UserSettings2DS, UserSettingsDS, ProjectSettingsDS, ImportResultDS),
// written in their plainest form: a table of typed rows, its columns, key and the rows' typed access.
using System;
using System.Data;
using System.Linq;

namespace TELBEZO.RET.SpreadsheetLink
{
    public abstract class TypedTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
    {
        private readonly Func<DataRowBuilder, TRow> _make;

        protected TypedTable(string name, Func<DataRowBuilder, TRow> make, params object[] columns)
        {
            TableName = name;
            _make = make;
            for (int i = 0; i < columns.Length; i += 2)
                Columns.Add((string)columns[i], (Type)columns[i + 1]);
        }

        /// <summary>Makes the named columns the table's primary key.</summary>
        protected void Key(params string[] names) => PrimaryKey = names.Select(n => Columns[n]).ToArray();

        public int Count => Rows.Count;
        public TRow this[int index] => (TRow)Rows[index];

        protected TRow AddWith(params object[] values)
        {
            TRow row = (TRow)NewRow();
            row.ItemArray = values.Select(v => v ?? DBNull.Value).ToArray();
            Rows.Add(row);
            return row;
        }

        protected TRow FindWith(params object[] key) => (TRow)Rows.Find(key);

        protected override Type GetRowType() => typeof(TRow);
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => _make(builder);
    }

    public abstract class TypedRow : DataRow
    {
        protected TypedRow(DataRowBuilder builder) : base(builder) { }

        protected T Get<T>(string column)
        {
            object value = this[column];
            if (value is DBNull)
                throw new StrongTypingException("The value for column '" + column + "' in table '" + Table.TableName + "' is DBNull.", null);
            return (T)value;
        }

        protected void Set(string column, object value) => this[column] = value ?? DBNull.Value;

        protected TChild[] Children<TChild>(string relation) where TChild : DataRow
            => GetChildRows(Table.DataSet.Relations[relation]).Cast<TChild>().ToArray();

        protected TParent Parent<TParent>(string relation) where TParent : DataRow
            => (TParent)GetParentRow(Table.DataSet.Relations[relation]);
    }

    public static class TypedDataSetExtensions
    {
        /// <summary>Relates the child's columns to the parent's key, cascading deletes and updates.</summary>
        public static void Relate(this DataSet set, string name, DataTable parent, DataTable child, params string[] columns)
        {
            int half = columns.Length / 2;
            set.Relations.Add(new DataRelation(name,
                columns.Take(half).Select(c => parent.Columns[c]).ToArray(),
                columns.Skip(half).Select(c => child.Columns[c]).ToArray()));
        }
    }
}
