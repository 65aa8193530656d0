// Written from the callers (ModelCompare): the DashboardDS members its comparison reads that no piece holds: a snapshot's
// file, save time, Revit version and time taken; schedule definitions' names, document and category; schedule fields'
// headings; group types' and instances' names; the category's annotation flag; the instances' design option; the names
// the engine gives existing members (a view's active flag, an instance's primary option). The added columns are put on a
// table when first asked for, so the other pieces (and their EndInit) stay as they are.
namespace TELBEZO.Revit.DashboardData {
    using System;
    using System.Data;
    using System.Linq;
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
            public DataColumn DocumentIDColumn => EnsureColumn(this, "DocumentID", typeof(int));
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
            /// <summary>Whether the category is an annotation one; the constants hold no such flag, so when the column is put
            /// on each category takes it from its enum name (tag categories are annotation ones).</summary>
            public DataColumn IsAnnotationColumn {
                get {
                    if (Columns.Contains("IsAnnotationCategory")) { return Columns["IsAnnotationCategory"]; }
                    DataColumn column = new DataColumn("IsAnnotationCategory", typeof(bool)) { DefaultValue = false };
                    Columns.Add(column);
                    foreach (CategoryRow row in this) {
                        if (row.RowState != DataRowState.Deleted && row["EnumName"] is string name && name.EndsWith("Tags", StringComparison.Ordinal)) { row["IsAnnotationCategory"] = true; }
                    }
                    return column;
                }
            }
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
        // A family parameter definition's (or value's) project parameter: the project parameter of its name in its
        // snapshot; its category name, built-in parameter and schedule flag are columns put on when first asked for.
        internal static ProjectParameterRow ProjectParameterOf(DashboardDS ds, object snapshotId, string name) {
            foreach (ProjectParameterRow row in ds.ProjectParameter) {
                if (row.RowState != DataRowState.Deleted && Equals(row["ProjectFileSnapshotID"], snapshotId) && Equals(row["Name"], name)) { return row; }
            }
            return null;
        }
        public partial class ProjectParameterRow {
            public bool IsCategoryNameNull() => ExtraColumnValue(this, "CategoryName") == null;
            public bool IsBuiltInParameterRowParentNull() => ExtraColumnValue(this, "BuiltInParameterID") == null;
            public bool ExcludeFromSchedules { get => EnsuredValue<bool>(this, "ExcludeFromSchedules"); set => SetExtraColumnValue(this, "ExcludeFromSchedules", typeof(bool), value); }
            public bool IsExcludeFromSchedulesNull() => ExtraColumnValue(this, "ExcludeFromSchedules") == null;
            /// <summary>The family parameter definitions of this parameter's name in its snapshot.</summary>
            public ProjectFamilyParameterDefinitionRow[] ProjectFamilyParameterDefinitionRows {
                get {
                    DashboardDS ds = (DashboardDS)Table.DataSet;
                    return ds.ProjectFamilyParameterDefinition.Where(d => d.RowState != DataRowState.Deleted && Equals(d["ProjectFileSnapshotID"], this["ProjectFileSnapshotID"]) && Equals(d["Name"], this["Name"])).ToArray();
                }
            }
        }
        public partial class ProjectFamilyParameterDefinitionRow {
            public ProjectParameterRow ProjectParameterRowParent => ProjectParameterOf((DashboardDS)Table.DataSet, this["ProjectFileSnapshotID"], this["Name"] as string);
        }
        internal static ProjectParameterRow ProjectParameterOfValue(DataRow value) {
            DashboardDS ds = (DashboardDS)value.Table.DataSet;
            foreach (ProjectFamilyParameterDefinitionRow d in ds.ProjectFamilyParameterDefinition) {
                if (d.RowState != DataRowState.Deleted && Equals(d["ElementID"], value["ProjectFamilyParameterDefinitionElementID"]) && Equals(d["ProjectFileSnapshotID"], value["ProjectFileSnapshotID"])) { return d.ProjectParameterRowParent; }
            }
            return null;
        }
        /// <summary>A value is null when it holds no text, element id or number.</summary>
        internal static bool ValueIsNull(DataRow value) =>
            (!value.Table.Columns.Contains("ValueAsString") || value.IsNull("ValueAsString")) && (!value.Table.Columns.Contains("ValueAsElementID") || value.IsNull("ValueAsElementID"))
            && (!value.Table.Columns.Contains("ValueInSystemUnits") || value.IsNull("ValueInSystemUnits"));
        public partial class ProjectFamilyParameterValueRow {
            public ProjectParameterRow ProjectParameterRowParent => ProjectParameterOfValue(this);
            public bool IsValueNull() => ValueIsNull(this);
        }
        public partial class ProjectFamilyTypeParameterValueRow {
            public ProjectParameterRow ProjectParameterRowParent => ProjectParameterOfValue(this);
            public bool IsValueNull() => ValueIsNull(this);
        }
        public partial class ProjectFamilyInstanceParameterValueRow {
            public ProjectParameterRow ProjectParameterRowParent => ProjectParameterOfValue(this);
            public bool IsValueNull() => ValueIsNull(this);
        }
        public partial class ProjectFamilyRow {
            /// <summary>The family's parameter values.</summary>
            public ProjectFamilyParameterValueRow[] ProjectFamilyParameterValueRows =>
                ((DashboardDS)Table.DataSet).ProjectFamilyParameterValue.Where(v => v.RowState != DataRowState.Deleted && Equals(v["ProjectFamilyElementID"], this["ElementID"]) && Equals(v["ProjectFileSnapshotID"], this["ProjectFileSnapshotID"])).ToArray();
            public bool IsInPlace { get => EnsuredValue<bool>(this, "IsInPlace"); set => SetExtraColumnValue(this, "IsInPlace", typeof(bool), value); }
            public bool IsIsInPlaceNull() => ExtraColumnValue(this, "IsInPlace") == null;
            public bool TelbezoIsPart { get => EnsuredValue<bool>(this, "TelbezoIsPart"); set => SetExtraColumnValue(this, "TelbezoIsPart", typeof(bool), value); }
            public bool IsTelbezoIsPartNull() => ExtraColumnValue(this, "TelbezoIsPart") == null;
            public bool TelbezoIsSchematic { get => EnsuredValue<bool>(this, "TelbezoIsSchematic"); set => SetExtraColumnValue(this, "TelbezoIsSchematic", typeof(bool), value); }
            public bool IsTelbezoIsSchematicNull() => ExtraColumnValue(this, "TelbezoIsSchematic") == null;
        }
        public partial class CategoryRow {
            /// <summary>A built-in category's row: its id is the category (virtual categories are the ids no built-in category has).</summary>
            public Autodesk.Revit.DB.BuiltInCategory BuiltInCategory => (Autodesk.Revit.DB.BuiltInCategory)ID;
            public bool IsBuiltInCategoryNull() => ID >= 0;
            public VirtualCategory VirtualCategory => (VirtualCategory)ID;
            public bool IsVirtualCategoryNull() => !Enum.IsDefined(typeof(VirtualCategory), ID);
        }
        public partial class CategoryDataTable {
            public CategoryRow FindByBuiltInCategory(Autodesk.Revit.DB.BuiltInCategory category) => FindByID((int)category);
        }
        public partial class ProjectFileSnapshotRow {
            public DateTime LastSaveTime { get => EnsuredValue<DateTime>(this, "LastSaveTime"); set => this[((ProjectFileSnapshotDataTable)Table).LastSaveTimeColumn] = value; }
        }
        public partial class ProjectGroupInstanceRow {
            /// <summary>The linked model the group comes from: -1 for the document's own groups.</summary>
            public int Wlp_Id { get => ExtraColumnValue(this, "Wlp_Id") is int id ? id : -1; set => SetExtraColumnValue(this, "Wlp_Id", typeof(int), value); }
        }

        /// <summary>Lower-case strings made one: every string value is interned, so equal texts compare as one object.</summary>
        public void CanonicalizeStringsInDataSet() {
            foreach (DataTable table in Tables) {
                foreach (DataColumn column in table.Columns) {
                    if (column.DataType != typeof(string) || column.ReadOnly) { continue; }
                    foreach (DataRow row in table.Rows) {
                        if (row.RowState != DataRowState.Deleted && row[column] is string text) { row[column] = string.Intern(text); }
                    }
                }
            }
        }

        // The schedule templates (a document's schedule of a category: its category's name and title) and the names of the
        // groups by element id that the comparison of schedules and groups reads.
        public TemplateScheduleDefinitionDataTable TemplateScheduleDefinition => (TemplateScheduleDefinitionDataTable)(Tables["TemplateScheduleDefinition"] ?? AddTable(new TemplateScheduleDefinitionDataTable()));
        public GroupIDNameDataTable GroupIDName => (GroupIDNameDataTable)(Tables["GroupIDName"] ?? AddTable(new GroupIDNameDataTable()));
        private DataTable AddTable(DataTable table) { Tables.Add(table); return table; }

        public class TemplateScheduleDefinitionDataTable : TypedTableBase<TemplateScheduleDefinitionRow> {
            public TemplateScheduleDefinitionDataTable() : base() {
                TableName = "TemplateScheduleDefinition";
                Columns.Add("DocumentID", typeof(int)); Columns.Add("ScheduleCategoryID", typeof(int)); Columns.Add("CategoryName", typeof(string)); Columns.Add("Title", typeof(string));
            }
            public DataColumn CategoryNameColumn => Columns["CategoryName"];
            public DataColumn TitleColumn => Columns["Title"];
            public TemplateScheduleDefinitionRow FindByDocumentIDScheduleCategoryID(int documentId, int scheduleCategoryId) =>
                this.FirstOrDefault(r => r.RowState != DataRowState.Deleted && Equals(r["DocumentID"], documentId) && Equals(r["ScheduleCategoryID"], scheduleCategoryId));
            public TemplateScheduleDefinitionRow AddTemplateScheduleDefinitionRow(int documentId, int scheduleCategoryId, string categoryName, string title) {
                TemplateScheduleDefinitionRow row = (TemplateScheduleDefinitionRow)NewRow();
                row["DocumentID"] = documentId; row["ScheduleCategoryID"] = scheduleCategoryId; row["CategoryName"] = categoryName; row["Title"] = title;
                Rows.Add(row);
                return row;
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new TemplateScheduleDefinitionRow(builder);
            protected override Type GetRowType() => typeof(TemplateScheduleDefinitionRow);
        }
        public class TemplateScheduleDefinitionRow : DataRow {
            internal TemplateScheduleDefinitionRow(DataRowBuilder builder) : base(builder) { }
        }
        public class GroupIDNameDataTable : TypedTableBase<GroupIDNameRow> {
            public GroupIDNameDataTable() : base() {
                TableName = "GroupIDName";
                Columns.Add("ElementID", typeof(int)); Columns.Add("Name", typeof(string));
            }
            public GroupIDNameRow AddGroupIDNameRow(int elementId, string name) {
                GroupIDNameRow row = (GroupIDNameRow)NewRow();
                row["ElementID"] = elementId; row["Name"] = name;
                Rows.Add(row);
                return row;
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new GroupIDNameRow(builder);
            protected override Type GetRowType() => typeof(GroupIDNameRow);
        }
        public class GroupIDNameRow : DataRow {
            internal GroupIDNameRow(DataRowBuilder builder) : base(builder) { }
            public int ElementID => (int)this["ElementID"];
            public string Name => (string)this["Name"];
        }
        public partial class ProjectFamilyInstanceRow {
            /// <summary>The instance's workset: the workset row of its ProjectWorksetID in its snapshot.</summary>
            public ProjectWorksetRow ProjectWorksetRowParent {
                get => ((DashboardDS)Table.DataSet).ProjectWorkset.FirstOrDefault(w => w.RowState != DataRowState.Deleted && Equals(w["ID"], this["ProjectWorksetID"]) && Equals(w["ProjectFileSnapshotID"], this["ProjectFileSnapshotID"]));
                set => this["ProjectWorksetID"] = value == null ? (object)DBNull.Value : value["ID"];
            }
            public bool IsDesignOptionIdNull() => IsIsDesignOptionPrimaryNull();
            public bool DesignOptionIsPrimary => IsDesignOptionPrimary;
        }
    }
}
