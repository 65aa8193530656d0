using System;
using System.Data;
using System.Linq;

namespace TELBEZO.Revit.SharedParametersFileTools
{
    // The parts of SharedParametersFileDS that no piece in the tree holds: the data set, the header,
    // meta and group tables, the rest of the Parameter table and the group relation, written from
    // what Fill, Save and the merge functions use. Each line kind of a shared parameter file has its table.
    public partial class SharedParametersFileDS
    {
        private FileHeaderDataTable tableFileHeader;
        private MetaHeaderDataTable tableMetaHeader;
        private MetaDataTable tableMeta;
        private GroupHeaderDataTable tableGroupHeader;
        private GroupDataTable tableGroup;
        private ParamHeaderDataTable tableParamHeader;
        private ParameterDataTable tableParameter;

        public SharedParametersFileDS()
        {
            DataSetName = "SharedParametersFileDS";
            Namespace = "http://tempuri.org/SharedParametersFileDS.xsd";
            Tables.Add(tableFileHeader = new FileHeaderDataTable());
            Tables.Add(tableMetaHeader = new MetaHeaderDataTable());
            Tables.Add(tableMeta = new MetaDataTable());
            Tables.Add(tableGroupHeader = new GroupHeaderDataTable());
            Tables.Add(tableGroup = new GroupDataTable());
            Tables.Add(tableParamHeader = new ParamHeaderDataTable());
            Tables.Add(tableParameter = new ParameterDataTable());
            Relations.Add(new DataRelation(ResourceHost.StringTable.GetString(4130), tableGroup.IDColumn, tableParameter.GroupIDColumn, false));
        }

        public FileHeaderDataTable FileHeader { get { return tableFileHeader; } }
        public MetaHeaderDataTable MetaHeader { get { return tableMetaHeader; } }
        public MetaDataTable Meta { get { return tableMeta; } }
        public GroupHeaderDataTable GroupHeader { get { return tableGroupHeader; } }
        public GroupDataTable Group { get { return tableGroup; } }
        public ParamHeaderDataTable ParamHeader { get { return tableParamHeader; } }
        public ParameterDataTable Parameter { get { return tableParameter; } }

        public override DataSet Clone()
        {
            SharedParametersFileDS cln = (SharedParametersFileDS)base.Clone();
            cln.tableFileHeader = (FileHeaderDataTable)cln.Tables["FileHeader"];
            cln.tableMetaHeader = (MetaHeaderDataTable)cln.Tables["MetaHeader"];
            cln.tableMeta = (MetaDataTable)cln.Tables["Meta"];
            cln.tableGroupHeader = (GroupHeaderDataTable)cln.Tables["GroupHeader"];
            cln.tableGroup = (GroupDataTable)cln.Tables["Group"];
            cln.tableParamHeader = (ParamHeaderDataTable)cln.Tables["ParamHeader"];
            cln.tableParameter = (ParameterDataTable)cln.Tables["Parameter"];
            foreach (DataTable table in cln.Tables)
            {
                if (table is ParameterDataTable p) p.BindColumns();
                else ((ISimpleTable)table).Bind();
            }
            return cln;
        }

        internal interface ISimpleTable { void Bind(); }

        /// <summary>Base of the tables written here: typed rows over columns made from a name list.</summary>
        public abstract class SimpleTable<TRow> : TypedTableBase<TRow>, ISimpleTable where TRow : DataRow
        {
            protected SimpleTable(string name, params (string Name, Type Type)[] columns)
            {
                TableName = name;
                foreach (var c in columns) Columns.Add(new DataColumn(c.Name, c.Type, null, MappingType.Element));
            }

            public int Count { get { return Rows.Count; } }
            public TRow this[int index] { get { return (TRow)Rows[index]; } }
            public void Bind() { }
            protected override Type GetRowType() { return typeof(TRow); }

            public override DataTable Clone()
            {
                DataTable cln = base.Clone();
                return cln;
            }
        }

        /// <summary>Base of rows whose columns are read by name.</summary>
        public abstract class SimpleRow : DataRow
        {
            protected SimpleRow(DataRowBuilder rb) : base(rb) { }
            protected T Get<T>(string column)
            {
                object value = this[column];
                if (value is DBNull) throw new StrongTypingException(string.Format("The value for column '{0}' in table '{1}' is DBNull.", column, Table.TableName), null);
                return (T)value;
            }
        }

        public abstract class TextLineTable<TRow> : SimpleTable<TRow> where TRow : TextLineRow
        {
            protected TextLineTable(string name) : base(name, ("OrigTextRow", typeof(string))) { }
        }

        public abstract class TextLineRow : SimpleRow
        {
            protected TextLineRow(DataRowBuilder rb) : base(rb) { }
            public string OrigTextRow { get { return Get<string>("OrigTextRow"); } set { this["OrigTextRow"] = value; } }
        }

        public class FileHeaderDataTable : TextLineTable<FileHeaderRow>
        {
            public FileHeaderDataTable() : base("FileHeader") { }
            public FileHeaderRow NewFileHeaderRow() { return (FileHeaderRow)NewRow(); }
            public void AddFileHeaderRow(FileHeaderRow row) { Rows.Add(row); }
            protected override DataTable CreateInstance() { return new FileHeaderDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FileHeaderRow(builder); }
        }

        public class FileHeaderRow : TextLineRow { internal FileHeaderRow(DataRowBuilder rb) : base(rb) { } }

        public class MetaHeaderDataTable : TextLineTable<MetaHeaderRow>
        {
            public MetaHeaderDataTable() : base("MetaHeader") { }
            public MetaHeaderRow NewMetaHeaderRow() { return (MetaHeaderRow)NewRow(); }
            public void AddMetaHeaderRow(MetaHeaderRow row) { Rows.Add(row); }
            protected override DataTable CreateInstance() { return new MetaHeaderDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MetaHeaderRow(builder); }
        }

        public class MetaHeaderRow : TextLineRow { internal MetaHeaderRow(DataRowBuilder rb) : base(rb) { } }

        public class GroupHeaderDataTable : TextLineTable<GroupHeaderRow>
        {
            public GroupHeaderDataTable() : base("GroupHeader") { }
            public GroupHeaderRow NewGroupHeaderRow() { return (GroupHeaderRow)NewRow(); }
            public void AddGroupHeaderRow(GroupHeaderRow row) { Rows.Add(row); }
            protected override DataTable CreateInstance() { return new GroupHeaderDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new GroupHeaderRow(builder); }
        }

        public class GroupHeaderRow : TextLineRow { internal GroupHeaderRow(DataRowBuilder rb) : base(rb) { } }

        public class ParamHeaderDataTable : SimpleTable<ParamHeaderRow>
        {
            public ParamHeaderDataTable() : base("ParamHeader", ("OrigTextRow", typeof(string)), ("IncludesTooltipTextColumn", typeof(bool)), ("IncludesUserModifiableColumn", typeof(bool))) { }
            public ParamHeaderRow NewParamHeaderRow() { return (ParamHeaderRow)NewRow(); }
            public void AddParamHeaderRow(ParamHeaderRow row) { Rows.Add(row); }
            protected override DataTable CreateInstance() { return new ParamHeaderDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ParamHeaderRow(builder); }
        }

        public class ParamHeaderRow : TextLineRow
        {
            internal ParamHeaderRow(DataRowBuilder rb) : base(rb) { }
            public bool IncludesTooltipTextColumn { get { return Get<bool>("IncludesTooltipTextColumn"); } set { this["IncludesTooltipTextColumn"] = value; } }
            public bool IncludesUserModifiableColumn { get { return Get<bool>("IncludesUserModifiableColumn"); } set { this["IncludesUserModifiableColumn"] = value; } }
        }

        public class MetaDataTable : SimpleTable<MetaRow>
        {
            public MetaDataTable() : base("Meta", ("Prefix", typeof(string)), ("Version", typeof(string)), ("MinVersion", typeof(string))) { }
            public MetaRow NewMetaRow() { return (MetaRow)NewRow(); }
            public void AddMetaRow(MetaRow row) { Rows.Add(row); }
            protected override DataTable CreateInstance() { return new MetaDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MetaRow(builder); }
        }

        public class MetaRow : SimpleRow
        {
            internal MetaRow(DataRowBuilder rb) : base(rb) { }
            public string Prefix { get { return Get<string>("Prefix"); } set { this["Prefix"] = value; } }
            public string Version { get { return Get<string>("Version"); } set { this["Version"] = value; } }
            public string MinVersion { get { return Get<string>("MinVersion"); } set { this["MinVersion"] = value; } }
        }

        public partial class GroupDataTable : SimpleTable<GroupRow>
        {
            public GroupDataTable() : base("Group", ("Prefix", typeof(string)), ("ID", typeof(int)), ("Name", typeof(string)))
            {
                Constraints.Add(new UniqueConstraint("GroupKey", new[] { Columns["ID"] }, true));
            }

            public DataColumn IDColumn { get { return Columns["ID"]; } }
            public GroupRow NewGroupRow() { return (GroupRow)NewRow(); }
            public void AddGroupRow(GroupRow row) { Rows.Add(row); }
            public GroupRow FindByID(int ID) { return (GroupRow)Rows.Find(ID); }
            protected override DataTable CreateInstance() { return new GroupDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new GroupRow(builder); }
        }

        public class GroupRow : SimpleRow
        {
            internal GroupRow(DataRowBuilder rb) : base(rb) { }
            public string Prefix { get { return Get<string>("Prefix"); } set { this["Prefix"] = value; } }
            public int ID { get { return Get<int>("ID"); } set { this["ID"] = value; } }
            public string Name { get { return Get<string>("Name"); } set { this["Name"] = value; } }
            public ParameterRow[] GetParameterRows()
            {
                return GetChildRows(Table.ChildRelations[ResourceHost.StringTable.GetString(4130)]).Cast<ParameterRow>().ToArray();
            }
        }

        public partial class ParameterDataTable : TypedTableBase<ParameterRow>
        {
            private DataColumn prefixColumn, guidColumn, nameColumn, dataTypeColumn, dataCategoryColumn, groupIdColumn, visibleColumn, tooltipTextColumn, userModifiableColumn;
            private ParameterRowChangeEventHandler parameterRowChangedHandler, parameterRowChangingHandler, parameterRowDeletedHandler, parameterRowDeletingHandler;

            public ParameterDataTable()
            {
                TableName = "Parameter";
                CreateColumns();
            }

            public event ParameterRowChangeEventHandler ParameterRowChanged { add { parameterRowChangedHandler += value; } remove { parameterRowChangedHandler -= value; } }
            public event ParameterRowChangeEventHandler ParameterRowChanging { add { parameterRowChangingHandler += value; } remove { parameterRowChangingHandler -= value; } }
            public event ParameterRowChangeEventHandler ParameterRowDeleted { add { parameterRowDeletedHandler += value; } remove { parameterRowDeletedHandler -= value; } }
            public event ParameterRowChangeEventHandler ParameterRowDeleting { add { parameterRowDeletingHandler += value; } remove { parameterRowDeletingHandler -= value; } }

            public int Count { get { return Rows.Count; } }
            public ParameterRow this[int index] { get { return (ParameterRow)Rows[index]; } }

            public DataColumn PrefixColumn { get { return prefixColumn; } }
            public DataColumn GUIDColumn { get { return guidColumn; } }
            public DataColumn NameColumn { get { return nameColumn; } }
            public DataColumn DataTypeColumn { get { return dataTypeColumn; } }
            public DataColumn DataCategoryColumn { get { return dataCategoryColumn; } }
            public DataColumn GroupIDColumn { get { return groupIdColumn; } }
            public DataColumn VisibleColumn { get { return visibleColumn; } }
            public DataColumn TooltipTextColumn { get { return tooltipTextColumn; } }
            public DataColumn UserModifiableColumn { get { return userModifiableColumn; } }

            public void AddParameterRow(ParameterRow row) { Rows.Add(row); }
        }

        public delegate void ParameterRowChangeEventHandler(object sender, ParameterRowChangeEvent e);

        public class ParameterRowChangeEvent : EventArgs
        {
            public ParameterRowChangeEvent(ParameterRow row, DataRowAction action) { Row = row; Action = action; }
            public ParameterRow Row { get; }
            public DataRowAction Action { get; }
        }
    }
}
