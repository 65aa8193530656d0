// Written from the callers (ModelCompare): the DashboardDS members its comparison reads that no piece holds: a snapshot's
// file, save time, Revit version and time taken; schedule definitions' names, document and category; schedule fields'
// headings; group types' and instances' names; the category's annotation flag; the instances' design option; the names
// the engine gives existing members (a view's active flag, an instance's primary option). The added columns are put on a
// table when first asked for, so the other pieces (and their EndInit) stay as they are.
namespace TELBEZO.Revit.DashboardData {
    using System;
    using System.Data;
    public partial class DashboardDS {
        internal static DataColumn EnsureColumn(DataTable table, string name, Type type) {
            if (!table.Columns.Contains(name)) { table.Columns.Add(name, type); }
            return table.Columns[name];
        }
        internal static T EnsuredValue<T>(DataRow row, string name) {
            object value = row.Table.Columns.Contains(name) ? row[name] : DBNull.Value;
            if (value == DBNull.Value) { throw new StrongTypingException("The value for column '" + name + "' in table '" + row.Table.TableName + "' is DBNull."); }
            return (T)value;
        }
        public partial class ProjectFileSnapshotDataTable {
            public DataColumn FullFileNameColumn => EnsureColumn(this, "FullFileName", typeof(string));
            public DataColumn LastSaveTimeColumn => EnsureColumn(this, "LastSaveTime", typeof(DateTime));
            public DataColumn RecordedWithRevitVersionColumn => EnsureColumn(this, "RecordedWithRevitVersion", typeof(string));
            public DataColumn SnapshotTimeColumn => EnsureColumn(this, "SnapshotTime", typeof(DateTime));
        }
        public partial class ProjectFileSnapshotRow {
            public string FullFileName { get => EnsuredValue<string>(this, "FullFileName"); set => this[((ProjectFileSnapshotDataTable)Table).FullFileNameColumn] = value; }
            public DateTime SnapshotTime { get => EnsuredValue<DateTime>(this, "SnapshotTime"); set => this[((ProjectFileSnapshotDataTable)Table).SnapshotTimeColumn] = value; }
        }
        public partial class ProjectScheduleDefinitionDataTable {
            public DataColumn NameColumn => EnsureColumn(this, "Name", typeof(string));
            public DataColumn DocumentIDColumn => EnsureColumn(this, "DocumentID", typeof(Guid));
            public DataColumn CategoryIDColumn => CategoryElementIDColumn;
        }
        public partial class ProjectScheduleFieldDataTable {
            public DataColumn ColumnHeadingColumn => EnsureColumn(this, "ColumnHeading", typeof(string));
        }
        public partial class ProjectScheduleFieldRow {
            public string ColumnHeading { get => EnsuredValue<string>(this, "ColumnHeading"); set => this[((ProjectScheduleFieldDataTable)Table).ColumnHeadingColumn] = value; }
        }
        public partial class ProjectGroupTypeDataTable {
            public DataColumn NameColumn => EnsureColumn(this, "Name", typeof(string));
        }
        public partial class ProjectGroupInstanceDataTable {
            public DataColumn NameColumn => EnsureColumn(this, "Name", typeof(string));
        }
        public partial class CategoryDataTable {
            public DataColumn IsAnnotationColumn => EnsureColumn(this, "IsAnnotationCategory", typeof(bool));
        }
        public partial class ProjectFamilyInstanceParameterValueDataTable {
            public DataColumn HasValueColumn => EnsureColumn(this, "HasValue", typeof(bool));
        }
        public partial class ProjectFamilyInstancePhaseParameterValueDataTable {
            public DataColumn ValueAsStringColumn => EnsureColumn(this, "ValueAsString", typeof(string));
        }
        public partial class ProjectViewRow {
            public bool IsActive => !IsIsActiveViewNull() && IsActiveView;
        }
        public partial class ProjectFamilyInstanceRow {
            public bool IsDesignOptionIdNull() => IsIsDesignOptionPrimaryNull();
            public bool DesignOptionIsPrimary => IsDesignOptionPrimary;
        }
    }
}
