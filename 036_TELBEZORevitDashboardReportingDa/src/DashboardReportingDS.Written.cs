// Written from the callers: the members of the typed DataSet DashboardReportingDS that no piece of it holds
// (tables, rows, columns, events), in the form the other pieces are written in.
namespace TELBEZO.Revit.DashboardReportingData {
    using System;
    using System.Data;
    public partial class DashboardReportingDS : DataSet {
        private ProjectDataTable project;
        public ProjectDataTable Project { get { return this.project; } }
        public delegate void ProjectRowChangeEventHandler(object sender, ProjectRowChangeEvent e);
        private ProjectPathDataTable projectPath;
        public ProjectPathDataTable ProjectPath { get { return this.projectPath; } }
        public delegate void ProjectPathRowChangeEventHandler(object sender, ProjectPathRowChangeEvent e);
        private SchemaDataDataTable schemaData;
        public SchemaDataDataTable SchemaData { get { return this.schemaData; } }
        public delegate void SchemaDataRowChangeEventHandler(object sender, SchemaDataRowChangeEvent e);
        private DisciplineDataTable discipline;
        public DisciplineDataTable Discipline { get { return this.discipline; } }
        public delegate void DisciplineRowChangeEventHandler(object sender, DisciplineRowChangeEvent e);
        private ElementDefinitionDataTable elementDefinition;
        public ElementDefinitionDataTable ElementDefinition { get { return this.elementDefinition; } }
        public delegate void ElementDefinitionRowChangeEventHandler(object sender, ElementDefinitionRowChangeEvent e);
        private ElementParameterValueDataTable elementParameterValue;
        public ElementParameterValueDataTable ElementParameterValue { get { return this.elementParameterValue; } }
        public delegate void ElementParameterValueRowChangeEventHandler(object sender, ElementParameterValueRowChangeEvent e);
        private ElementInstanceDataTable elementInstance;
        public ElementInstanceDataTable ElementInstance { get { return this.elementInstance; } }
        public delegate void ElementInstanceRowChangeEventHandler(object sender, ElementInstanceRowChangeEvent e);
        private ElementTypeDataTable elementType;
        public ElementTypeDataTable ElementType { get { return this.elementType; } }
        public delegate void ElementTypeRowChangeEventHandler(object sender, ElementTypeRowChangeEvent e);
        private GroupInstanceDataTable groupInstance;
        public GroupInstanceDataTable GroupInstance { get { return this.groupInstance; } }
        public delegate void GroupInstanceRowChangeEventHandler(object sender, GroupInstanceRowChangeEvent e);
        private GroupInstanceElementInstanceLookupDataTable groupInstanceElementInstanceLookup;
        public GroupInstanceElementInstanceLookupDataTable GroupInstanceElementInstanceLookup { get { return this.groupInstanceElementInstanceLookup; } }
        public delegate void GroupInstanceElementInstanceLookupRowChangeEventHandler(object sender, GroupInstanceElementInstanceLookupRowChangeEvent e);
        private GroupInstanceParameterValueDataTable groupInstanceParameterValue;
        public GroupInstanceParameterValueDataTable GroupInstanceParameterValue { get { return this.groupInstanceParameterValue; } }
        public delegate void GroupInstanceParameterValueRowChangeEventHandler(object sender, GroupInstanceParameterValueRowChangeEvent e);
        private LinePatternDataTable linePattern;
        public LinePatternDataTable LinePattern { get { return this.linePattern; } }
        public delegate void LinePatternRowChangeEventHandler(object sender, LinePatternRowChangeEvent e);
        private ProjectFileDataTable projectFile;
        public ProjectFileDataTable ProjectFile { get { return this.projectFile; } }
        public delegate void ProjectFileRowChangeEventHandler(object sender, ProjectFileRowChangeEvent e);
        private ProjectFileSnapshotDataTable projectFileSnapshot;
        public ProjectFileSnapshotDataTable ProjectFileSnapshot { get { return this.projectFileSnapshot; } }
        public delegate void ProjectFileSnapshotRowChangeEventHandler(object sender, ProjectFileSnapshotRowChangeEvent e);
        private ProjectInfoParameterDataTable projectInfoParameter;
        public ProjectInfoParameterDataTable ProjectInfoParameter { get { return this.projectInfoParameter; } }
        public delegate void ProjectInfoParameterRowChangeEventHandler(object sender, ProjectInfoParameterRowChangeEvent e);
        private ProjectParameterCategoryDataTable projectParameterCategory;
        public ProjectParameterCategoryDataTable ProjectParameterCategory { get { return this.projectParameterCategory; } }
        public delegate void ProjectParameterCategoryRowChangeEventHandler(object sender, ProjectParameterCategoryRowChangeEvent e);
        private ProjectParameterDefinitionDataTable projectParameterDefinition;
        public ProjectParameterDefinitionDataTable ProjectParameterDefinition { get { return this.projectParameterDefinition; } }
        public delegate void ProjectParameterDefinitionRowChangeEventHandler(object sender, ProjectParameterDefinitionRowChangeEvent e);
        private ProjectUnusedItemDataTable projectUnusedItem;
        public ProjectUnusedItemDataTable ProjectUnusedItem { get { return this.projectUnusedItem; } }
        public delegate void ProjectUnusedItemRowChangeEventHandler(object sender, ProjectUnusedItemRowChangeEvent e);
        private ScheduleDataTable schedule;
        public ScheduleDataTable Schedule { get { return this.schedule; } }
        public delegate void ScheduleRowChangeEventHandler(object sender, ScheduleRowChangeEvent e);
        private ScheduleFieldDataTable scheduleField;
        public ScheduleFieldDataTable ScheduleField { get { return this.scheduleField; } }
        public delegate void ScheduleFieldRowChangeEventHandler(object sender, ScheduleFieldRowChangeEvent e);
        private WarningDataTable warning;
        public WarningDataTable Warning { get { return this.warning; } }
        public delegate void WarningRowChangeEventHandler(object sender, WarningRowChangeEvent e);
        private WorksetDataTable workset;
        public WorksetDataTable Workset { get { return this.workset; } }
        public delegate void WorksetRowChangeEventHandler(object sender, WorksetRowChangeEvent e);
        private ElementTypeConstructionLayerDataTable elementTypeConstructionLayer;
        public ElementTypeConstructionLayerDataTable ElementTypeConstructionLayer { get { return this.elementTypeConstructionLayer; } }
        public delegate void ElementTypeConstructionLayerRowChangeEventHandler(object sender, ElementTypeConstructionLayerRowChangeEvent e);
        private ElementInstanceDimensionSegmentDataTable elementInstanceDimensionSegment;
        public ElementInstanceDimensionSegmentDataTable ElementInstanceDimensionSegment { get { return this.elementInstanceDimensionSegment; } }
        public delegate void ElementInstanceDimensionSegmentRowChangeEventHandler(object sender, ElementInstanceDimensionSegmentRowChangeEvent e);
        private DataRelation ParentChildRelation01;
        private DataRelation ParentChildRelation02;
        private DataRelation ParentChildRelation03;
        private DataRelation ParentChildRelation04;
        private DataRelation ParentChildRelation05;
        private DataRelation ParentChildRelation06;
        private DataRelation ParentChildRelation07;
        private DataRelation ParentChildRelation08;
        private DataRelation ParentChildRelation09;
        private DataRelation ParentChildRelation10;
        private DataRelation ParentChildRelation11;
        private DataRelation ParentChildRelation12;
        private DataRelation ParentChildRelation13;
        private DataRelation ParentChildRelation14;
        private DataRelation ParentChildRelation15;
        private DataRelation ParentChildRelation16;
        private DataRelation ParentChildRelation17;
        private DataRelation ParentChildRelation18;
        private DataRelation ParentChildRelation19;
        private DataRelation ParentChildRelation20;
        private DataRelation ParentChildRelation21;
        private DataRelation ParentChildRelation22;
        private DataRelation ParentChildRelation23;
        private DataRelation ParentChildRelation24;
        private DataRelation ParentChildRelation25;
        private DataRelation ParentChildRelation26;
        private DataRelation ParentChildRelation27;
        private DataRelation ParentChildRelation28;
        private DataRelation ParentChildRelation29;
        private DataRelation ParentChildRelation30;
        private DataRelation ParentChildRelation31;
        private DataRelation ParentChildRelation32;
        public DashboardReportingDS() {
            this.BeginInit();
            this.InitializeDataSet();
            this.EndInit();
        }
        // Value of a typed column; DBNull raises StrongTypingException as the generated rows do.
        internal static T ColumnValue<T>(DataRow row, DataColumn column) {
            try { return ((T)(row[column])); }
            catch (global::System.InvalidCastException e) { throw new StrongTypingException(row.Table.TableName + "." + column.ColumnName + " is DBNull.", e); }
        }
        public override DataSet Clone() {
            DashboardReportingDS cln = ((DashboardReportingDS)(base.Clone()));
            cln.InitVars(true);
            return cln;
        }
        public partial class ProjectDataTable : global::System.Data.TypedTableBase<ProjectRow> {
            private DataColumn iDColumn;
            public event ProjectRowChangeEventHandler ProjectRowChanging;
            public ProjectDataTable() {
                this.TableName = global::StringResources.StringLookup.GetString(280);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            public DataColumn IDColumn { get { return this.iDColumn; } }
            public DataColumn IdColumn { get { return this.idColumn; } }
            public DataColumn OfficeColumn { get { return this.officeColumn; } }
            public DataColumn ProjectNumberColumn { get { return this.projectNumberColumn; } }
            public DataColumn ProjectNameColumn { get { return this.projectNameColumn; } }
            public DataColumn BuildingNameColumn { get { return this.buildingNameColumn; } }
            public DataColumn ClientNameColumn { get { return this.clientNameColumn; } }
            public DataColumn StreetAddressColumn { get { return this.streetAddressColumn; } }
            public DataColumn StreetAddress2Column { get { return this.streetAddress2Column; } }
            public DataColumn StreetAddress3Column { get { return this.streetAddress3Column; } }
            public DataColumn ProjectStatusColumn { get { return this.projectStatusColumn; } }
            public DataColumn ProjectIssueDateColumn { get { return this.projectIssueDateColumn; } }
            public DataColumn AuthorColumn { get { return this.authorColumn; } }
            public DataColumn CityColumn { get { return this.cityColumn; } }
            public DataColumn StateOrProvinceColumn { get { return this.stateOrProvinceColumn; } }
            public DataColumn PostalCodeColumn { get { return this.postalCodeColumn; } }
            public DataColumn CountryNameColumn { get { return this.countryNameColumn; } }
            public DataColumn OrgNameColumn { get { return this.orgNameColumn; } }
            public DataColumn OrgDescriptionColumn { get { return this.orgDescriptionColumn; } }
            public DataColumn ProjectImageColumn { get { return this.projectImageColumn; } }
            public DataColumn AddedDateColumn { get { return this.addedDateColumn; } }
            public DataColumn UpdatedDateColumn { get { return this.updatedDateColumn; } }
            public DataColumn CompanyIDColumn { get { return this.companyIDColumn; } }
            public DataColumn AddedByUserIDColumn { get { return this.addedByUserIDColumn; } }
            public DataColumn UpdatedByUserIDColumn { get { return this.updatedByUserIDColumn; } }
            public DataColumn StatusColumn { get { return this.statusColumn; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectRow this[int index] { get { return ((ProjectRow)(this.Rows[index])); } }
            private void InitClass() {
                this.iDColumn = new DataColumn("ID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.iDColumn);
                this.idColumn = new DataColumn("Id", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.idColumn);
                this.officeColumn = new DataColumn("Office", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.officeColumn);
                this.projectNumberColumn = new DataColumn("ProjectNumber", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.projectNumberColumn);
                this.projectNameColumn = new DataColumn("ProjectName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.projectNameColumn);
                this.buildingNameColumn = new DataColumn("BuildingName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.buildingNameColumn);
                this.clientNameColumn = new DataColumn("ClientName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.clientNameColumn);
                this.streetAddressColumn = new DataColumn("StreetAddress", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.streetAddressColumn);
                this.streetAddress2Column = new DataColumn("StreetAddress2", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.streetAddress2Column);
                this.streetAddress3Column = new DataColumn("StreetAddress3", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.streetAddress3Column);
                this.projectStatusColumn = new DataColumn("ProjectStatus", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.projectStatusColumn);
                this.projectIssueDateColumn = new DataColumn("ProjectIssueDate", typeof(global::System.DateTime), null, MappingType.Element);
                this.Columns.Add(this.projectIssueDateColumn);
                this.authorColumn = new DataColumn("Author", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.authorColumn);
                this.cityColumn = new DataColumn("City", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.cityColumn);
                this.stateOrProvinceColumn = new DataColumn("StateOrProvince", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.stateOrProvinceColumn);
                this.postalCodeColumn = new DataColumn("PostalCode", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.postalCodeColumn);
                this.countryNameColumn = new DataColumn("CountryName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.countryNameColumn);
                this.orgNameColumn = new DataColumn("OrgName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.orgNameColumn);
                this.orgDescriptionColumn = new DataColumn("OrgDescription", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.orgDescriptionColumn);
                this.projectImageColumn = new DataColumn("ProjectImage", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.projectImageColumn);
                this.addedDateColumn = new DataColumn("AddedDate", typeof(global::System.DateTime), null, MappingType.Element);
                this.Columns.Add(this.addedDateColumn);
                this.updatedDateColumn = new DataColumn("UpdatedDate", typeof(global::System.DateTime), null, MappingType.Element);
                this.Columns.Add(this.updatedDateColumn);
                this.companyIDColumn = new DataColumn("CompanyID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.companyIDColumn);
                this.addedByUserIDColumn = new DataColumn("AddedByUserID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.addedByUserIDColumn);
                this.updatedByUserIDColumn = new DataColumn("UpdatedByUserID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.updatedByUserIDColumn);
                this.statusColumn = new DataColumn("Status", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.statusColumn);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.iDColumn }, true));
            }
            public ProjectRow NewProjectRow() { return ((ProjectRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectRow); }
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.projectRowChanged != null)) { this.projectRowChanged(this, new ProjectRowChangeEvent(((ProjectRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ProjectRowChanging != null)) { this.ProjectRowChanging(this, new ProjectRowChangeEvent(((ProjectRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.projectRowDeleted != null)) { this.projectRowDeleted(this, new ProjectRowChangeEvent(((ProjectRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.projectRowDeleting != null)) { this.projectRowDeleting(this, new ProjectRowChangeEvent(((ProjectRow)(e.Row)), e.Action)); }
            }
            public void RemoveProjectRow(ProjectRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectRow : DataRow {
            private ProjectDataTable projectTable;
            internal ProjectRow(DataRowBuilder rb) : base(rb) { this.projectTable = ((ProjectDataTable)(this.Table)); }
            public global::System.Guid ID { get { return ColumnValue<global::System.Guid>(this, this.projectTable.IDColumn); } set { this[this.projectTable.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.projectTable.IDColumn); }
            public void SetIDNull() { this[this.projectTable.IDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid Id { get { return ColumnValue<global::System.Guid>(this, this.projectTable.IdColumn); } set { this[this.projectTable.IdColumn] = value; } }
            public bool IsIdNull() { return this.IsNull(this.projectTable.IdColumn); }
            public void SetIdNull() { this[this.projectTable.IdColumn] = global::System.Convert.DBNull; }
            public string Office { get { return ColumnValue<string>(this, this.projectTable.OfficeColumn); } set { this[this.projectTable.OfficeColumn] = value; } }
            public bool IsOfficeNull() { return this.IsNull(this.projectTable.OfficeColumn); }
            public void SetOfficeNull() { this[this.projectTable.OfficeColumn] = global::System.Convert.DBNull; }
            public string ProjectNumber { get { return ColumnValue<string>(this, this.projectTable.ProjectNumberColumn); } set { this[this.projectTable.ProjectNumberColumn] = value; } }
            public bool IsProjectNumberNull() { return this.IsNull(this.projectTable.ProjectNumberColumn); }
            public void SetProjectNumberNull() { this[this.projectTable.ProjectNumberColumn] = global::System.Convert.DBNull; }
            public string ProjectName { get { return ColumnValue<string>(this, this.projectTable.ProjectNameColumn); } set { this[this.projectTable.ProjectNameColumn] = value; } }
            public bool IsProjectNameNull() { return this.IsNull(this.projectTable.ProjectNameColumn); }
            public void SetProjectNameNull() { this[this.projectTable.ProjectNameColumn] = global::System.Convert.DBNull; }
            public string BuildingName { get { return ColumnValue<string>(this, this.projectTable.BuildingNameColumn); } set { this[this.projectTable.BuildingNameColumn] = value; } }
            public bool IsBuildingNameNull() { return this.IsNull(this.projectTable.BuildingNameColumn); }
            public void SetBuildingNameNull() { this[this.projectTable.BuildingNameColumn] = global::System.Convert.DBNull; }
            public string ClientName { get { return ColumnValue<string>(this, this.projectTable.ClientNameColumn); } set { this[this.projectTable.ClientNameColumn] = value; } }
            public bool IsClientNameNull() { return this.IsNull(this.projectTable.ClientNameColumn); }
            public void SetClientNameNull() { this[this.projectTable.ClientNameColumn] = global::System.Convert.DBNull; }
            public string StreetAddress { get { return ColumnValue<string>(this, this.projectTable.StreetAddressColumn); } set { this[this.projectTable.StreetAddressColumn] = value; } }
            public bool IsStreetAddressNull() { return this.IsNull(this.projectTable.StreetAddressColumn); }
            public void SetStreetAddressNull() { this[this.projectTable.StreetAddressColumn] = global::System.Convert.DBNull; }
            public string StreetAddress2 { get { return ColumnValue<string>(this, this.projectTable.StreetAddress2Column); } set { this[this.projectTable.StreetAddress2Column] = value; } }
            public bool IsStreetAddress2Null() { return this.IsNull(this.projectTable.StreetAddress2Column); }
            public void SetStreetAddress2Null() { this[this.projectTable.StreetAddress2Column] = global::System.Convert.DBNull; }
            public string StreetAddress3 { get { return ColumnValue<string>(this, this.projectTable.StreetAddress3Column); } set { this[this.projectTable.StreetAddress3Column] = value; } }
            public bool IsStreetAddress3Null() { return this.IsNull(this.projectTable.StreetAddress3Column); }
            public void SetStreetAddress3Null() { this[this.projectTable.StreetAddress3Column] = global::System.Convert.DBNull; }
            public string ProjectStatus { get { return ColumnValue<string>(this, this.projectTable.ProjectStatusColumn); } set { this[this.projectTable.ProjectStatusColumn] = value; } }
            public bool IsProjectStatusNull() { return this.IsNull(this.projectTable.ProjectStatusColumn); }
            public void SetProjectStatusNull() { this[this.projectTable.ProjectStatusColumn] = global::System.Convert.DBNull; }
            public global::System.DateTime ProjectIssueDate { get { return ColumnValue<global::System.DateTime>(this, this.projectTable.ProjectIssueDateColumn); } set { this[this.projectTable.ProjectIssueDateColumn] = value; } }
            public bool IsProjectIssueDateNull() { return this.IsNull(this.projectTable.ProjectIssueDateColumn); }
            public void SetProjectIssueDateNull() { this[this.projectTable.ProjectIssueDateColumn] = global::System.Convert.DBNull; }
            public string Author { get { return ColumnValue<string>(this, this.projectTable.AuthorColumn); } set { this[this.projectTable.AuthorColumn] = value; } }
            public bool IsAuthorNull() { return this.IsNull(this.projectTable.AuthorColumn); }
            public void SetAuthorNull() { this[this.projectTable.AuthorColumn] = global::System.Convert.DBNull; }
            public string City { get { return ColumnValue<string>(this, this.projectTable.CityColumn); } set { this[this.projectTable.CityColumn] = value; } }
            public bool IsCityNull() { return this.IsNull(this.projectTable.CityColumn); }
            public void SetCityNull() { this[this.projectTable.CityColumn] = global::System.Convert.DBNull; }
            public string StateOrProvince { get { return ColumnValue<string>(this, this.projectTable.StateOrProvinceColumn); } set { this[this.projectTable.StateOrProvinceColumn] = value; } }
            public bool IsStateOrProvinceNull() { return this.IsNull(this.projectTable.StateOrProvinceColumn); }
            public void SetStateOrProvinceNull() { this[this.projectTable.StateOrProvinceColumn] = global::System.Convert.DBNull; }
            public string PostalCode { get { return ColumnValue<string>(this, this.projectTable.PostalCodeColumn); } set { this[this.projectTable.PostalCodeColumn] = value; } }
            public bool IsPostalCodeNull() { return this.IsNull(this.projectTable.PostalCodeColumn); }
            public void SetPostalCodeNull() { this[this.projectTable.PostalCodeColumn] = global::System.Convert.DBNull; }
            public string CountryName { get { return ColumnValue<string>(this, this.projectTable.CountryNameColumn); } set { this[this.projectTable.CountryNameColumn] = value; } }
            public bool IsCountryNameNull() { return this.IsNull(this.projectTable.CountryNameColumn); }
            public void SetCountryNameNull() { this[this.projectTable.CountryNameColumn] = global::System.Convert.DBNull; }
            public string OrgName { get { return ColumnValue<string>(this, this.projectTable.OrgNameColumn); } set { this[this.projectTable.OrgNameColumn] = value; } }
            public bool IsOrgNameNull() { return this.IsNull(this.projectTable.OrgNameColumn); }
            public void SetOrgNameNull() { this[this.projectTable.OrgNameColumn] = global::System.Convert.DBNull; }
            public string OrgDescription { get { return ColumnValue<string>(this, this.projectTable.OrgDescriptionColumn); } set { this[this.projectTable.OrgDescriptionColumn] = value; } }
            public bool IsOrgDescriptionNull() { return this.IsNull(this.projectTable.OrgDescriptionColumn); }
            public void SetOrgDescriptionNull() { this[this.projectTable.OrgDescriptionColumn] = global::System.Convert.DBNull; }
            public string ProjectImage { get { return ColumnValue<string>(this, this.projectTable.ProjectImageColumn); } set { this[this.projectTable.ProjectImageColumn] = value; } }
            public bool IsProjectImageNull() { return this.IsNull(this.projectTable.ProjectImageColumn); }
            public void SetProjectImageNull() { this[this.projectTable.ProjectImageColumn] = global::System.Convert.DBNull; }
            public global::System.DateTime AddedDate { get { return ColumnValue<global::System.DateTime>(this, this.projectTable.AddedDateColumn); } set { this[this.projectTable.AddedDateColumn] = value; } }
            public bool IsAddedDateNull() { return this.IsNull(this.projectTable.AddedDateColumn); }
            public void SetAddedDateNull() { this[this.projectTable.AddedDateColumn] = global::System.Convert.DBNull; }
            public global::System.DateTime UpdatedDate { get { return ColumnValue<global::System.DateTime>(this, this.projectTable.UpdatedDateColumn); } set { this[this.projectTable.UpdatedDateColumn] = value; } }
            public bool IsUpdatedDateNull() { return this.IsNull(this.projectTable.UpdatedDateColumn); }
            public void SetUpdatedDateNull() { this[this.projectTable.UpdatedDateColumn] = global::System.Convert.DBNull; }
            public int CompanyID { get { return ColumnValue<int>(this, this.projectTable.CompanyIDColumn); } set { this[this.projectTable.CompanyIDColumn] = value; } }
            public bool IsCompanyIDNull() { return this.IsNull(this.projectTable.CompanyIDColumn); }
            public void SetCompanyIDNull() { this[this.projectTable.CompanyIDColumn] = global::System.Convert.DBNull; }
            public int AddedByUserID { get { return ColumnValue<int>(this, this.projectTable.AddedByUserIDColumn); } set { this[this.projectTable.AddedByUserIDColumn] = value; } }
            public bool IsAddedByUserIDNull() { return this.IsNull(this.projectTable.AddedByUserIDColumn); }
            public void SetAddedByUserIDNull() { this[this.projectTable.AddedByUserIDColumn] = global::System.Convert.DBNull; }
            public int UpdatedByUserID { get { return ColumnValue<int>(this, this.projectTable.UpdatedByUserIDColumn); } set { this[this.projectTable.UpdatedByUserIDColumn] = value; } }
            public bool IsUpdatedByUserIDNull() { return this.IsNull(this.projectTable.UpdatedByUserIDColumn); }
            public void SetUpdatedByUserIDNull() { this[this.projectTable.UpdatedByUserIDColumn] = global::System.Convert.DBNull; }
            public string Status { get { return ColumnValue<string>(this, this.projectTable.StatusColumn); } set { this[this.projectTable.StatusColumn] = value; } }
            public bool IsStatusNull() { return this.IsNull(this.projectTable.StatusColumn); }
            public void SetStatusNull() { this[this.projectTable.StatusColumn] = global::System.Convert.DBNull; }
            public ProjectPathRow[] GetProjectPathRows() {
                if ((this.Table.ChildRelations[global::StringResources.StringLookup.GetString(1172)] == null)) { return new ProjectPathRow[0]; }
                return ((ProjectPathRow[])(this.GetChildRows(this.Table.ChildRelations[global::StringResources.StringLookup.GetString(1172)])));
            }
            public ProjectFileRow[] GetProjectFileRows() {
                if ((this.Table.ChildRelations[global::StringResources.StringLookup.GetString(2512)] == null)) { return new ProjectFileRow[0]; }
                return ((ProjectFileRow[])(this.GetChildRows(this.Table.ChildRelations[global::StringResources.StringLookup.GetString(2512)])));
            }
        }
        public class ProjectRowChangeEvent : global::System.EventArgs {
            private ProjectRow eventRow;
            private DataRowAction eventAction;
            public ProjectRowChangeEvent(ProjectRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectPathDataTable : global::System.Data.TypedTableBase<ProjectPathRow> {
            private DataColumn columnProjectID;
            public event ProjectPathRowChangeEventHandler ProjectPathRowChanging;
            public event ProjectPathRowChangeEventHandler ProjectPathRowChanged;
            public event ProjectPathRowChangeEventHandler ProjectPathRowDeleting;
            public event ProjectPathRowChangeEventHandler ProjectPathRowDeleted;
            public ProjectPathDataTable() {
                this.TableName = global::StringResources.StringLookup.GetString(298);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectPathDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            public DataColumn ProjectIDColumn { get { return this.columnProjectID; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectPathRow this[int index] { get { return ((ProjectPathRow)(this.Rows[index])); } }
            public void AddProjectPathRow(ProjectPathRow row) { this.Rows.Add(row); }
            public override DataTable Clone() {
                ProjectPathDataTable cln = ((ProjectPathDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectPathDataTable(); }
            internal void InitVars() {
                this.columnProjectID = this.Columns["ProjectID"];
            }
            private void InitClass() {
                this.columnProjectID = new DataColumn("ProjectID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectID);
            }
            public ProjectPathRow NewProjectPathRow() { return ((ProjectPathRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectPathRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectPathRow); }
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ProjectPathRowChanged != null)) { this.ProjectPathRowChanged(this, new ProjectPathRowChangeEvent(((ProjectPathRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ProjectPathRowChanging != null)) { this.ProjectPathRowChanging(this, new ProjectPathRowChangeEvent(((ProjectPathRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ProjectPathRowDeleted != null)) { this.ProjectPathRowDeleted(this, new ProjectPathRowChangeEvent(((ProjectPathRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ProjectPathRowDeleting != null)) { this.ProjectPathRowDeleting(this, new ProjectPathRowChangeEvent(((ProjectPathRow)(e.Row)), e.Action)); }
            }
            public void RemoveProjectPathRow(ProjectPathRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectPathRow : DataRow {
            private ProjectPathDataTable projectPathTable;
            internal ProjectPathRow(DataRowBuilder rb) : base(rb) { this.projectPathTable = ((ProjectPathDataTable)(this.Table)); }
            public global::System.Guid ProjectID { get { return ColumnValue<global::System.Guid>(this, this.projectPathTable.ProjectIDColumn); } set { this[this.projectPathTable.ProjectIDColumn] = value; } }
            public bool IsProjectIDNull() { return this.IsNull(this.projectPathTable.ProjectIDColumn); }
            public void SetProjectIDNull() { this[this.projectPathTable.ProjectIDColumn] = global::System.Convert.DBNull; }
            public ProjectRow ProjectRow {
                get { return ((ProjectRow)(this.GetParentRow(this.Table.ParentRelations[global::StringResources.StringLookup.GetString(1172)]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations[global::StringResources.StringLookup.GetString(1172)]); }
            }
        }
        public class ProjectPathRowChangeEvent : global::System.EventArgs {
            private ProjectPathRow eventRow;
            private DataRowAction eventAction;
            public ProjectPathRowChangeEvent(ProjectPathRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectPathRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class SchemaDataDataTable : global::System.Data.TypedTableBase<SchemaDataRow> {
            public event SchemaDataRowChangeEventHandler SchemaDataRowChanging;
            public event SchemaDataRowChangeEventHandler SchemaDataRowChanged;
            public event SchemaDataRowChangeEventHandler SchemaDataRowDeleting;
            public event SchemaDataRowChangeEventHandler SchemaDataRowDeleted;
            public SchemaDataDataTable() {
                this.TableName = global::StringResources.StringLookup.GetString(324);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal SchemaDataDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            public int Count { get { return this.Rows.Count; } }
            public SchemaDataRow this[int index] { get { return ((SchemaDataRow)(this.Rows[index])); } }
            public void AddSchemaDataRow(SchemaDataRow row) { this.Rows.Add(row); }
            public override DataTable Clone() {
                SchemaDataDataTable cln = ((SchemaDataDataTable)(base.Clone()));
                cln.BindColumns();
                return cln;
            }
            protected override DataTable CreateInstance() { return new SchemaDataDataTable(); }
            internal void BindColumns() {
            }
            private void InitClass() {
            }
            public SchemaDataRow NewSchemaDataRow() { return ((SchemaDataRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SchemaDataRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(SchemaDataRow); }
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.SchemaDataRowChanged != null)) { this.SchemaDataRowChanged(this, new SchemaDataRowChangeEvent(((SchemaDataRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.SchemaDataRowChanging != null)) { this.SchemaDataRowChanging(this, new SchemaDataRowChangeEvent(((SchemaDataRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.SchemaDataRowDeleted != null)) { this.SchemaDataRowDeleted(this, new SchemaDataRowChangeEvent(((SchemaDataRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.SchemaDataRowDeleting != null)) { this.SchemaDataRowDeleting(this, new SchemaDataRowChangeEvent(((SchemaDataRow)(e.Row)), e.Action)); }
            }
            public void RemoveSchemaDataRow(SchemaDataRow row) { this.Rows.Remove(row); }
        }
        public partial class SchemaDataRow : DataRow {
            private SchemaDataDataTable schemaDataTable;
            internal SchemaDataRow(DataRowBuilder rb) : base(rb) { this.schemaDataTable = ((SchemaDataDataTable)(this.Table)); }
        }
        public class SchemaDataRowChangeEvent : global::System.EventArgs {
            private SchemaDataRow eventRow;
            private DataRowAction eventAction;
            public SchemaDataRowChangeEvent(SchemaDataRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public SchemaDataRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class DisciplineDataTable : global::System.Data.TypedTableBase<DisciplineRow> {
            private DataColumn columnElementDefinitionID;
            public event DisciplineRowChangeEventHandler DisciplineRowChanging;
            public event DisciplineRowChangeEventHandler DisciplineRowChanged;
            public event DisciplineRowChangeEventHandler DisciplineRowDeleting;
            public event DisciplineRowChangeEventHandler DisciplineRowDeleted;
            public DisciplineDataTable() {
                this.TableName = global::StringResources.StringLookup.GetString(348);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal DisciplineDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            public DataColumn ElementDefinitionIDColumn { get { return this.columnElementDefinitionID; } }
            public int Count { get { return this.Rows.Count; } }
            public DisciplineRow this[int index] { get { return ((DisciplineRow)(this.Rows[index])); } }
            public void AddDisciplineRow(DisciplineRow row) { this.Rows.Add(row); }
            public override DataTable Clone() {
                DisciplineDataTable cln = ((DisciplineDataTable)(base.Clone()));
                cln.InitDisciplineColumns();
                return cln;
            }
            protected override DataTable CreateInstance() { return new DisciplineDataTable(); }
            internal void InitDisciplineColumns() {
                this.columnElementDefinitionID = this.Columns["ElementDefinitionID"];
            }
            private void InitClass() {
                this.columnElementDefinitionID = new DataColumn("ElementDefinitionID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnElementDefinitionID);
            }
            public DisciplineRow NewDisciplineRow() { return ((DisciplineRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DisciplineRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(DisciplineRow); }
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.DisciplineRowChanged != null)) { this.DisciplineRowChanged(this, new DisciplineRowChangeEvent(((DisciplineRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.DisciplineRowChanging != null)) { this.DisciplineRowChanging(this, new DisciplineRowChangeEvent(((DisciplineRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.DisciplineRowDeleted != null)) { this.DisciplineRowDeleted(this, new DisciplineRowChangeEvent(((DisciplineRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.DisciplineRowDeleting != null)) { this.DisciplineRowDeleting(this, new DisciplineRowChangeEvent(((DisciplineRow)(e.Row)), e.Action)); }
            }
            public void RemoveDisciplineRow(DisciplineRow row) { this.Rows.Remove(row); }
        }
        public partial class DisciplineRow : DataRow {
            private DisciplineDataTable disciplineTable;
            internal DisciplineRow(DataRowBuilder rb) : base(rb) { this.disciplineTable = ((DisciplineDataTable)(this.Table)); }
            public global::System.Guid ElementDefinitionID { get { return ColumnValue<global::System.Guid>(this, this.disciplineTable.ElementDefinitionIDColumn); } set { this[this.disciplineTable.ElementDefinitionIDColumn] = value; } }
            public bool IsElementDefinitionIDNull() { return this.IsNull(this.disciplineTable.ElementDefinitionIDColumn); }
            public void SetElementDefinitionIDNull() { this[this.disciplineTable.ElementDefinitionIDColumn] = global::System.Convert.DBNull; }
            public ElementDefinitionRow ElementDefinitionRow {
                get { return ((ElementDefinitionRow)(this.GetParentRow(this.Table.ParentRelations[global::StringResources.StringLookup.GetString(1220)]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations[global::StringResources.StringLookup.GetString(1220)]); }
            }
        }
        public class DisciplineRowChangeEvent : global::System.EventArgs {
            private DisciplineRow eventRow;
            private DataRowAction eventAction;
            public DisciplineRowChangeEvent(DisciplineRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public DisciplineRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ElementDefinitionDataTable : global::System.Data.TypedTableBase<ElementDefinitionRow> {
            private DataColumn columnID;
            private DataColumn columnProjectFileSnapshotID;
            public event ElementDefinitionRowChangeEventHandler ElementDefinitionRowChanging;
            public event ElementDefinitionRowChangeEventHandler ElementDefinitionRowChanged;
            public event ElementDefinitionRowChangeEventHandler ElementDefinitionRowDeleting;
            public event ElementDefinitionRowChangeEventHandler ElementDefinitionRowDeleted;
            public ElementDefinitionDataTable() {
                this.TableName = global::StringResources.StringLookup.GetString(372);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ElementDefinitionDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public int Count { get { return this.Rows.Count; } }
            public ElementDefinitionRow this[int index] { get { return ((ElementDefinitionRow)(this.Rows[index])); } }
            public void AddElementDefinitionRow(ElementDefinitionRow row) { this.Rows.Add(row); }
            public ElementDefinitionRow FindByID(global::System.Guid ID) { return ((ElementDefinitionRow)(this.Rows.Find(new object[] { ID }))); }
            public override DataTable Clone() {
                ElementDefinitionDataTable cln = ((ElementDefinitionDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ElementDefinitionDataTable(); }
            internal void InitVars() {
                this.columnID = this.Columns["ID"];
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
            }
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
            }
            public ElementDefinitionRow NewElementDefinitionRow() { return ((ElementDefinitionRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ElementDefinitionRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ElementDefinitionRow); }
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ElementDefinitionRowChanged != null)) { this.ElementDefinitionRowChanged(this, new ElementDefinitionRowChangeEvent(((ElementDefinitionRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ElementDefinitionRowChanging != null)) { this.ElementDefinitionRowChanging(this, new ElementDefinitionRowChangeEvent(((ElementDefinitionRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ElementDefinitionRowDeleted != null)) { this.ElementDefinitionRowDeleted(this, new ElementDefinitionRowChangeEvent(((ElementDefinitionRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ElementDefinitionRowDeleting != null)) { this.ElementDefinitionRowDeleting(this, new ElementDefinitionRowChangeEvent(((ElementDefinitionRow)(e.Row)), e.Action)); }
            }
            public void RemoveElementDefinitionRow(ElementDefinitionRow row) { this.Rows.Remove(row); }
        }
        public partial class ElementDefinitionRow : DataRow {
            private ElementDefinitionDataTable elementDefinitionTable;
            internal ElementDefinitionRow(DataRowBuilder rb) : base(rb) { this.elementDefinitionTable = ((ElementDefinitionDataTable)(this.Table)); }
            public global::System.Guid ID { get { return ColumnValue<global::System.Guid>(this, this.elementDefinitionTable.IDColumn); } set { this[this.elementDefinitionTable.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.elementDefinitionTable.IDColumn); }
            public void SetIDNull() { this[this.elementDefinitionTable.IDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.elementDefinitionTable.ProjectFileSnapshotIDColumn); } set { this[this.elementDefinitionTable.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.elementDefinitionTable.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.elementDefinitionTable.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public DisciplineRow[] GetDisciplineRows() {
                if ((this.Table.ChildRelations[global::StringResources.StringLookup.GetString(1220)] == null)) { return new DisciplineRow[0]; }
                return ((DisciplineRow[])(this.GetChildRows(this.Table.ChildRelations[global::StringResources.StringLookup.GetString(1220)])));
            }
            public ProjectFileSnapshotRow ProjectFileSnapshotRow {
                get { return ((ProjectFileSnapshotRow)(this.GetParentRow(this.Table.ParentRelations[global::StringResources.StringLookup.GetString(1288)]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations[global::StringResources.StringLookup.GetString(1288)]); }
            }
            public ElementParameterValueRow[] GetElementParameterValueRows() {
                if ((this.Table.ChildRelations[global::StringResources.StringLookup.GetString(1372)] == null)) { return new ElementParameterValueRow[0]; }
                return ((ElementParameterValueRow[])(this.GetChildRows(this.Table.ChildRelations[global::StringResources.StringLookup.GetString(1372)])));
            }
            public ElementInstanceRow[] GetElementInstanceRows() {
                if ((this.Table.ChildRelations[global::StringResources.StringLookup.GetString(1620)] == null)) { return new ElementInstanceRow[0]; }
                return ((ElementInstanceRow[])(this.GetChildRows(this.Table.ChildRelations[global::StringResources.StringLookup.GetString(1620)])));
            }
            public ElementTypeRow[] GetElementTypeRows() {
                if ((this.Table.ChildRelations[global::StringResources.StringLookup.GetString(1816)] == null)) { return new ElementTypeRow[0]; }
                return ((ElementTypeRow[])(this.GetChildRows(this.Table.ChildRelations[global::StringResources.StringLookup.GetString(1816)])));
            }
        }
        public class ElementDefinitionRowChangeEvent : global::System.EventArgs {
            private ElementDefinitionRow eventRow;
            private DataRowAction eventAction;
            public ElementDefinitionRowChangeEvent(ElementDefinitionRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ElementDefinitionRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ElementParameterValueDataTable : global::System.Data.TypedTableBase<ElementParameterValueRow> {
            internal DataColumn columnParameterValue06;
            internal DataColumn columnParameterValue07;
            internal DataColumn columnParameterValue08;
            internal DataColumn columnParameterValue09;
            internal DataColumn columnParameterValue10;
            internal DataColumn columnParameterValue11;
            internal DataColumn columnParameterValue12;
            internal DataColumn columnParameterValue13;
            internal DataColumn columnParameterValue14;
            internal DataColumn columnParameterValue15;
            internal DataColumn columnParameterValue16;
            internal DataColumn columnParameterValue17;
            internal DataColumn columnParameterValue18;
            internal DataColumn columnParameterValue19;
            internal DataColumn columnParameterValue20;
            internal DataColumn columnParameterValue21;
            internal DataColumn columnParameterValue22;
            internal DataColumn columnParameterValue23;
            internal DataColumn columnParameterValue24;
            internal DataColumn columnParameterValue25;
            internal DataColumn columnParameterValue26;
            internal DataColumn columnParameterValue27;
            internal DataColumn columnParameterValue28;
            internal DataColumn columnParameterValue29;
            internal DataColumn columnParameterValue30;
            internal DataColumn columnParameterValue31;
            internal DataColumn columnParameterValue32;
            internal DataColumn columnParameterValue01;
            internal DataColumn columnParameterValue02;
            internal DataColumn columnParameterValue03;
            internal DataColumn columnParameterValue04;
            internal DataColumn columnParameterValue05;
            public event ElementParameterValueRowChangeEventHandler ElementParameterValueRowChanging;
            public event ElementParameterValueRowChangeEventHandler ElementParameterValueRowChanged;
            public event ElementParameterValueRowChangeEventHandler ElementParameterValueRowDeleting;
            public event ElementParameterValueRowChangeEventHandler ElementParameterValueRowDeleted;
            public ElementParameterValueDataTable() {
                this.TableName = global::StringResources.StringLookup.GetString(410);
                this.BeginInit();
                this.BuildSchema(); this.AddWrittenColumns();
                this.EndInit();
            }
            internal ElementParameterValueDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            public DataColumn ElementDefinitionIDColumn { get { return this.Columns["ElementDefinitionID"]; } }
            public DataColumn ElementInstanceIDColumn { get { return this.Columns["ElementInstanceID"]; } }
            public DataColumn ElementTypeIDColumn { get { return this.Columns["ElementTypeID"]; } }
            public int Count { get { return this.Rows.Count; } }
            public ElementParameterValueRow this[int index] { get { return ((ElementParameterValueRow)(this.Rows[index])); } }
            public void AddElementParameterValueRow(ElementParameterValueRow row) { this.Rows.Add(row); }
            private void AddWrittenColumns() {
                if (!this.Columns.Contains("ElementDefinitionID")) { this.Columns.Add(new DataColumn("ElementDefinitionID", typeof(global::System.Guid), null, MappingType.Element)); }
                if (!this.Columns.Contains("ElementInstanceID")) { this.Columns.Add(new DataColumn("ElementInstanceID", typeof(global::System.Guid), null, MappingType.Element)); }
                if (!this.Columns.Contains("ElementTypeID")) { this.Columns.Add(new DataColumn("ElementTypeID", typeof(global::System.Guid), null, MappingType.Element)); }
            }
            protected override global::System.Type GetRowType() { return typeof(ElementParameterValueRow); }
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ElementParameterValueRowChanged != null)) { this.ElementParameterValueRowChanged(this, new ElementParameterValueRowChangeEvent(((ElementParameterValueRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ElementParameterValueRowChanging != null)) { this.ElementParameterValueRowChanging(this, new ElementParameterValueRowChangeEvent(((ElementParameterValueRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ElementParameterValueRowDeleted != null)) { this.ElementParameterValueRowDeleted(this, new ElementParameterValueRowChangeEvent(((ElementParameterValueRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ElementParameterValueRowDeleting != null)) { this.ElementParameterValueRowDeleting(this, new ElementParameterValueRowChangeEvent(((ElementParameterValueRow)(e.Row)), e.Action)); }
            }
            public void RemoveElementParameterValueRow(ElementParameterValueRow row) { this.Rows.Remove(row); }
        }
        public partial class ElementParameterValueRow : DataRow {
            private ElementParameterValueDataTable elementParameterValueTable;
            internal ElementParameterValueRow(DataRowBuilder rb) : base(rb) { this.elementParameterValueTable = ((ElementParameterValueDataTable)(this.Table)); }
            public global::System.Guid ElementDefinitionID { get { return ColumnValue<global::System.Guid>(this, this.elementParameterValueTable.ElementDefinitionIDColumn); } set { this[this.elementParameterValueTable.ElementDefinitionIDColumn] = value; } }
            public bool IsElementDefinitionIDNull() { return this.IsNull(this.elementParameterValueTable.ElementDefinitionIDColumn); }
            public void SetElementDefinitionIDNull() { this[this.elementParameterValueTable.ElementDefinitionIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ElementInstanceID { get { return ColumnValue<global::System.Guid>(this, this.elementParameterValueTable.ElementInstanceIDColumn); } set { this[this.elementParameterValueTable.ElementInstanceIDColumn] = value; } }
            public bool IsElementInstanceIDNull() { return this.IsNull(this.elementParameterValueTable.ElementInstanceIDColumn); }
            public void SetElementInstanceIDNull() { this[this.elementParameterValueTable.ElementInstanceIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ElementTypeID { get { return ColumnValue<global::System.Guid>(this, this.elementParameterValueTable.ElementTypeIDColumn); } set { this[this.elementParameterValueTable.ElementTypeIDColumn] = value; } }
            public bool IsElementTypeIDNull() { return this.IsNull(this.elementParameterValueTable.ElementTypeIDColumn); }
            public void SetElementTypeIDNull() { this[this.elementParameterValueTable.ElementTypeIDColumn] = global::System.Convert.DBNull; }
            public ElementDefinitionRow ElementDefinitionRow {
                get { return ((ElementDefinitionRow)(this.GetParentRow(this.Table.ParentRelations[global::StringResources.StringLookup.GetString(1372)]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations[global::StringResources.StringLookup.GetString(1372)]); }
            }
            public ElementInstanceRow ElementInstanceRow {
                get { return ((ElementInstanceRow)(this.GetParentRow(this.Table.ParentRelations[global::StringResources.StringLookup.GetString(1460)]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations[global::StringResources.StringLookup.GetString(1460)]); }
            }
            public ElementTypeRow ElementTypeRow {
                get { return ((ElementTypeRow)(this.GetParentRow(this.Table.ParentRelations[global::StringResources.StringLookup.GetString(1544)]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations[global::StringResources.StringLookup.GetString(1544)]); }
            }
        }
        public class ElementParameterValueRowChangeEvent : global::System.EventArgs {
            private ElementParameterValueRow eventRow;
            private DataRowAction eventAction;
            public ElementParameterValueRowChangeEvent(ElementParameterValueRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ElementParameterValueRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ElementInstanceDataTable : global::System.Data.TypedTableBase<ElementInstanceRow> {
            private DataColumn columnID;
            private DataColumn columnElementDefinitionID;
            private DataColumn columnElementTypeID;
            private DataColumn columnWorksetID;
            public event ElementInstanceRowChangeEventHandler ElementInstanceRowChanging;
            public event ElementInstanceRowChangeEventHandler ElementInstanceRowChanged;
            public event ElementInstanceRowChangeEventHandler ElementInstanceRowDeleting;
            public event ElementInstanceRowChangeEventHandler ElementInstanceRowDeleted;
            public ElementInstanceDataTable() {
                this.TableName = global::StringResources.StringLookup.GetString(456);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ElementInstanceDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ElementDefinitionIDColumn { get { return this.columnElementDefinitionID; } }
            public DataColumn ElementTypeIDColumn { get { return this.columnElementTypeID; } }
            public DataColumn WorksetIDColumn { get { return this.columnWorksetID; } }
            public int Count { get { return this.Rows.Count; } }
            public ElementInstanceRow this[int index] { get { return ((ElementInstanceRow)(this.Rows[index])); } }
            public void AddElementInstanceRow(ElementInstanceRow row) { this.Rows.Add(row); }
            public ElementInstanceRow FindByID(global::System.Guid ID) { return ((ElementInstanceRow)(this.Rows.Find(new object[] { ID }))); }
            public override DataTable Clone() {
                ElementInstanceDataTable cln = ((ElementInstanceDataTable)(base.Clone()));
                cln.InitializeColumns();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ElementInstanceDataTable(); }
            internal void InitializeColumns() {
                this.columnID = this.Columns["ID"];
                this.columnElementDefinitionID = this.Columns["ElementDefinitionID"];
                this.columnElementTypeID = this.Columns["ElementTypeID"];
                this.columnWorksetID = this.Columns["WorksetID"];
            }
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.columnElementDefinitionID = new DataColumn("ElementDefinitionID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnElementDefinitionID);
                this.columnElementTypeID = new DataColumn("ElementTypeID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnElementTypeID);
                this.columnWorksetID = new DataColumn("WorksetID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnWorksetID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
            }
            public ElementInstanceRow NewElementInstanceRow() { return ((ElementInstanceRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ElementInstanceRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ElementInstanceRow); }
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ElementInstanceRowChanged != null)) { this.ElementInstanceRowChanged(this, new ElementInstanceRowChangeEvent(((ElementInstanceRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ElementInstanceRowChanging != null)) { this.ElementInstanceRowChanging(this, new ElementInstanceRowChangeEvent(((ElementInstanceRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ElementInstanceRowDeleted != null)) { this.ElementInstanceRowDeleted(this, new ElementInstanceRowChangeEvent(((ElementInstanceRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ElementInstanceRowDeleting != null)) { this.ElementInstanceRowDeleting(this, new ElementInstanceRowChangeEvent(((ElementInstanceRow)(e.Row)), e.Action)); }
            }
            public void RemoveElementInstanceRow(ElementInstanceRow row) { this.Rows.Remove(row); }
        }
        public partial class ElementInstanceRow : DataRow {
            private ElementInstanceDataTable elementInstanceTable;
            internal ElementInstanceRow(DataRowBuilder rb) : base(rb) { this.elementInstanceTable = ((ElementInstanceDataTable)(this.Table)); }
            public global::System.Guid ID { get { return ColumnValue<global::System.Guid>(this, this.elementInstanceTable.IDColumn); } set { this[this.elementInstanceTable.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.elementInstanceTable.IDColumn); }
            public void SetIDNull() { this[this.elementInstanceTable.IDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ElementDefinitionID { get { return ColumnValue<global::System.Guid>(this, this.elementInstanceTable.ElementDefinitionIDColumn); } set { this[this.elementInstanceTable.ElementDefinitionIDColumn] = value; } }
            public bool IsElementDefinitionIDNull() { return this.IsNull(this.elementInstanceTable.ElementDefinitionIDColumn); }
            public void SetElementDefinitionIDNull() { this[this.elementInstanceTable.ElementDefinitionIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ElementTypeID { get { return ColumnValue<global::System.Guid>(this, this.elementInstanceTable.ElementTypeIDColumn); } set { this[this.elementInstanceTable.ElementTypeIDColumn] = value; } }
            public bool IsElementTypeIDNull() { return this.IsNull(this.elementInstanceTable.ElementTypeIDColumn); }
            public void SetElementTypeIDNull() { this[this.elementInstanceTable.ElementTypeIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid WorksetID { get { return ColumnValue<global::System.Guid>(this, this.elementInstanceTable.WorksetIDColumn); } set { this[this.elementInstanceTable.WorksetIDColumn] = value; } }
            public bool IsWorksetIDNull() { return this.IsNull(this.elementInstanceTable.WorksetIDColumn); }
            public void SetWorksetIDNull() { this[this.elementInstanceTable.WorksetIDColumn] = global::System.Convert.DBNull; }
            public ElementParameterValueRow[] GetElementParameterValueRows() {
                if ((this.Table.ChildRelations[global::StringResources.StringLookup.GetString(1460)] == null)) { return new ElementParameterValueRow[0]; }
                return ((ElementParameterValueRow[])(this.GetChildRows(this.Table.ChildRelations[global::StringResources.StringLookup.GetString(1460)])));
            }
            public ElementDefinitionRow ElementDefinitionRow {
                get { return ((ElementDefinitionRow)(this.GetParentRow(this.Table.ParentRelations[global::StringResources.StringLookup.GetString(1620)]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations[global::StringResources.StringLookup.GetString(1620)]); }
            }
            public ElementTypeRow ElementTypeRow {
                get { return ((ElementTypeRow)(this.GetParentRow(this.Table.ParentRelations[global::StringResources.StringLookup.GetString(1696)]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations[global::StringResources.StringLookup.GetString(1696)]); }
            }
            public WorksetRow WorksetRow {
                get { return ((WorksetRow)(this.GetParentRow(this.Table.ParentRelations[global::StringResources.StringLookup.GetString(1760)]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations[global::StringResources.StringLookup.GetString(1760)]); }
            }
            public GroupInstanceRow[] GetGroupInstanceRowsByLevelElementInstanceID() {
                if ((this.Table.ChildRelations[global::StringResources.StringLookup.GetString(1886)] == null)) { return new GroupInstanceRow[0]; }
                return ((GroupInstanceRow[])(this.GetChildRows(this.Table.ChildRelations[global::StringResources.StringLookup.GetString(1886)])));
            }
            public GroupInstanceRow[] GetGroupInstanceRowsByOwnerViewElementInstanceID() {
                if ((this.Table.ChildRelations[global::StringResources.StringLookup.GetString(1966)] == null)) { return new GroupInstanceRow[0]; }
                return ((GroupInstanceRow[])(this.GetChildRows(this.Table.ChildRelations[global::StringResources.StringLookup.GetString(1966)])));
            }
            public GroupInstanceElementInstanceLookupRow[] GetGroupInstanceElementInstanceLookupRows() {
                if ((this.Table.ChildRelations[global::StringResources.StringLookup.GetString(2130)] == null)) { return new GroupInstanceElementInstanceLookupRow[0]; }
                return ((GroupInstanceElementInstanceLookupRow[])(this.GetChildRows(this.Table.ChildRelations[global::StringResources.StringLookup.GetString(2130)])));
            }
            public WarningRow[] GetWarningRowsByElementInstanceID() {
                if ((this.Table.ChildRelations[global::StringResources.StringLookup.GetString(3146)] == null)) { return new WarningRow[0]; }
                return ((WarningRow[])(this.GetChildRows(this.Table.ChildRelations[global::StringResources.StringLookup.GetString(3146)])));
            }
            public WarningRow[] GetWarningRowsByLevelElementInstanceID() {
                if ((this.Table.ChildRelations[global::StringResources.StringLookup.GetString(3202)] == null)) { return new WarningRow[0]; }
                return ((WarningRow[])(this.GetChildRows(this.Table.ChildRelations[global::StringResources.StringLookup.GetString(3202)])));
            }
            public ElementInstanceDimensionSegmentRow[] GetElementInstanceDimensionSegmentRows() {
                if ((this.Table.ChildRelations[global::StringResources.StringLookup.GetString(3518)] == null)) { return new ElementInstanceDimensionSegmentRow[0]; }
                return ((ElementInstanceDimensionSegmentRow[])(this.GetChildRows(this.Table.ChildRelations[global::StringResources.StringLookup.GetString(3518)])));
            }
        }
        public class ElementInstanceRowChangeEvent : global::System.EventArgs {
            private ElementInstanceRow eventRow;
            private DataRowAction eventAction;
            public ElementInstanceRowChangeEvent(ElementInstanceRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ElementInstanceRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ElementTypeDataTable : global::System.Data.TypedTableBase<ElementTypeRow> {
            private DataColumn columnID;
            private DataColumn columnElementDefinitionID;
            public event ElementTypeRowChangeEventHandler ElementTypeRowChanging;
            public event ElementTypeRowChangeEventHandler ElementTypeRowChanged;
            public event ElementTypeRowChangeEventHandler ElementTypeRowDeleting;
            public event ElementTypeRowChangeEventHandler ElementTypeRowDeleted;
            public ElementTypeDataTable() {
                this.TableName = global::StringResources.StringLookup.GetString(490);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ElementTypeDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ElementDefinitionIDColumn { get { return this.columnElementDefinitionID; } }
            public int Count { get { return this.Rows.Count; } }
            public ElementTypeRow this[int index] { get { return ((ElementTypeRow)(this.Rows[index])); } }
            public void AddElementTypeRow(ElementTypeRow row) { this.Rows.Add(row); }
            public ElementTypeRow FindByID(global::System.Guid ID) { return ((ElementTypeRow)(this.Rows.Find(new object[] { ID }))); }
            public override DataTable Clone() {
                ElementTypeDataTable cln = ((ElementTypeDataTable)(base.Clone()));
                cln.InitColumns();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ElementTypeDataTable(); }
            internal void InitColumns() {
                this.columnID = this.Columns["ID"];
                this.columnElementDefinitionID = this.Columns["ElementDefinitionID"];
            }
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.columnElementDefinitionID = new DataColumn("ElementDefinitionID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnElementDefinitionID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
            }
            public ElementTypeRow NewElementTypeRow() { return ((ElementTypeRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ElementTypeRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ElementTypeRow); }
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ElementTypeRowChanged != null)) { this.ElementTypeRowChanged(this, new ElementTypeRowChangeEvent(((ElementTypeRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ElementTypeRowChanging != null)) { this.ElementTypeRowChanging(this, new ElementTypeRowChangeEvent(((ElementTypeRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ElementTypeRowDeleted != null)) { this.ElementTypeRowDeleted(this, new ElementTypeRowChangeEvent(((ElementTypeRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ElementTypeRowDeleting != null)) { this.ElementTypeRowDeleting(this, new ElementTypeRowChangeEvent(((ElementTypeRow)(e.Row)), e.Action)); }
            }
            public void RemoveElementTypeRow(ElementTypeRow row) { this.Rows.Remove(row); }
        }
        public partial class ElementTypeRow : DataRow {
            private ElementTypeDataTable elementTypeTable;
            internal ElementTypeRow(DataRowBuilder rb) : base(rb) { this.elementTypeTable = ((ElementTypeDataTable)(this.Table)); }
            public global::System.Guid ID { get { return ColumnValue<global::System.Guid>(this, this.elementTypeTable.IDColumn); } set { this[this.elementTypeTable.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.elementTypeTable.IDColumn); }
            public void SetIDNull() { this[this.elementTypeTable.IDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ElementDefinitionID { get { return ColumnValue<global::System.Guid>(this, this.elementTypeTable.ElementDefinitionIDColumn); } set { this[this.elementTypeTable.ElementDefinitionIDColumn] = value; } }
            public bool IsElementDefinitionIDNull() { return this.IsNull(this.elementTypeTable.ElementDefinitionIDColumn); }
            public void SetElementDefinitionIDNull() { this[this.elementTypeTable.ElementDefinitionIDColumn] = global::System.Convert.DBNull; }
            public ElementParameterValueRow[] GetElementParameterValueRows() {
                if ((this.Table.ChildRelations[global::StringResources.StringLookup.GetString(1544)] == null)) { return new ElementParameterValueRow[0]; }
                return ((ElementParameterValueRow[])(this.GetChildRows(this.Table.ChildRelations[global::StringResources.StringLookup.GetString(1544)])));
            }
            public ElementInstanceRow[] GetElementInstanceRows() {
                if ((this.Table.ChildRelations[global::StringResources.StringLookup.GetString(1696)] == null)) { return new ElementInstanceRow[0]; }
                return ((ElementInstanceRow[])(this.GetChildRows(this.Table.ChildRelations[global::StringResources.StringLookup.GetString(1696)])));
            }
            public ElementDefinitionRow ElementDefinitionRow {
                get { return ((ElementDefinitionRow)(this.GetParentRow(this.Table.ParentRelations[global::StringResources.StringLookup.GetString(1816)]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations[global::StringResources.StringLookup.GetString(1816)]); }
            }
            public ElementTypeConstructionLayerRow[] GetElementTypeConstructionLayerRows() {
                if ((this.Table.ChildRelations[global::StringResources.StringLookup.GetString(3428)] == null)) { return new ElementTypeConstructionLayerRow[0]; }
                return ((ElementTypeConstructionLayerRow[])(this.GetChildRows(this.Table.ChildRelations[global::StringResources.StringLookup.GetString(3428)])));
            }
        }
        public class ElementTypeRowChangeEvent : global::System.EventArgs {
            private ElementTypeRow eventRow;
            private DataRowAction eventAction;
            public ElementTypeRowChangeEvent(ElementTypeRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ElementTypeRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class GroupInstanceDataTable : global::System.Data.TypedTableBase<GroupInstanceRow> {
            private DataColumn columnLevelElementInstanceID;
            private DataColumn columnOwnerViewElementInstanceID;
            private DataColumn columnProjectFileSnapshotID;
            private DataColumn columnID;
            public event GroupInstanceRowChangeEventHandler GroupInstanceRowChanging;
            public event GroupInstanceRowChangeEventHandler GroupInstanceRowChanged;
            public event GroupInstanceRowChangeEventHandler GroupInstanceRowDeleting;
            public event GroupInstanceRowChangeEventHandler GroupInstanceRowDeleted;
            public GroupInstanceDataTable() {
                this.TableName = global::StringResources.StringLookup.GetString(516);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal GroupInstanceDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            public DataColumn LevelElementInstanceIDColumn { get { return this.columnLevelElementInstanceID; } }
            public DataColumn OwnerViewElementInstanceIDColumn { get { return this.columnOwnerViewElementInstanceID; } }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public DataColumn IDColumn { get { return this.columnID; } }
            public int Count { get { return this.Rows.Count; } }
            public GroupInstanceRow this[int index] { get { return ((GroupInstanceRow)(this.Rows[index])); } }
            public void AddGroupInstanceRow(GroupInstanceRow row) { this.Rows.Add(row); }
            public GroupInstanceRow FindByID(global::System.Guid ID) { return ((GroupInstanceRow)(this.Rows.Find(new object[] { ID }))); }
            public override DataTable Clone() {
                GroupInstanceDataTable cln = ((GroupInstanceDataTable)(base.Clone()));
                cln.BindColumns();
                return cln;
            }
            protected override DataTable CreateInstance() { return new GroupInstanceDataTable(); }
            internal void BindColumns() {
                this.columnLevelElementInstanceID = this.Columns["LevelElementInstanceID"];
                this.columnOwnerViewElementInstanceID = this.Columns["OwnerViewElementInstanceID"];
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
                this.columnID = this.Columns["ID"];
            }
            private void InitClass() {
                this.columnLevelElementInstanceID = new DataColumn("LevelElementInstanceID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnLevelElementInstanceID);
                this.columnOwnerViewElementInstanceID = new DataColumn("OwnerViewElementInstanceID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnOwnerViewElementInstanceID);
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.columnID = new DataColumn("ID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
            }
            public GroupInstanceRow NewGroupInstanceRow() { return ((GroupInstanceRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new GroupInstanceRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(GroupInstanceRow); }
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.GroupInstanceRowChanged != null)) { this.GroupInstanceRowChanged(this, new GroupInstanceRowChangeEvent(((GroupInstanceRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.GroupInstanceRowChanging != null)) { this.GroupInstanceRowChanging(this, new GroupInstanceRowChangeEvent(((GroupInstanceRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.GroupInstanceRowDeleted != null)) { this.GroupInstanceRowDeleted(this, new GroupInstanceRowChangeEvent(((GroupInstanceRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.GroupInstanceRowDeleting != null)) { this.GroupInstanceRowDeleting(this, new GroupInstanceRowChangeEvent(((GroupInstanceRow)(e.Row)), e.Action)); }
            }
            public void RemoveGroupInstanceRow(GroupInstanceRow row) { this.Rows.Remove(row); }
        }
        public partial class GroupInstanceRow : DataRow {
            private GroupInstanceDataTable groupInstanceTable;
            internal GroupInstanceRow(DataRowBuilder rb) : base(rb) { this.groupInstanceTable = ((GroupInstanceDataTable)(this.Table)); }
            public global::System.Guid LevelElementInstanceID { get { return ColumnValue<global::System.Guid>(this, this.groupInstanceTable.LevelElementInstanceIDColumn); } set { this[this.groupInstanceTable.LevelElementInstanceIDColumn] = value; } }
            public bool IsLevelElementInstanceIDNull() { return this.IsNull(this.groupInstanceTable.LevelElementInstanceIDColumn); }
            public void SetLevelElementInstanceIDNull() { this[this.groupInstanceTable.LevelElementInstanceIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid OwnerViewElementInstanceID { get { return ColumnValue<global::System.Guid>(this, this.groupInstanceTable.OwnerViewElementInstanceIDColumn); } set { this[this.groupInstanceTable.OwnerViewElementInstanceIDColumn] = value; } }
            public bool IsOwnerViewElementInstanceIDNull() { return this.IsNull(this.groupInstanceTable.OwnerViewElementInstanceIDColumn); }
            public void SetOwnerViewElementInstanceIDNull() { this[this.groupInstanceTable.OwnerViewElementInstanceIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.groupInstanceTable.ProjectFileSnapshotIDColumn); } set { this[this.groupInstanceTable.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.groupInstanceTable.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.groupInstanceTable.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ID { get { return ColumnValue<global::System.Guid>(this, this.groupInstanceTable.IDColumn); } set { this[this.groupInstanceTable.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.groupInstanceTable.IDColumn); }
            public void SetIDNull() { this[this.groupInstanceTable.IDColumn] = global::System.Convert.DBNull; }
            public ElementInstanceRow ElementInstanceRowByLevelElementInstanceID {
                get { return ((ElementInstanceRow)(this.GetParentRow(this.Table.ParentRelations[global::StringResources.StringLookup.GetString(1886)]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations[global::StringResources.StringLookup.GetString(1886)]); }
            }
            public ElementInstanceRow ElementInstanceRowByOwnerViewElementInstanceID {
                get { return ((ElementInstanceRow)(this.GetParentRow(this.Table.ParentRelations[global::StringResources.StringLookup.GetString(1966)]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations[global::StringResources.StringLookup.GetString(1966)]); }
            }
            public ProjectFileSnapshotRow ProjectFileSnapshotRow {
                get { return ((ProjectFileSnapshotRow)(this.GetParentRow(this.Table.ParentRelations[global::StringResources.StringLookup.GetString(2054)]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations[global::StringResources.StringLookup.GetString(2054)]); }
            }
            public GroupInstanceElementInstanceLookupRow[] GetGroupInstanceElementInstanceLookupRows() {
                if ((this.Table.ChildRelations[global::StringResources.StringLookup.GetString(2240)] == null)) { return new GroupInstanceElementInstanceLookupRow[0]; }
                return ((GroupInstanceElementInstanceLookupRow[])(this.GetChildRows(this.Table.ChildRelations[global::StringResources.StringLookup.GetString(2240)])));
            }
            public GroupInstanceParameterValueRow[] GetGroupInstanceParameterValueRows() {
                if ((this.Table.ChildRelations[global::StringResources.StringLookup.GetString(2346)] == null)) { return new GroupInstanceParameterValueRow[0]; }
                return ((GroupInstanceParameterValueRow[])(this.GetChildRows(this.Table.ChildRelations[global::StringResources.StringLookup.GetString(2346)])));
            }
        }
        public class GroupInstanceRowChangeEvent : global::System.EventArgs {
            private GroupInstanceRow eventRow;
            private DataRowAction eventAction;
            public GroupInstanceRowChangeEvent(GroupInstanceRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public GroupInstanceRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class GroupInstanceElementInstanceLookupDataTable : global::System.Data.TypedTableBase<GroupInstanceElementInstanceLookupRow> {
            private DataColumn columnElementInstanceID;
            private DataColumn columnGroupInstanceID;
            public event GroupInstanceElementInstanceLookupRowChangeEventHandler GroupInstanceElementInstanceLookupRowChanging;
            public event GroupInstanceElementInstanceLookupRowChangeEventHandler GroupInstanceElementInstanceLookupRowChanged;
            public event GroupInstanceElementInstanceLookupRowChangeEventHandler GroupInstanceElementInstanceLookupRowDeleting;
            public event GroupInstanceElementInstanceLookupRowChangeEventHandler GroupInstanceElementInstanceLookupRowDeleted;
            public GroupInstanceElementInstanceLookupDataTable() {
                this.TableName = global::StringResources.StringLookup.GetString(546);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal GroupInstanceElementInstanceLookupDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            public DataColumn ElementInstanceIDColumn { get { return this.columnElementInstanceID; } }
            public DataColumn GroupInstanceIDColumn { get { return this.columnGroupInstanceID; } }
            public int Count { get { return this.Rows.Count; } }
            public GroupInstanceElementInstanceLookupRow this[int index] { get { return ((GroupInstanceElementInstanceLookupRow)(this.Rows[index])); } }
            public void AddGroupInstanceElementInstanceLookupRow(GroupInstanceElementInstanceLookupRow row) { this.Rows.Add(row); }
            public override DataTable Clone() {
                GroupInstanceElementInstanceLookupDataTable cln = ((GroupInstanceElementInstanceLookupDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new GroupInstanceElementInstanceLookupDataTable(); }
            internal void InitVars() {
                this.columnElementInstanceID = this.Columns["ElementInstanceID"];
                this.columnGroupInstanceID = this.Columns["GroupInstanceID"];
            }
            private void InitClass() {
                this.columnElementInstanceID = new DataColumn("ElementInstanceID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnElementInstanceID);
                this.columnGroupInstanceID = new DataColumn("GroupInstanceID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGroupInstanceID);
            }
            public GroupInstanceElementInstanceLookupRow NewGroupInstanceElementInstanceLookupRow() { return ((GroupInstanceElementInstanceLookupRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new GroupInstanceElementInstanceLookupRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(GroupInstanceElementInstanceLookupRow); }
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.GroupInstanceElementInstanceLookupRowChanged != null)) { this.GroupInstanceElementInstanceLookupRowChanged(this, new GroupInstanceElementInstanceLookupRowChangeEvent(((GroupInstanceElementInstanceLookupRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.GroupInstanceElementInstanceLookupRowChanging != null)) { this.GroupInstanceElementInstanceLookupRowChanging(this, new GroupInstanceElementInstanceLookupRowChangeEvent(((GroupInstanceElementInstanceLookupRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.GroupInstanceElementInstanceLookupRowDeleted != null)) { this.GroupInstanceElementInstanceLookupRowDeleted(this, new GroupInstanceElementInstanceLookupRowChangeEvent(((GroupInstanceElementInstanceLookupRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.GroupInstanceElementInstanceLookupRowDeleting != null)) { this.GroupInstanceElementInstanceLookupRowDeleting(this, new GroupInstanceElementInstanceLookupRowChangeEvent(((GroupInstanceElementInstanceLookupRow)(e.Row)), e.Action)); }
            }
            public void RemoveGroupInstanceElementInstanceLookupRow(GroupInstanceElementInstanceLookupRow row) { this.Rows.Remove(row); }
        }
        public partial class GroupInstanceElementInstanceLookupRow : DataRow {
            private GroupInstanceElementInstanceLookupDataTable groupInstanceElementInstanceLookupTable;
            internal GroupInstanceElementInstanceLookupRow(DataRowBuilder rb) : base(rb) { this.groupInstanceElementInstanceLookupTable = ((GroupInstanceElementInstanceLookupDataTable)(this.Table)); }
            public global::System.Guid ElementInstanceID { get { return ColumnValue<global::System.Guid>(this, this.groupInstanceElementInstanceLookupTable.ElementInstanceIDColumn); } set { this[this.groupInstanceElementInstanceLookupTable.ElementInstanceIDColumn] = value; } }
            public bool IsElementInstanceIDNull() { return this.IsNull(this.groupInstanceElementInstanceLookupTable.ElementInstanceIDColumn); }
            public void SetElementInstanceIDNull() { this[this.groupInstanceElementInstanceLookupTable.ElementInstanceIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid GroupInstanceID { get { return ColumnValue<global::System.Guid>(this, this.groupInstanceElementInstanceLookupTable.GroupInstanceIDColumn); } set { this[this.groupInstanceElementInstanceLookupTable.GroupInstanceIDColumn] = value; } }
            public bool IsGroupInstanceIDNull() { return this.IsNull(this.groupInstanceElementInstanceLookupTable.GroupInstanceIDColumn); }
            public void SetGroupInstanceIDNull() { this[this.groupInstanceElementInstanceLookupTable.GroupInstanceIDColumn] = global::System.Convert.DBNull; }
            public ElementInstanceRow ElementInstanceRow {
                get { return ((ElementInstanceRow)(this.GetParentRow(this.Table.ParentRelations[global::StringResources.StringLookup.GetString(2130)]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations[global::StringResources.StringLookup.GetString(2130)]); }
            }
            public GroupInstanceRow GroupInstanceRow {
                get { return ((GroupInstanceRow)(this.GetParentRow(this.Table.ParentRelations[global::StringResources.StringLookup.GetString(2240)]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations[global::StringResources.StringLookup.GetString(2240)]); }
            }
        }
        public class GroupInstanceElementInstanceLookupRowChangeEvent : global::System.EventArgs {
            private GroupInstanceElementInstanceLookupRow eventRow;
            private DataRowAction eventAction;
            public GroupInstanceElementInstanceLookupRowChangeEvent(GroupInstanceElementInstanceLookupRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public GroupInstanceElementInstanceLookupRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class GroupInstanceParameterValueDataTable : global::System.Data.TypedTableBase<GroupInstanceParameterValueRow> {
            private DataColumn columnGroupInstanceID;
            public event GroupInstanceParameterValueRowChangeEventHandler GroupInstanceParameterValueRowChanging;
            public event GroupInstanceParameterValueRowChangeEventHandler GroupInstanceParameterValueRowChanged;
            public event GroupInstanceParameterValueRowChangeEventHandler GroupInstanceParameterValueRowDeleting;
            public event GroupInstanceParameterValueRowChangeEventHandler GroupInstanceParameterValueRowDeleted;
            public GroupInstanceParameterValueDataTable() {
                this.TableName = global::StringResources.StringLookup.GetString(618);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal GroupInstanceParameterValueDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            public DataColumn GroupInstanceIDColumn { get { return this.columnGroupInstanceID; } }
            public int Count { get { return this.Rows.Count; } }
            public GroupInstanceParameterValueRow this[int index] { get { return ((GroupInstanceParameterValueRow)(this.Rows[index])); } }
            public void AddGroupInstanceParameterValueRow(GroupInstanceParameterValueRow row) { this.Rows.Add(row); }
            public override DataTable Clone() {
                GroupInstanceParameterValueDataTable cln = ((GroupInstanceParameterValueDataTable)(base.Clone()));
                cln.InitColumnReferences();
                return cln;
            }
            protected override DataTable CreateInstance() { return new GroupInstanceParameterValueDataTable(); }
            internal void InitColumnReferences() {
                this.columnGroupInstanceID = this.Columns["GroupInstanceID"];
            }
            private void InitClass() {
                this.columnGroupInstanceID = new DataColumn("GroupInstanceID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGroupInstanceID);
            }
            public GroupInstanceParameterValueRow NewGroupInstanceParameterValueRow() { return ((GroupInstanceParameterValueRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new GroupInstanceParameterValueRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(GroupInstanceParameterValueRow); }
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.GroupInstanceParameterValueRowChanged != null)) { this.GroupInstanceParameterValueRowChanged(this, new GroupInstanceParameterValueRowChangeEvent(((GroupInstanceParameterValueRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.GroupInstanceParameterValueRowChanging != null)) { this.GroupInstanceParameterValueRowChanging(this, new GroupInstanceParameterValueRowChangeEvent(((GroupInstanceParameterValueRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.GroupInstanceParameterValueRowDeleted != null)) { this.GroupInstanceParameterValueRowDeleted(this, new GroupInstanceParameterValueRowChangeEvent(((GroupInstanceParameterValueRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.GroupInstanceParameterValueRowDeleting != null)) { this.GroupInstanceParameterValueRowDeleting(this, new GroupInstanceParameterValueRowChangeEvent(((GroupInstanceParameterValueRow)(e.Row)), e.Action)); }
            }
            public void RemoveGroupInstanceParameterValueRow(GroupInstanceParameterValueRow row) { this.Rows.Remove(row); }
        }
        public partial class GroupInstanceParameterValueRow : DataRow {
            private GroupInstanceParameterValueDataTable groupInstanceParameterValueTable;
            internal GroupInstanceParameterValueRow(DataRowBuilder rb) : base(rb) { this.groupInstanceParameterValueTable = ((GroupInstanceParameterValueDataTable)(this.Table)); }
            public global::System.Guid GroupInstanceID { get { return ColumnValue<global::System.Guid>(this, this.groupInstanceParameterValueTable.GroupInstanceIDColumn); } set { this[this.groupInstanceParameterValueTable.GroupInstanceIDColumn] = value; } }
            public bool IsGroupInstanceIDNull() { return this.IsNull(this.groupInstanceParameterValueTable.GroupInstanceIDColumn); }
            public void SetGroupInstanceIDNull() { this[this.groupInstanceParameterValueTable.GroupInstanceIDColumn] = global::System.Convert.DBNull; }
            public GroupInstanceRow GroupInstanceRow {
                get { return ((GroupInstanceRow)(this.GetParentRow(this.Table.ParentRelations[global::StringResources.StringLookup.GetString(2346)]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations[global::StringResources.StringLookup.GetString(2346)]); }
            }
        }
        public class GroupInstanceParameterValueRowChangeEvent : global::System.EventArgs {
            private GroupInstanceParameterValueRow eventRow;
            private DataRowAction eventAction;
            public GroupInstanceParameterValueRowChangeEvent(GroupInstanceParameterValueRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public GroupInstanceParameterValueRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class LinePatternDataTable : global::System.Data.TypedTableBase<LinePatternRow> {
            private DataColumn columnProjectFileSnapshotID;
            public event LinePatternRowChangeEventHandler LinePatternRowChanging;
            public event LinePatternRowChangeEventHandler LinePatternRowChanged;
            public event LinePatternRowChangeEventHandler LinePatternRowDeleting;
            public event LinePatternRowChangeEventHandler LinePatternRowDeleted;
            public LinePatternDataTable() {
                this.TableName = global::StringResources.StringLookup.GetString(676);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal LinePatternDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public int Count { get { return this.Rows.Count; } }
            public LinePatternRow this[int index] { get { return ((LinePatternRow)(this.Rows[index])); } }
            public void AddLinePatternRow(LinePatternRow row) { this.Rows.Add(row); }
            public override DataTable Clone() {
                LinePatternDataTable cln = ((LinePatternDataTable)(base.Clone()));
                cln.InitColumns();
                return cln;
            }
            protected override DataTable CreateInstance() { return new LinePatternDataTable(); }
            internal void InitColumns() {
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
            }
            private void InitClass() {
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
            }
            public LinePatternRow NewLinePatternRow() { return ((LinePatternRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LinePatternRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(LinePatternRow); }
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.LinePatternRowChanged != null)) { this.LinePatternRowChanged(this, new LinePatternRowChangeEvent(((LinePatternRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.LinePatternRowChanging != null)) { this.LinePatternRowChanging(this, new LinePatternRowChangeEvent(((LinePatternRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.LinePatternRowDeleted != null)) { this.LinePatternRowDeleted(this, new LinePatternRowChangeEvent(((LinePatternRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.LinePatternRowDeleting != null)) { this.LinePatternRowDeleting(this, new LinePatternRowChangeEvent(((LinePatternRow)(e.Row)), e.Action)); }
            }
            public void RemoveLinePatternRow(LinePatternRow row) { this.Rows.Remove(row); }
        }
        public partial class LinePatternRow : DataRow {
            private LinePatternDataTable linePatternTable;
            internal LinePatternRow(DataRowBuilder rb) : base(rb) { this.linePatternTable = ((LinePatternDataTable)(this.Table)); }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.linePatternTable.ProjectFileSnapshotIDColumn); } set { this[this.linePatternTable.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.linePatternTable.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.linePatternTable.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public ProjectFileSnapshotRow ProjectFileSnapshotRow {
                get { return ((ProjectFileSnapshotRow)(this.GetParentRow(this.Table.ParentRelations[global::StringResources.StringLookup.GetString(2440)]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations[global::StringResources.StringLookup.GetString(2440)]); }
            }
        }
        public class LinePatternRowChangeEvent : global::System.EventArgs {
            private LinePatternRow eventRow;
            private DataRowAction eventAction;
            public LinePatternRowChangeEvent(LinePatternRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public LinePatternRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectFileDataTable : global::System.Data.TypedTableBase<ProjectFileRow> {
            private DataColumn columnProjectID;
            private DataColumn columnID;
            public event ProjectFileRowChangeEventHandler ProjectFileRowChanging;
            public event ProjectFileRowChangeEventHandler ProjectFileRowChanged;
            public event ProjectFileRowChangeEventHandler ProjectFileRowDeleting;
            public event ProjectFileRowChangeEventHandler ProjectFileRowDeleted;
            public ProjectFileDataTable() {
                this.TableName = global::StringResources.StringLookup.GetString(702);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectFileDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            public DataColumn ProjectIDColumn { get { return this.columnProjectID; } }
            public DataColumn IDColumn { get { return this.columnID; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectFileRow this[int index] { get { return ((ProjectFileRow)(this.Rows[index])); } }
            public void AddProjectFileRow(ProjectFileRow row) { this.Rows.Add(row); }
            public ProjectFileRow FindByID(global::System.Guid ID) { return ((ProjectFileRow)(this.Rows.Find(new object[] { ID }))); }
            public override DataTable Clone() {
                ProjectFileDataTable cln = ((ProjectFileDataTable)(base.Clone()));
                cln.BindColumns();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectFileDataTable(); }
            internal void BindColumns() {
                this.columnProjectID = this.Columns["ProjectID"];
                this.columnID = this.Columns["ID"];
            }
            private void InitClass() {
                this.columnProjectID = new DataColumn("ProjectID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectID);
                this.columnID = new DataColumn("ID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
            }
            public ProjectFileRow NewProjectFileRow() { return ((ProjectFileRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectFileRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectFileRow); }
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ProjectFileRowChanged != null)) { this.ProjectFileRowChanged(this, new ProjectFileRowChangeEvent(((ProjectFileRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ProjectFileRowChanging != null)) { this.ProjectFileRowChanging(this, new ProjectFileRowChangeEvent(((ProjectFileRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ProjectFileRowDeleted != null)) { this.ProjectFileRowDeleted(this, new ProjectFileRowChangeEvent(((ProjectFileRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ProjectFileRowDeleting != null)) { this.ProjectFileRowDeleting(this, new ProjectFileRowChangeEvent(((ProjectFileRow)(e.Row)), e.Action)); }
            }
            public void RemoveProjectFileRow(ProjectFileRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectFileRow : DataRow {
            private ProjectFileDataTable projectFileTable;
            internal ProjectFileRow(DataRowBuilder rb) : base(rb) { this.projectFileTable = ((ProjectFileDataTable)(this.Table)); }
            public global::System.Guid ProjectID { get { return ColumnValue<global::System.Guid>(this, this.projectFileTable.ProjectIDColumn); } set { this[this.projectFileTable.ProjectIDColumn] = value; } }
            public bool IsProjectIDNull() { return this.IsNull(this.projectFileTable.ProjectIDColumn); }
            public void SetProjectIDNull() { this[this.projectFileTable.ProjectIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ID { get { return ColumnValue<global::System.Guid>(this, this.projectFileTable.IDColumn); } set { this[this.projectFileTable.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.projectFileTable.IDColumn); }
            public void SetIDNull() { this[this.projectFileTable.IDColumn] = global::System.Convert.DBNull; }
            public ProjectRow ProjectRow {
                get { return ((ProjectRow)(this.GetParentRow(this.Table.ParentRelations[global::StringResources.StringLookup.GetString(2512)]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations[global::StringResources.StringLookup.GetString(2512)]); }
            }
            public ProjectFileSnapshotRow[] GetProjectFileSnapshotRows() {
                if ((this.Table.ChildRelations[global::StringResources.StringLookup.GetString(2560)] == null)) { return new ProjectFileSnapshotRow[0]; }
                return ((ProjectFileSnapshotRow[])(this.GetChildRows(this.Table.ChildRelations[global::StringResources.StringLookup.GetString(2560)])));
            }
        }
        public class ProjectFileRowChangeEvent : global::System.EventArgs {
            private ProjectFileRow eventRow;
            private DataRowAction eventAction;
            public ProjectFileRowChangeEvent(ProjectFileRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectFileRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectFileSnapshotDataTable : global::System.Data.TypedTableBase<ProjectFileSnapshotRow> {
            internal DataColumn spareColumn84;
            internal DataColumn groupInstanceCountColumn;
            internal DataColumn spareColumn86;
            internal DataColumn spareColumn87;
            internal DataColumn scheduleCountColumn;
            internal DataColumn projectParameterCountColumn;
            internal DataColumn invisibleProjectParameterCountColumn;
            internal DataColumn projectParameterHealthScoreColumn;
            internal DataColumn spareColumn92;
            internal DataColumn importsCountColumn;
            internal DataColumn linksCountColumn;
            internal DataColumn snapshotDateAndTimeUTCColumn;
            internal DataColumn dimensionSegmentInstanceCountColumn;
            internal DataColumn dimensionSegmentInstanceOverrideCountColumn;
            internal DataColumn dimensionSegmentsInstanceHealthScoreColumn;
            internal DataColumn idField;
            internal DataColumn projectFileIdField;
            internal DataColumn companyIdField;
            internal DataColumn snapshotNameField;
            internal DataColumn snapshotDateAndTimeField;
            internal DataColumn snapshotDateOnlyField;
            internal DataColumn snapshotTimeOnlyField;
            internal DataColumn recordedByUserNameField;
            internal DataColumn fullFileNameField;
            internal DataColumn centralOrSingleUserProjectFilePathField;
            internal DataColumn centralOrSingleUserProjectShortFileNameField;
            internal DataColumn fileSizeInBytesField;
            internal DataColumn fileSizeInMegabytesField;
            internal DataColumn lastSaveTimeField;
            internal DataColumn lastSavedWithRevitVersionField;
            internal DataColumn recordedWithRevitVersionField;
            internal DataColumn recordedInRevitLanguageIdField;
            internal DataColumn recordedInRevitLanguageNameField;
            internal DataColumn lastSavedWithRevitBuildField;
            internal DataColumn recordedWithRevitBuildField;
            internal DataColumn snapshotSettingsField;
            internal DataColumn schemaVersionDuringSnapshotField;
            internal DataColumn snapshotDurationInSecondsField;
            internal DataColumn spareColumn24;
            internal DataColumn spareColumn25;
            internal DataColumn spareColumn26;
            internal DataColumn spareColumn27;
            internal DataColumn spareColumn28;
            internal DataColumn spareColumn29;
            internal DataColumn spareColumn30;
            internal DataColumn spareColumn31;
            internal DataColumn spareColumn32;
            internal DataColumn spareColumn33;
            internal DataColumn spareColumn34;
            internal DataColumn spareColumn35;
            internal DataColumn spareColumn36;
            internal DataColumn spareColumn37;
            internal DataColumn spareColumn38;
            internal DataColumn spareColumn39;
            internal DataColumn spareColumn40;
            internal DataColumn spareColumn41;
            internal DataColumn spareColumn42;
            internal DataColumn spareColumn43;
            internal DataColumn spareColumn44;
            internal DataColumn spareColumn45;
            internal DataColumn spareColumn46;
            internal DataColumn spareColumn47;
            internal DataColumn spareColumn48;
            internal DataColumn spareColumn49;
            internal DataColumn spareColumn50;
            internal DataColumn spareColumn51;
            internal DataColumn spareColumn52;
            internal DataColumn spareColumn53;
            internal DataColumn spareColumn54;
            internal DataColumn spareColumn55;
            internal DataColumn spareColumn56;
            internal DataColumn spareColumn57;
            internal DataColumn spareColumn58;
            internal DataColumn spareColumn59;
            internal DataColumn spareColumn60;
            internal DataColumn spareColumn61;
            internal DataColumn spareColumn62;
            internal DataColumn spareColumn63;
            internal DataColumn spareColumn64;
            internal DataColumn spareColumn65;
            internal DataColumn spareColumn66;
            internal DataColumn spareColumn67;
            internal DataColumn spareColumn68;
            internal DataColumn spareColumn69;
            internal DataColumn spareColumn70;
            internal DataColumn spareColumn71;
            internal DataColumn spareColumn72;
            internal DataColumn spareColumn73;
            internal DataColumn spareColumn74;
            internal DataColumn spareColumn75;
            internal DataColumn spareColumn76;
            internal DataColumn spareColumn77;
            internal DataColumn spareColumn78;
            internal DataColumn spareColumn79;
            internal DataColumn spareColumn80;
            internal DataColumn spareColumn81;
            internal DataColumn spareColumn82;
            internal DataColumn spareColumn83;
            public event ProjectFileSnapshotRowChangeEventHandler ProjectFileSnapshotRowChanging;
            public event ProjectFileSnapshotRowChangeEventHandler ProjectFileSnapshotRowChanged;
            public event ProjectFileSnapshotRowChangeEventHandler ProjectFileSnapshotRowDeleting;
            public event ProjectFileSnapshotRowChangeEventHandler ProjectFileSnapshotRowDeleted;
            public ProjectFileSnapshotDataTable() {
                this.TableName = global::StringResources.StringLookup.GetString(728);
                this.BeginInit();
                this.InitializeColumns(); this.AddWrittenColumns();
                this.EndInit();
            }
            internal ProjectFileSnapshotDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            public DataColumn IDColumn { get { return this.idField; } }
            public DataColumn ProjectFileIDColumn { get { return this.projectFileIdField; } }
            public DataColumn StandardViewsOnSheetsCountColumn { get { return this.Columns["StandardViewsOnSheetsCount"]; } }
            public DataColumn StandardViewsNotOnSheetsCountColumn { get { return this.Columns["StandardViewsNotOnSheetsCount"]; } }
            public DataColumn StandardViewsHealthScoreColumn { get { return this.Columns["StandardViewsHealthScore"]; } }
            public DataColumn ViewTemplatesCountColumn { get { return this.Columns["ViewTemplatesCount"]; } }
            public DataColumn ViewTemplatesUnusedCountColumn { get { return this.Columns["ViewTemplatesUnusedCount"]; } }
            public DataColumn ViewTemplatesHealthScoreColumn { get { return this.Columns["ViewTemplatesHealthScore"]; } }
            public DataColumn ViewFiltersCountColumn { get { return this.Columns["ViewFiltersCount"]; } }
            public DataColumn ViewFiltersUnusedCountColumn { get { return this.Columns["ViewFiltersUnusedCount"]; } }
            public DataColumn ViewFiltersHealthScoreColumn { get { return this.Columns["ViewFiltersHealthScore"]; } }
            public DataColumn ActiveViewNameColumn { get { return this.Columns["ActiveViewName"]; } }
            public DataColumn ComponentFamiliesLoadedCountColumn { get { return this.Columns["ComponentFamiliesLoadedCount"]; } }
            public DataColumn ComponentFamiliesUnusedCountColumn { get { return this.Columns["ComponentFamiliesUnusedCount"]; } }
            public DataColumn ComponentFamilyTypesCountColumn { get { return this.Columns["ComponentFamilyTypesCount"]; } }
            public DataColumn ComponentFamilyTypesUnusedCountColumn { get { return this.Columns["ComponentFamilyTypesUnusedCount"]; } }
            public DataColumn ComponentFamilyInstanceCountColumn { get { return this.Columns["ComponentFamilyInstanceCount"]; } }
            public DataColumn ComponentFamilyHealthScoreColumn { get { return this.Columns["ComponentFamilyHealthScore"]; } }
            public DataColumn ComponentFamilyTypesHealthScoreColumn { get { return this.Columns["ComponentFamilyTypesHealthScore"]; } }
            public DataColumn ModelSystemFamilyTypesCountColumn { get { return this.Columns["ModelSystemFamilyTypesCount"]; } }
            public DataColumn ModelSystemFamilyTypesUnusedCountColumn { get { return this.Columns["ModelSystemFamilyTypesUnusedCount"]; } }
            public DataColumn ModelSystemFamilyInstanceCountColumn { get { return this.Columns["ModelSystemFamilyInstanceCount"]; } }
            public DataColumn ModelSystemFamilyHealthScoreColumn { get { return this.Columns["ModelSystemFamilyHealthScore"]; } }
            public DataColumn ViewportSystemFamilyTypesCountColumn { get { return this.Columns["ViewportSystemFamilyTypesCount"]; } }
            public DataColumn StartingViewNameColumn { get { return this.Columns["StartingViewName"]; } }
            public DataColumn ViewportSystemFamilyTypesUnusedCountColumn { get { return this.Columns["ViewportSystemFamilyTypesUnusedCount"]; } }
            public DataColumn ViewportSystemFamilyTypesHealthScoreColumn { get { return this.Columns["ViewportSystemFamilyTypesHealthScore"]; } }
            public DataColumn ColorFillLegendSystemFamilyTypesCountColumn { get { return this.Columns["ColorFillLegendSystemFamilyTypesCount"]; } }
            public DataColumn ColorFillLegendSystemFamilyTypesUnusedCountColumn { get { return this.Columns["ColorFillLegendSystemFamilyTypesUnusedCount"]; } }
            public DataColumn ColorFillLegendSystemFamilyTypesHealthScoreColumn { get { return this.Columns["ColorFillLegendSystemFamilyTypesHealthScore"]; } }
            public DataColumn ColorFillSchemeSystemFamilyTypesCountColumn { get { return this.Columns["ColorFillSchemeSystemFamilyTypesCount"]; } }
            public DataColumn ColorFillSchemeSystemFamilyTypesUnusedCountColumn { get { return this.Columns["ColorFillSchemeSystemFamilyTypesUnusedCount"]; } }
            public DataColumn ColorFillSchemeSystemFamilyTypesHealthScoreColumn { get { return this.Columns["ColorFillSchemeSystemFamilyTypesHealthScore"]; } }
            public DataColumn StandardViewsCountColumn { get { return this.Columns["StandardViewsCount"]; } }
            public DataColumn SheetsCountColumn { get { return this.Columns["SheetsCount"]; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectFileSnapshotRow this[int index] { get { return ((ProjectFileSnapshotRow)(this.Rows[index])); } }
            public void AddProjectFileSnapshotRow(ProjectFileSnapshotRow row) { this.Rows.Add(row); }
            public ProjectFileSnapshotRow FindByID(global::System.Guid ID) { return ((ProjectFileSnapshotRow)(this.Rows.Find(new object[] { ID }))); }
            public override DataTable Clone() {
                ProjectFileSnapshotDataTable cln = ((ProjectFileSnapshotDataTable)(base.Clone()));
                cln.InitColumns();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectFileSnapshotDataTable(); }
            private void AddWrittenColumns() {
                if (!this.Columns.Contains("StandardViewsOnSheetsCount")) { this.Columns.Add(new DataColumn("StandardViewsOnSheetsCount", typeof(int), null, MappingType.Element)); }
                if (!this.Columns.Contains("StandardViewsNotOnSheetsCount")) { this.Columns.Add(new DataColumn("StandardViewsNotOnSheetsCount", typeof(int), null, MappingType.Element)); }
                if (!this.Columns.Contains("StandardViewsHealthScore")) { this.Columns.Add(new DataColumn("StandardViewsHealthScore", typeof(string), null, MappingType.Element)); }
                if (!this.Columns.Contains("ViewTemplatesCount")) { this.Columns.Add(new DataColumn("ViewTemplatesCount", typeof(int), null, MappingType.Element)); }
                if (!this.Columns.Contains("ViewTemplatesUnusedCount")) { this.Columns.Add(new DataColumn("ViewTemplatesUnusedCount", typeof(int), null, MappingType.Element)); }
                if (!this.Columns.Contains("ViewTemplatesHealthScore")) { this.Columns.Add(new DataColumn("ViewTemplatesHealthScore", typeof(string), null, MappingType.Element)); }
                if (!this.Columns.Contains("ViewFiltersCount")) { this.Columns.Add(new DataColumn("ViewFiltersCount", typeof(int), null, MappingType.Element)); }
                if (!this.Columns.Contains("ViewFiltersUnusedCount")) { this.Columns.Add(new DataColumn("ViewFiltersUnusedCount", typeof(int), null, MappingType.Element)); }
                if (!this.Columns.Contains("ViewFiltersHealthScore")) { this.Columns.Add(new DataColumn("ViewFiltersHealthScore", typeof(string), null, MappingType.Element)); }
                if (!this.Columns.Contains("ActiveViewName")) { this.Columns.Add(new DataColumn("ActiveViewName", typeof(string), null, MappingType.Element)); }
                if (!this.Columns.Contains("ComponentFamiliesLoadedCount")) { this.Columns.Add(new DataColumn("ComponentFamiliesLoadedCount", typeof(int), null, MappingType.Element)); }
                if (!this.Columns.Contains("ComponentFamiliesUnusedCount")) { this.Columns.Add(new DataColumn("ComponentFamiliesUnusedCount", typeof(int), null, MappingType.Element)); }
                if (!this.Columns.Contains("ComponentFamilyTypesCount")) { this.Columns.Add(new DataColumn("ComponentFamilyTypesCount", typeof(int), null, MappingType.Element)); }
                if (!this.Columns.Contains("ComponentFamilyTypesUnusedCount")) { this.Columns.Add(new DataColumn("ComponentFamilyTypesUnusedCount", typeof(int), null, MappingType.Element)); }
                if (!this.Columns.Contains("ComponentFamilyInstanceCount")) { this.Columns.Add(new DataColumn("ComponentFamilyInstanceCount", typeof(int), null, MappingType.Element)); }
                if (!this.Columns.Contains("ComponentFamilyHealthScore")) { this.Columns.Add(new DataColumn("ComponentFamilyHealthScore", typeof(string), null, MappingType.Element)); }
                if (!this.Columns.Contains("ComponentFamilyTypesHealthScore")) { this.Columns.Add(new DataColumn("ComponentFamilyTypesHealthScore", typeof(string), null, MappingType.Element)); }
                if (!this.Columns.Contains("ModelSystemFamilyTypesCount")) { this.Columns.Add(new DataColumn("ModelSystemFamilyTypesCount", typeof(int), null, MappingType.Element)); }
                if (!this.Columns.Contains("ModelSystemFamilyTypesUnusedCount")) { this.Columns.Add(new DataColumn("ModelSystemFamilyTypesUnusedCount", typeof(int), null, MappingType.Element)); }
                if (!this.Columns.Contains("ModelSystemFamilyInstanceCount")) { this.Columns.Add(new DataColumn("ModelSystemFamilyInstanceCount", typeof(int), null, MappingType.Element)); }
                if (!this.Columns.Contains("ModelSystemFamilyHealthScore")) { this.Columns.Add(new DataColumn("ModelSystemFamilyHealthScore", typeof(string), null, MappingType.Element)); }
                if (!this.Columns.Contains("ViewportSystemFamilyTypesCount")) { this.Columns.Add(new DataColumn("ViewportSystemFamilyTypesCount", typeof(int), null, MappingType.Element)); }
                if (!this.Columns.Contains("StartingViewName")) { this.Columns.Add(new DataColumn("StartingViewName", typeof(string), null, MappingType.Element)); }
                if (!this.Columns.Contains("ViewportSystemFamilyTypesUnusedCount")) { this.Columns.Add(new DataColumn("ViewportSystemFamilyTypesUnusedCount", typeof(int), null, MappingType.Element)); }
                if (!this.Columns.Contains("ViewportSystemFamilyTypesHealthScore")) { this.Columns.Add(new DataColumn("ViewportSystemFamilyTypesHealthScore", typeof(string), null, MappingType.Element)); }
                if (!this.Columns.Contains("ColorFillLegendSystemFamilyTypesCount")) { this.Columns.Add(new DataColumn("ColorFillLegendSystemFamilyTypesCount", typeof(int), null, MappingType.Element)); }
                if (!this.Columns.Contains("ColorFillLegendSystemFamilyTypesUnusedCount")) { this.Columns.Add(new DataColumn("ColorFillLegendSystemFamilyTypesUnusedCount", typeof(int), null, MappingType.Element)); }
                if (!this.Columns.Contains("ColorFillLegendSystemFamilyTypesHealthScore")) { this.Columns.Add(new DataColumn("ColorFillLegendSystemFamilyTypesHealthScore", typeof(string), null, MappingType.Element)); }
                if (!this.Columns.Contains("ColorFillSchemeSystemFamilyTypesCount")) { this.Columns.Add(new DataColumn("ColorFillSchemeSystemFamilyTypesCount", typeof(int), null, MappingType.Element)); }
                if (!this.Columns.Contains("ColorFillSchemeSystemFamilyTypesUnusedCount")) { this.Columns.Add(new DataColumn("ColorFillSchemeSystemFamilyTypesUnusedCount", typeof(int), null, MappingType.Element)); }
                if (!this.Columns.Contains("ColorFillSchemeSystemFamilyTypesHealthScore")) { this.Columns.Add(new DataColumn("ColorFillSchemeSystemFamilyTypesHealthScore", typeof(string), null, MappingType.Element)); }
                if (!this.Columns.Contains("StandardViewsCount")) { this.Columns.Add(new DataColumn("StandardViewsCount", typeof(int), null, MappingType.Element)); }
                if (!this.Columns.Contains("SheetsCount")) { this.Columns.Add(new DataColumn("SheetsCount", typeof(int), null, MappingType.Element)); }
            }
            public ProjectFileSnapshotRow NewProjectFileSnapshotRow() { return ((ProjectFileSnapshotRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectFileSnapshotRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectFileSnapshotRow); }
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ProjectFileSnapshotRowChanged != null)) { this.ProjectFileSnapshotRowChanged(this, new ProjectFileSnapshotRowChangeEvent(((ProjectFileSnapshotRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ProjectFileSnapshotRowChanging != null)) { this.ProjectFileSnapshotRowChanging(this, new ProjectFileSnapshotRowChangeEvent(((ProjectFileSnapshotRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ProjectFileSnapshotRowDeleted != null)) { this.ProjectFileSnapshotRowDeleted(this, new ProjectFileSnapshotRowChangeEvent(((ProjectFileSnapshotRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ProjectFileSnapshotRowDeleting != null)) { this.ProjectFileSnapshotRowDeleting(this, new ProjectFileSnapshotRowChangeEvent(((ProjectFileSnapshotRow)(e.Row)), e.Action)); }
            }
            public void RemoveProjectFileSnapshotRow(ProjectFileSnapshotRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectFileSnapshotRow : DataRow {
            // Column of the snapshot tables that holds their snapshot's ID (what Common filters on).
            internal const string ProjectFileSnapshotRelationName = "ProjectFileSnapshotID";
            internal ProjectFileSnapshotRow(DataRowBuilder rb) : base(rb) { this.projectFileSnapshotTable = ((ProjectFileSnapshotDataTable)(this.Table)); }
            public global::System.Guid ID { get { return ColumnValue<global::System.Guid>(this, this.projectFileSnapshotTable.IDColumn); } set { this[this.projectFileSnapshotTable.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.projectFileSnapshotTable.IDColumn); }
            public void SetIDNull() { this[this.projectFileSnapshotTable.IDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectFileID { get { return ColumnValue<global::System.Guid>(this, this.projectFileSnapshotTable.ProjectFileIDColumn); } set { this[this.projectFileSnapshotTable.ProjectFileIDColumn] = value; } }
            public bool IsProjectFileIDNull() { return this.IsNull(this.projectFileSnapshotTable.ProjectFileIDColumn); }
            public void SetProjectFileIDNull() { this[this.projectFileSnapshotTable.ProjectFileIDColumn] = global::System.Convert.DBNull; }
            public bool IsStandardViewsOnSheetsCountNull() { return this.IsNull(this.projectFileSnapshotTable.StandardViewsOnSheetsCountColumn); }
            public void SetStandardViewsOnSheetsCountNull() { this[this.projectFileSnapshotTable.StandardViewsOnSheetsCountColumn] = global::System.Convert.DBNull; }
            public bool IsStandardViewsNotOnSheetsCountNull() { return this.IsNull(this.projectFileSnapshotTable.StandardViewsNotOnSheetsCountColumn); }
            public void SetStandardViewsNotOnSheetsCountNull() { this[this.projectFileSnapshotTable.StandardViewsNotOnSheetsCountColumn] = global::System.Convert.DBNull; }
            public bool IsStandardViewsHealthScoreNull() { return this.IsNull(this.projectFileSnapshotTable.StandardViewsHealthScoreColumn); }
            public void SetStandardViewsHealthScoreNull() { this[this.projectFileSnapshotTable.StandardViewsHealthScoreColumn] = global::System.Convert.DBNull; }
            public bool IsViewTemplatesCountNull() { return this.IsNull(this.projectFileSnapshotTable.ViewTemplatesCountColumn); }
            public void SetViewTemplatesCountNull() { this[this.projectFileSnapshotTable.ViewTemplatesCountColumn] = global::System.Convert.DBNull; }
            public bool IsViewTemplatesUnusedCountNull() { return this.IsNull(this.projectFileSnapshotTable.ViewTemplatesUnusedCountColumn); }
            public void SetViewTemplatesUnusedCountNull() { this[this.projectFileSnapshotTable.ViewTemplatesUnusedCountColumn] = global::System.Convert.DBNull; }
            public bool IsViewTemplatesHealthScoreNull() { return this.IsNull(this.projectFileSnapshotTable.ViewTemplatesHealthScoreColumn); }
            public void SetViewTemplatesHealthScoreNull() { this[this.projectFileSnapshotTable.ViewTemplatesHealthScoreColumn] = global::System.Convert.DBNull; }
            public bool IsViewFiltersCountNull() { return this.IsNull(this.projectFileSnapshotTable.ViewFiltersCountColumn); }
            public void SetViewFiltersCountNull() { this[this.projectFileSnapshotTable.ViewFiltersCountColumn] = global::System.Convert.DBNull; }
            public bool IsViewFiltersUnusedCountNull() { return this.IsNull(this.projectFileSnapshotTable.ViewFiltersUnusedCountColumn); }
            public void SetViewFiltersUnusedCountNull() { this[this.projectFileSnapshotTable.ViewFiltersUnusedCountColumn] = global::System.Convert.DBNull; }
            public bool IsViewFiltersHealthScoreNull() { return this.IsNull(this.projectFileSnapshotTable.ViewFiltersHealthScoreColumn); }
            public void SetViewFiltersHealthScoreNull() { this[this.projectFileSnapshotTable.ViewFiltersHealthScoreColumn] = global::System.Convert.DBNull; }
            public bool IsActiveViewNameNull() { return this.IsNull(this.projectFileSnapshotTable.ActiveViewNameColumn); }
            public void SetActiveViewNameNull() { this[this.projectFileSnapshotTable.ActiveViewNameColumn] = global::System.Convert.DBNull; }
            public bool IsComponentFamiliesLoadedCountNull() { return this.IsNull(this.projectFileSnapshotTable.ComponentFamiliesLoadedCountColumn); }
            public void SetComponentFamiliesLoadedCountNull() { this[this.projectFileSnapshotTable.ComponentFamiliesLoadedCountColumn] = global::System.Convert.DBNull; }
            public bool IsComponentFamiliesUnusedCountNull() { return this.IsNull(this.projectFileSnapshotTable.ComponentFamiliesUnusedCountColumn); }
            public void SetComponentFamiliesUnusedCountNull() { this[this.projectFileSnapshotTable.ComponentFamiliesUnusedCountColumn] = global::System.Convert.DBNull; }
            public bool IsComponentFamilyTypesCountNull() { return this.IsNull(this.projectFileSnapshotTable.ComponentFamilyTypesCountColumn); }
            public void SetComponentFamilyTypesCountNull() { this[this.projectFileSnapshotTable.ComponentFamilyTypesCountColumn] = global::System.Convert.DBNull; }
            public bool IsComponentFamilyTypesUnusedCountNull() { return this.IsNull(this.projectFileSnapshotTable.ComponentFamilyTypesUnusedCountColumn); }
            public void SetComponentFamilyTypesUnusedCountNull() { this[this.projectFileSnapshotTable.ComponentFamilyTypesUnusedCountColumn] = global::System.Convert.DBNull; }
            public bool IsComponentFamilyInstanceCountNull() { return this.IsNull(this.projectFileSnapshotTable.ComponentFamilyInstanceCountColumn); }
            public void SetComponentFamilyInstanceCountNull() { this[this.projectFileSnapshotTable.ComponentFamilyInstanceCountColumn] = global::System.Convert.DBNull; }
            public bool IsComponentFamilyHealthScoreNull() { return this.IsNull(this.projectFileSnapshotTable.ComponentFamilyHealthScoreColumn); }
            public void SetComponentFamilyHealthScoreNull() { this[this.projectFileSnapshotTable.ComponentFamilyHealthScoreColumn] = global::System.Convert.DBNull; }
            public bool IsComponentFamilyTypesHealthScoreNull() { return this.IsNull(this.projectFileSnapshotTable.ComponentFamilyTypesHealthScoreColumn); }
            public void SetComponentFamilyTypesHealthScoreNull() { this[this.projectFileSnapshotTable.ComponentFamilyTypesHealthScoreColumn] = global::System.Convert.DBNull; }
            public bool IsModelSystemFamilyTypesCountNull() { return this.IsNull(this.projectFileSnapshotTable.ModelSystemFamilyTypesCountColumn); }
            public void SetModelSystemFamilyTypesCountNull() { this[this.projectFileSnapshotTable.ModelSystemFamilyTypesCountColumn] = global::System.Convert.DBNull; }
            public bool IsModelSystemFamilyTypesUnusedCountNull() { return this.IsNull(this.projectFileSnapshotTable.ModelSystemFamilyTypesUnusedCountColumn); }
            public void SetModelSystemFamilyTypesUnusedCountNull() { this[this.projectFileSnapshotTable.ModelSystemFamilyTypesUnusedCountColumn] = global::System.Convert.DBNull; }
            public bool IsModelSystemFamilyInstanceCountNull() { return this.IsNull(this.projectFileSnapshotTable.ModelSystemFamilyInstanceCountColumn); }
            public void SetModelSystemFamilyInstanceCountNull() { this[this.projectFileSnapshotTable.ModelSystemFamilyInstanceCountColumn] = global::System.Convert.DBNull; }
            public bool IsModelSystemFamilyHealthScoreNull() { return this.IsNull(this.projectFileSnapshotTable.ModelSystemFamilyHealthScoreColumn); }
            public void SetModelSystemFamilyHealthScoreNull() { this[this.projectFileSnapshotTable.ModelSystemFamilyHealthScoreColumn] = global::System.Convert.DBNull; }
            public bool IsViewportSystemFamilyTypesCountNull() { return this.IsNull(this.projectFileSnapshotTable.ViewportSystemFamilyTypesCountColumn); }
            public void SetViewportSystemFamilyTypesCountNull() { this[this.projectFileSnapshotTable.ViewportSystemFamilyTypesCountColumn] = global::System.Convert.DBNull; }
            public bool IsStartingViewNameNull() { return this.IsNull(this.projectFileSnapshotTable.StartingViewNameColumn); }
            public void SetStartingViewNameNull() { this[this.projectFileSnapshotTable.StartingViewNameColumn] = global::System.Convert.DBNull; }
            public bool IsViewportSystemFamilyTypesUnusedCountNull() { return this.IsNull(this.projectFileSnapshotTable.ViewportSystemFamilyTypesUnusedCountColumn); }
            public void SetViewportSystemFamilyTypesUnusedCountNull() { this[this.projectFileSnapshotTable.ViewportSystemFamilyTypesUnusedCountColumn] = global::System.Convert.DBNull; }
            public bool IsViewportSystemFamilyTypesHealthScoreNull() { return this.IsNull(this.projectFileSnapshotTable.ViewportSystemFamilyTypesHealthScoreColumn); }
            public void SetViewportSystemFamilyTypesHealthScoreNull() { this[this.projectFileSnapshotTable.ViewportSystemFamilyTypesHealthScoreColumn] = global::System.Convert.DBNull; }
            public bool IsColorFillLegendSystemFamilyTypesCountNull() { return this.IsNull(this.projectFileSnapshotTable.ColorFillLegendSystemFamilyTypesCountColumn); }
            public void SetColorFillLegendSystemFamilyTypesCountNull() { this[this.projectFileSnapshotTable.ColorFillLegendSystemFamilyTypesCountColumn] = global::System.Convert.DBNull; }
            public bool IsColorFillLegendSystemFamilyTypesUnusedCountNull() { return this.IsNull(this.projectFileSnapshotTable.ColorFillLegendSystemFamilyTypesUnusedCountColumn); }
            public void SetColorFillLegendSystemFamilyTypesUnusedCountNull() { this[this.projectFileSnapshotTable.ColorFillLegendSystemFamilyTypesUnusedCountColumn] = global::System.Convert.DBNull; }
            public bool IsColorFillLegendSystemFamilyTypesHealthScoreNull() { return this.IsNull(this.projectFileSnapshotTable.ColorFillLegendSystemFamilyTypesHealthScoreColumn); }
            public void SetColorFillLegendSystemFamilyTypesHealthScoreNull() { this[this.projectFileSnapshotTable.ColorFillLegendSystemFamilyTypesHealthScoreColumn] = global::System.Convert.DBNull; }
            public bool IsColorFillSchemeSystemFamilyTypesCountNull() { return this.IsNull(this.projectFileSnapshotTable.ColorFillSchemeSystemFamilyTypesCountColumn); }
            public void SetColorFillSchemeSystemFamilyTypesCountNull() { this[this.projectFileSnapshotTable.ColorFillSchemeSystemFamilyTypesCountColumn] = global::System.Convert.DBNull; }
            public bool IsColorFillSchemeSystemFamilyTypesUnusedCountNull() { return this.IsNull(this.projectFileSnapshotTable.ColorFillSchemeSystemFamilyTypesUnusedCountColumn); }
            public void SetColorFillSchemeSystemFamilyTypesUnusedCountNull() { this[this.projectFileSnapshotTable.ColorFillSchemeSystemFamilyTypesUnusedCountColumn] = global::System.Convert.DBNull; }
            public bool IsColorFillSchemeSystemFamilyTypesHealthScoreNull() { return this.IsNull(this.projectFileSnapshotTable.ColorFillSchemeSystemFamilyTypesHealthScoreColumn); }
            public void SetColorFillSchemeSystemFamilyTypesHealthScoreNull() { this[this.projectFileSnapshotTable.ColorFillSchemeSystemFamilyTypesHealthScoreColumn] = global::System.Convert.DBNull; }
            public bool IsStandardViewsCountNull() { return this.IsNull(this.projectFileSnapshotTable.StandardViewsCountColumn); }
            public void SetStandardViewsCountNull() { this[this.projectFileSnapshotTable.StandardViewsCountColumn] = global::System.Convert.DBNull; }
            public bool IsSheetsCountNull() { return this.IsNull(this.projectFileSnapshotTable.SheetsCountColumn); }
            public void SetSheetsCountNull() { this[this.projectFileSnapshotTable.SheetsCountColumn] = global::System.Convert.DBNull; }
            public ElementDefinitionRow[] GetElementDefinitionRows() {
                if ((this.Table.ChildRelations[global::StringResources.StringLookup.GetString(1288)] == null)) { return new ElementDefinitionRow[0]; }
                return ((ElementDefinitionRow[])(this.GetChildRows(this.Table.ChildRelations[global::StringResources.StringLookup.GetString(1288)])));
            }
            public GroupInstanceRow[] GetGroupInstanceRows() {
                if ((this.Table.ChildRelations[global::StringResources.StringLookup.GetString(2054)] == null)) { return new GroupInstanceRow[0]; }
                return ((GroupInstanceRow[])(this.GetChildRows(this.Table.ChildRelations[global::StringResources.StringLookup.GetString(2054)])));
            }
            public LinePatternRow[] GetLinePatternRows() {
                if ((this.Table.ChildRelations[global::StringResources.StringLookup.GetString(2440)] == null)) { return new LinePatternRow[0]; }
                return ((LinePatternRow[])(this.GetChildRows(this.Table.ChildRelations[global::StringResources.StringLookup.GetString(2440)])));
            }
            public ProjectFileRow ProjectFileRow {
                get { return ((ProjectFileRow)(this.GetParentRow(this.Table.ParentRelations[global::StringResources.StringLookup.GetString(2560)]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations[global::StringResources.StringLookup.GetString(2560)]); }
            }
            public ProjectInfoParameterRow[] GetProjectInfoParameterRows() {
                if ((this.Table.ChildRelations[global::StringResources.StringLookup.GetString(2632)] == null)) { return new ProjectInfoParameterRow[0]; }
                return ((ProjectInfoParameterRow[])(this.GetChildRows(this.Table.ChildRelations[global::StringResources.StringLookup.GetString(2632)])));
            }
            public ProjectParameterDefinitionRow[] GetProjectParameterDefinitionRows() {
                if ((this.Table.ChildRelations[global::StringResources.StringLookup.GetString(2836)] == null)) { return new ProjectParameterDefinitionRow[0]; }
                return ((ProjectParameterDefinitionRow[])(this.GetChildRows(this.Table.ChildRelations[global::StringResources.StringLookup.GetString(2836)])));
            }
            public ProjectUnusedItemRow[] GetProjectUnusedItemRows() {
                if ((this.Table.ChildRelations[global::StringResources.StringLookup.GetString(2938)] == null)) { return new ProjectUnusedItemRow[0]; }
                return ((ProjectUnusedItemRow[])(this.GetChildRows(this.Table.ChildRelations[global::StringResources.StringLookup.GetString(2938)])));
            }
            public ScheduleRow[] GetScheduleRows() {
                if ((this.Table.ChildRelations[global::StringResources.StringLookup.GetString(3024)] == null)) { return new ScheduleRow[0]; }
                return ((ScheduleRow[])(this.GetChildRows(this.Table.ChildRelations[global::StringResources.StringLookup.GetString(3024)])));
            }
            public WarningRow[] GetWarningRows() {
                if ((this.Table.ChildRelations[global::StringResources.StringLookup.GetString(3260)] == null)) { return new WarningRow[0]; }
                return ((WarningRow[])(this.GetChildRows(this.Table.ChildRelations[global::StringResources.StringLookup.GetString(3260)])));
            }
            public WorksetRow[] GetWorksetRows() {
                if ((this.Table.ChildRelations[global::StringResources.StringLookup.GetString(3364)] == null)) { return new WorksetRow[0]; }
                return ((WorksetRow[])(this.GetChildRows(this.Table.ChildRelations[global::StringResources.StringLookup.GetString(3364)])));
            }
        }
        public class ProjectFileSnapshotRowChangeEvent : global::System.EventArgs {
            private ProjectFileSnapshotRow eventRow;
            private DataRowAction eventAction;
            public ProjectFileSnapshotRowChangeEvent(ProjectFileSnapshotRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectFileSnapshotRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectInfoParameterDataTable : global::System.Data.TypedTableBase<ProjectInfoParameterRow> {
            private DataColumn columnProjectFileSnapshotID;
            public event ProjectInfoParameterRowChangeEventHandler ProjectInfoParameterRowChanging;
            public event ProjectInfoParameterRowChangeEventHandler ProjectInfoParameterRowChanged;
            public event ProjectInfoParameterRowChangeEventHandler ProjectInfoParameterRowDeleting;
            public event ProjectInfoParameterRowChangeEventHandler ProjectInfoParameterRowDeleted;
            public ProjectInfoParameterDataTable() {
                this.TableName = global::StringResources.StringLookup.GetString(770);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectInfoParameterDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectInfoParameterRow this[int index] { get { return ((ProjectInfoParameterRow)(this.Rows[index])); } }
            public void AddProjectInfoParameterRow(ProjectInfoParameterRow row) { this.Rows.Add(row); }
            public override DataTable Clone() {
                ProjectInfoParameterDataTable cln = ((ProjectInfoParameterDataTable)(base.Clone()));
                cln.BindColumns();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectInfoParameterDataTable(); }
            internal void BindColumns() {
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
            }
            private void InitClass() {
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
            }
            public ProjectInfoParameterRow NewProjectInfoParameterRow() { return ((ProjectInfoParameterRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectInfoParameterRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectInfoParameterRow); }
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ProjectInfoParameterRowChanged != null)) { this.ProjectInfoParameterRowChanged(this, new ProjectInfoParameterRowChangeEvent(((ProjectInfoParameterRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ProjectInfoParameterRowChanging != null)) { this.ProjectInfoParameterRowChanging(this, new ProjectInfoParameterRowChangeEvent(((ProjectInfoParameterRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ProjectInfoParameterRowDeleted != null)) { this.ProjectInfoParameterRowDeleted(this, new ProjectInfoParameterRowChangeEvent(((ProjectInfoParameterRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ProjectInfoParameterRowDeleting != null)) { this.ProjectInfoParameterRowDeleting(this, new ProjectInfoParameterRowChangeEvent(((ProjectInfoParameterRow)(e.Row)), e.Action)); }
            }
            public void RemoveProjectInfoParameterRow(ProjectInfoParameterRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectInfoParameterRow : DataRow {
            private ProjectInfoParameterDataTable projectInfoParameterTable;
            internal ProjectInfoParameterRow(DataRowBuilder rb) : base(rb) { this.projectInfoParameterTable = ((ProjectInfoParameterDataTable)(this.Table)); }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.projectInfoParameterTable.ProjectFileSnapshotIDColumn); } set { this[this.projectInfoParameterTable.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.projectInfoParameterTable.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.projectInfoParameterTable.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public ProjectFileSnapshotRow ProjectFileSnapshotRow {
                get { return ((ProjectFileSnapshotRow)(this.GetParentRow(this.Table.ParentRelations[global::StringResources.StringLookup.GetString(2632)]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations[global::StringResources.StringLookup.GetString(2632)]); }
            }
        }
        public class ProjectInfoParameterRowChangeEvent : global::System.EventArgs {
            private ProjectInfoParameterRow eventRow;
            private DataRowAction eventAction;
            public ProjectInfoParameterRowChangeEvent(ProjectInfoParameterRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectInfoParameterRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectParameterCategoryDataTable : global::System.Data.TypedTableBase<ProjectParameterCategoryRow> {
            private DataColumn columnProjectParameterDefinitionID;
            public event ProjectParameterCategoryRowChangeEventHandler ProjectParameterCategoryRowChanging;
            public event ProjectParameterCategoryRowChangeEventHandler ProjectParameterCategoryRowChanged;
            public event ProjectParameterCategoryRowChangeEventHandler ProjectParameterCategoryRowDeleting;
            public event ProjectParameterCategoryRowChangeEventHandler ProjectParameterCategoryRowDeleted;
            public ProjectParameterCategoryDataTable() {
                this.TableName = global::StringResources.StringLookup.GetString(814);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectParameterCategoryDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            public DataColumn ProjectParameterDefinitionIDColumn { get { return this.columnProjectParameterDefinitionID; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectParameterCategoryRow this[int index] { get { return ((ProjectParameterCategoryRow)(this.Rows[index])); } }
            public void AddProjectParameterCategoryRow(ProjectParameterCategoryRow row) { this.Rows.Add(row); }
            public override DataTable Clone() {
                ProjectParameterCategoryDataTable cln = ((ProjectParameterCategoryDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectParameterCategoryDataTable(); }
            internal void InitVars() {
                this.columnProjectParameterDefinitionID = this.Columns["ProjectParameterDefinitionID"];
            }
            private void InitClass() {
                this.columnProjectParameterDefinitionID = new DataColumn("ProjectParameterDefinitionID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectParameterDefinitionID);
            }
            public ProjectParameterCategoryRow NewProjectParameterCategoryRow() { return ((ProjectParameterCategoryRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectParameterCategoryRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectParameterCategoryRow); }
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ProjectParameterCategoryRowChanged != null)) { this.ProjectParameterCategoryRowChanged(this, new ProjectParameterCategoryRowChangeEvent(((ProjectParameterCategoryRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ProjectParameterCategoryRowChanging != null)) { this.ProjectParameterCategoryRowChanging(this, new ProjectParameterCategoryRowChangeEvent(((ProjectParameterCategoryRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ProjectParameterCategoryRowDeleted != null)) { this.ProjectParameterCategoryRowDeleted(this, new ProjectParameterCategoryRowChangeEvent(((ProjectParameterCategoryRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ProjectParameterCategoryRowDeleting != null)) { this.ProjectParameterCategoryRowDeleting(this, new ProjectParameterCategoryRowChangeEvent(((ProjectParameterCategoryRow)(e.Row)), e.Action)); }
            }
            public void RemoveProjectParameterCategoryRow(ProjectParameterCategoryRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectParameterCategoryRow : DataRow {
            private ProjectParameterCategoryDataTable projectParameterCategoryTable;
            internal ProjectParameterCategoryRow(DataRowBuilder rb) : base(rb) { this.projectParameterCategoryTable = ((ProjectParameterCategoryDataTable)(this.Table)); }
            public global::System.Guid ProjectParameterDefinitionID { get { return ColumnValue<global::System.Guid>(this, this.projectParameterCategoryTable.ProjectParameterDefinitionIDColumn); } set { this[this.projectParameterCategoryTable.ProjectParameterDefinitionIDColumn] = value; } }
            public bool IsProjectParameterDefinitionIDNull() { return this.IsNull(this.projectParameterCategoryTable.ProjectParameterDefinitionIDColumn); }
            public void SetProjectParameterDefinitionIDNull() { this[this.projectParameterCategoryTable.ProjectParameterDefinitionIDColumn] = global::System.Convert.DBNull; }
            public ProjectParameterDefinitionRow ProjectParameterDefinitionRow {
                get { return ((ProjectParameterDefinitionRow)(this.GetParentRow(this.Table.ParentRelations[global::StringResources.StringLookup.GetString(2722)]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations[global::StringResources.StringLookup.GetString(2722)]); }
            }
        }
        public class ProjectParameterCategoryRowChangeEvent : global::System.EventArgs {
            private ProjectParameterCategoryRow eventRow;
            private DataRowAction eventAction;
            public ProjectParameterCategoryRowChangeEvent(ProjectParameterCategoryRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectParameterCategoryRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectParameterDefinitionDataTable : global::System.Data.TypedTableBase<ProjectParameterDefinitionRow> {
            private DataColumn columnID;
            private DataColumn columnProjectFileSnapshotID;
            public event ProjectParameterDefinitionRowChangeEventHandler ProjectParameterDefinitionRowChanging;
            public event ProjectParameterDefinitionRowChangeEventHandler ProjectParameterDefinitionRowChanged;
            public event ProjectParameterDefinitionRowChangeEventHandler ProjectParameterDefinitionRowDeleting;
            public event ProjectParameterDefinitionRowChangeEventHandler ProjectParameterDefinitionRowDeleted;
            public ProjectParameterDefinitionDataTable() {
                this.TableName = global::StringResources.StringLookup.GetString(866);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectParameterDefinitionDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectParameterDefinitionRow this[int index] { get { return ((ProjectParameterDefinitionRow)(this.Rows[index])); } }
            public void AddProjectParameterDefinitionRow(ProjectParameterDefinitionRow row) { this.Rows.Add(row); }
            public ProjectParameterDefinitionRow FindByID(global::System.Guid ID) { return ((ProjectParameterDefinitionRow)(this.Rows.Find(new object[] { ID }))); }
            public override DataTable Clone() {
                ProjectParameterDefinitionDataTable cln = ((ProjectParameterDefinitionDataTable)(base.Clone()));
                cln.InitColumns();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectParameterDefinitionDataTable(); }
            internal void InitColumns() {
                this.columnID = this.Columns["ID"];
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
            }
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
            }
            public ProjectParameterDefinitionRow NewProjectParameterDefinitionRow() { return ((ProjectParameterDefinitionRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectParameterDefinitionRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectParameterDefinitionRow); }
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ProjectParameterDefinitionRowChanged != null)) { this.ProjectParameterDefinitionRowChanged(this, new ProjectParameterDefinitionRowChangeEvent(((ProjectParameterDefinitionRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ProjectParameterDefinitionRowChanging != null)) { this.ProjectParameterDefinitionRowChanging(this, new ProjectParameterDefinitionRowChangeEvent(((ProjectParameterDefinitionRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ProjectParameterDefinitionRowDeleted != null)) { this.ProjectParameterDefinitionRowDeleted(this, new ProjectParameterDefinitionRowChangeEvent(((ProjectParameterDefinitionRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ProjectParameterDefinitionRowDeleting != null)) { this.ProjectParameterDefinitionRowDeleting(this, new ProjectParameterDefinitionRowChangeEvent(((ProjectParameterDefinitionRow)(e.Row)), e.Action)); }
            }
            public void RemoveProjectParameterDefinitionRow(ProjectParameterDefinitionRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectParameterDefinitionRow : DataRow {
            private ProjectParameterDefinitionDataTable projectParameterDefinitionTable;
            internal ProjectParameterDefinitionRow(DataRowBuilder rb) : base(rb) { this.projectParameterDefinitionTable = ((ProjectParameterDefinitionDataTable)(this.Table)); }
            public global::System.Guid ID { get { return ColumnValue<global::System.Guid>(this, this.projectParameterDefinitionTable.IDColumn); } set { this[this.projectParameterDefinitionTable.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.projectParameterDefinitionTable.IDColumn); }
            public void SetIDNull() { this[this.projectParameterDefinitionTable.IDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.projectParameterDefinitionTable.ProjectFileSnapshotIDColumn); } set { this[this.projectParameterDefinitionTable.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.projectParameterDefinitionTable.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.projectParameterDefinitionTable.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public ProjectParameterCategoryRow[] GetProjectParameterCategoryRows() {
                if ((this.Table.ChildRelations[global::StringResources.StringLookup.GetString(2722)] == null)) { return new ProjectParameterCategoryRow[0]; }
                return ((ProjectParameterCategoryRow[])(this.GetChildRows(this.Table.ChildRelations[global::StringResources.StringLookup.GetString(2722)])));
            }
            public ProjectFileSnapshotRow ProjectFileSnapshotRow {
                get { return ((ProjectFileSnapshotRow)(this.GetParentRow(this.Table.ParentRelations[global::StringResources.StringLookup.GetString(2836)]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations[global::StringResources.StringLookup.GetString(2836)]); }
            }
        }
        public class ProjectParameterDefinitionRowChangeEvent : global::System.EventArgs {
            private ProjectParameterDefinitionRow eventRow;
            private DataRowAction eventAction;
            public ProjectParameterDefinitionRowChangeEvent(ProjectParameterDefinitionRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectParameterDefinitionRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ProjectUnusedItemDataTable : global::System.Data.TypedTableBase<ProjectUnusedItemRow> {
            private DataColumn columnProjectFileSnapshotID;
            public event ProjectUnusedItemRowChangeEventHandler ProjectUnusedItemRowChanging;
            public event ProjectUnusedItemRowChangeEventHandler ProjectUnusedItemRowChanged;
            public event ProjectUnusedItemRowChangeEventHandler ProjectUnusedItemRowDeleting;
            public event ProjectUnusedItemRowChangeEventHandler ProjectUnusedItemRowDeleted;
            public ProjectUnusedItemDataTable() {
                this.TableName = global::StringResources.StringLookup.GetString(922);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ProjectUnusedItemDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public int Count { get { return this.Rows.Count; } }
            public ProjectUnusedItemRow this[int index] { get { return ((ProjectUnusedItemRow)(this.Rows[index])); } }
            public void AddProjectUnusedItemRow(ProjectUnusedItemRow row) { this.Rows.Add(row); }
            public override DataTable Clone() {
                ProjectUnusedItemDataTable cln = ((ProjectUnusedItemDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ProjectUnusedItemDataTable(); }
            internal void InitVars() {
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
            }
            private void InitClass() {
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
            }
            public ProjectUnusedItemRow NewProjectUnusedItemRow() { return ((ProjectUnusedItemRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectUnusedItemRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ProjectUnusedItemRow); }
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ProjectUnusedItemRowChanged != null)) { this.ProjectUnusedItemRowChanged(this, new ProjectUnusedItemRowChangeEvent(((ProjectUnusedItemRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ProjectUnusedItemRowChanging != null)) { this.ProjectUnusedItemRowChanging(this, new ProjectUnusedItemRowChangeEvent(((ProjectUnusedItemRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ProjectUnusedItemRowDeleted != null)) { this.ProjectUnusedItemRowDeleted(this, new ProjectUnusedItemRowChangeEvent(((ProjectUnusedItemRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ProjectUnusedItemRowDeleting != null)) { this.ProjectUnusedItemRowDeleting(this, new ProjectUnusedItemRowChangeEvent(((ProjectUnusedItemRow)(e.Row)), e.Action)); }
            }
            public void RemoveProjectUnusedItemRow(ProjectUnusedItemRow row) { this.Rows.Remove(row); }
        }
        public partial class ProjectUnusedItemRow : DataRow {
            private ProjectUnusedItemDataTable projectUnusedItemTable;
            internal ProjectUnusedItemRow(DataRowBuilder rb) : base(rb) { this.projectUnusedItemTable = ((ProjectUnusedItemDataTable)(this.Table)); }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.projectUnusedItemTable.ProjectFileSnapshotIDColumn); } set { this[this.projectUnusedItemTable.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.projectUnusedItemTable.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.projectUnusedItemTable.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public ProjectFileSnapshotRow ProjectFileSnapshotRow {
                get { return ((ProjectFileSnapshotRow)(this.GetParentRow(this.Table.ParentRelations[global::StringResources.StringLookup.GetString(2938)]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations[global::StringResources.StringLookup.GetString(2938)]); }
            }
        }
        public class ProjectUnusedItemRowChangeEvent : global::System.EventArgs {
            private ProjectUnusedItemRow eventRow;
            private DataRowAction eventAction;
            public ProjectUnusedItemRowChangeEvent(ProjectUnusedItemRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ProjectUnusedItemRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ScheduleDataTable : global::System.Data.TypedTableBase<ScheduleRow> {
            private DataColumn columnProjectFileSnapshotID;
            private DataColumn columnID;
            public event ScheduleRowChangeEventHandler ScheduleRowChanging;
            public event ScheduleRowChangeEventHandler ScheduleRowChanged;
            public event ScheduleRowChangeEventHandler ScheduleRowDeleting;
            public event ScheduleRowChangeEventHandler ScheduleRowDeleted;
            public ScheduleDataTable() {
                this.TableName = global::StringResources.StringLookup.GetString(960);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ScheduleDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public DataColumn IDColumn { get { return this.columnID; } }
            public int Count { get { return this.Rows.Count; } }
            public ScheduleRow this[int index] { get { return ((ScheduleRow)(this.Rows[index])); } }
            public void AddScheduleRow(ScheduleRow row) { this.Rows.Add(row); }
            public ScheduleRow FindByID(global::System.Guid ID) { return ((ScheduleRow)(this.Rows.Find(new object[] { ID }))); }
            public override DataTable Clone() {
                ScheduleDataTable cln = ((ScheduleDataTable)(base.Clone()));
                cln.BindColumns();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ScheduleDataTable(); }
            internal void BindColumns() {
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
                this.columnID = this.Columns["ID"];
            }
            private void InitClass() {
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.columnID = new DataColumn("ID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
            }
            public ScheduleRow NewScheduleRow() { return ((ScheduleRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ScheduleRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ScheduleRow); }
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ScheduleRowChanged != null)) { this.ScheduleRowChanged(this, new ScheduleRowChangeEvent(((ScheduleRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ScheduleRowChanging != null)) { this.ScheduleRowChanging(this, new ScheduleRowChangeEvent(((ScheduleRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ScheduleRowDeleted != null)) { this.ScheduleRowDeleted(this, new ScheduleRowChangeEvent(((ScheduleRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ScheduleRowDeleting != null)) { this.ScheduleRowDeleting(this, new ScheduleRowChangeEvent(((ScheduleRow)(e.Row)), e.Action)); }
            }
            public void RemoveScheduleRow(ScheduleRow row) { this.Rows.Remove(row); }
        }
        public partial class ScheduleRow : DataRow {
            private ScheduleDataTable scheduleTable;
            internal ScheduleRow(DataRowBuilder rb) : base(rb) { this.scheduleTable = ((ScheduleDataTable)(this.Table)); }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.scheduleTable.ProjectFileSnapshotIDColumn); } set { this[this.scheduleTable.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.scheduleTable.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.scheduleTable.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ID { get { return ColumnValue<global::System.Guid>(this, this.scheduleTable.IDColumn); } set { this[this.scheduleTable.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.scheduleTable.IDColumn); }
            public void SetIDNull() { this[this.scheduleTable.IDColumn] = global::System.Convert.DBNull; }
            public ProjectFileSnapshotRow ProjectFileSnapshotRow {
                get { return ((ProjectFileSnapshotRow)(this.GetParentRow(this.Table.ParentRelations[global::StringResources.StringLookup.GetString(3024)]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations[global::StringResources.StringLookup.GetString(3024)]); }
            }
            public ScheduleFieldRow[] GetScheduleFieldRows() {
                if ((this.Table.ChildRelations[global::StringResources.StringLookup.GetString(3090)] == null)) { return new ScheduleFieldRow[0]; }
                return ((ScheduleFieldRow[])(this.GetChildRows(this.Table.ChildRelations[global::StringResources.StringLookup.GetString(3090)])));
            }
        }
        public class ScheduleRowChangeEvent : global::System.EventArgs {
            private ScheduleRow eventRow;
            private DataRowAction eventAction;
            public ScheduleRowChangeEvent(ScheduleRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ScheduleRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ScheduleFieldDataTable : global::System.Data.TypedTableBase<ScheduleFieldRow> {
            private DataColumn columnScheduleID;
            public event ScheduleFieldRowChangeEventHandler ScheduleFieldRowChanging;
            public event ScheduleFieldRowChangeEventHandler ScheduleFieldRowChanged;
            public event ScheduleFieldRowChangeEventHandler ScheduleFieldRowDeleting;
            public event ScheduleFieldRowChangeEventHandler ScheduleFieldRowDeleted;
            public ScheduleFieldDataTable() {
                this.TableName = global::StringResources.StringLookup.GetString(980);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ScheduleFieldDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            public DataColumn ScheduleIDColumn { get { return this.columnScheduleID; } }
            public int Count { get { return this.Rows.Count; } }
            public ScheduleFieldRow this[int index] { get { return ((ScheduleFieldRow)(this.Rows[index])); } }
            public void AddScheduleFieldRow(ScheduleFieldRow row) { this.Rows.Add(row); }
            public override DataTable Clone() {
                ScheduleFieldDataTable cln = ((ScheduleFieldDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ScheduleFieldDataTable(); }
            internal void InitVars() {
                this.columnScheduleID = this.Columns["ScheduleID"];
            }
            private void InitClass() {
                this.columnScheduleID = new DataColumn("ScheduleID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnScheduleID);
            }
            public ScheduleFieldRow NewScheduleFieldRow() { return ((ScheduleFieldRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ScheduleFieldRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ScheduleFieldRow); }
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ScheduleFieldRowChanged != null)) { this.ScheduleFieldRowChanged(this, new ScheduleFieldRowChangeEvent(((ScheduleFieldRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ScheduleFieldRowChanging != null)) { this.ScheduleFieldRowChanging(this, new ScheduleFieldRowChangeEvent(((ScheduleFieldRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ScheduleFieldRowDeleted != null)) { this.ScheduleFieldRowDeleted(this, new ScheduleFieldRowChangeEvent(((ScheduleFieldRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ScheduleFieldRowDeleting != null)) { this.ScheduleFieldRowDeleting(this, new ScheduleFieldRowChangeEvent(((ScheduleFieldRow)(e.Row)), e.Action)); }
            }
            public void RemoveScheduleFieldRow(ScheduleFieldRow row) { this.Rows.Remove(row); }
        }
        public partial class ScheduleFieldRow : DataRow {
            private ScheduleFieldDataTable scheduleFieldTable;
            internal ScheduleFieldRow(DataRowBuilder rb) : base(rb) { this.scheduleFieldTable = ((ScheduleFieldDataTable)(this.Table)); }
            public global::System.Guid ScheduleID { get { return ColumnValue<global::System.Guid>(this, this.scheduleFieldTable.ScheduleIDColumn); } set { this[this.scheduleFieldTable.ScheduleIDColumn] = value; } }
            public bool IsScheduleIDNull() { return this.IsNull(this.scheduleFieldTable.ScheduleIDColumn); }
            public void SetScheduleIDNull() { this[this.scheduleFieldTable.ScheduleIDColumn] = global::System.Convert.DBNull; }
            public ScheduleRow ScheduleRow {
                get { return ((ScheduleRow)(this.GetParentRow(this.Table.ParentRelations[global::StringResources.StringLookup.GetString(3090)]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations[global::StringResources.StringLookup.GetString(3090)]); }
            }
        }
        public class ScheduleFieldRowChangeEvent : global::System.EventArgs {
            private ScheduleFieldRow eventRow;
            private DataRowAction eventAction;
            public ScheduleFieldRowChangeEvent(ScheduleFieldRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ScheduleFieldRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class WarningDataTable : global::System.Data.TypedTableBase<WarningRow> {
            private DataColumn columnElementInstanceID;
            private DataColumn columnLevelElementInstanceID;
            private DataColumn columnProjectFileSnapshotID;
            private DataColumn columnWorksetID;
            public event WarningRowChangeEventHandler WarningRowChanging;
            public event WarningRowChangeEventHandler WarningRowChanged;
            public event WarningRowChangeEventHandler WarningRowDeleting;
            public event WarningRowChangeEventHandler WarningRowDeleted;
            public WarningDataTable() {
                this.TableName = global::StringResources.StringLookup.GetString(1010);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal WarningDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            public DataColumn ElementInstanceIDColumn { get { return this.columnElementInstanceID; } }
            public DataColumn LevelElementInstanceIDColumn { get { return this.columnLevelElementInstanceID; } }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public DataColumn WorksetIDColumn { get { return this.columnWorksetID; } }
            public int Count { get { return this.Rows.Count; } }
            public WarningRow this[int index] { get { return ((WarningRow)(this.Rows[index])); } }
            public void AddWarningRow(WarningRow row) { this.Rows.Add(row); }
            public override DataTable Clone() {
                WarningDataTable cln = ((WarningDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new WarningDataTable(); }
            internal void InitVars() {
                this.columnElementInstanceID = this.Columns["ElementInstanceID"];
                this.columnLevelElementInstanceID = this.Columns["LevelElementInstanceID"];
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
                this.columnWorksetID = this.Columns["WorksetID"];
            }
            private void InitClass() {
                this.columnElementInstanceID = new DataColumn("ElementInstanceID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnElementInstanceID);
                this.columnLevelElementInstanceID = new DataColumn("LevelElementInstanceID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnLevelElementInstanceID);
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.columnWorksetID = new DataColumn("WorksetID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnWorksetID);
            }
            public WarningRow NewWarningRow() { return ((WarningRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new WarningRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(WarningRow); }
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.WarningRowChanged != null)) { this.WarningRowChanged(this, new WarningRowChangeEvent(((WarningRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.WarningRowChanging != null)) { this.WarningRowChanging(this, new WarningRowChangeEvent(((WarningRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.WarningRowDeleted != null)) { this.WarningRowDeleted(this, new WarningRowChangeEvent(((WarningRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.WarningRowDeleting != null)) { this.WarningRowDeleting(this, new WarningRowChangeEvent(((WarningRow)(e.Row)), e.Action)); }
            }
            public void RemoveWarningRow(WarningRow row) { this.Rows.Remove(row); }
        }
        public partial class WarningRow : DataRow {
            private WarningDataTable warningTable;
            internal WarningRow(DataRowBuilder rb) : base(rb) { this.warningTable = ((WarningDataTable)(this.Table)); }
            public global::System.Guid ElementInstanceID { get { return ColumnValue<global::System.Guid>(this, this.warningTable.ElementInstanceIDColumn); } set { this[this.warningTable.ElementInstanceIDColumn] = value; } }
            public bool IsElementInstanceIDNull() { return this.IsNull(this.warningTable.ElementInstanceIDColumn); }
            public void SetElementInstanceIDNull() { this[this.warningTable.ElementInstanceIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid LevelElementInstanceID { get { return ColumnValue<global::System.Guid>(this, this.warningTable.LevelElementInstanceIDColumn); } set { this[this.warningTable.LevelElementInstanceIDColumn] = value; } }
            public bool IsLevelElementInstanceIDNull() { return this.IsNull(this.warningTable.LevelElementInstanceIDColumn); }
            public void SetLevelElementInstanceIDNull() { this[this.warningTable.LevelElementInstanceIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.warningTable.ProjectFileSnapshotIDColumn); } set { this[this.warningTable.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.warningTable.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.warningTable.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid WorksetID { get { return ColumnValue<global::System.Guid>(this, this.warningTable.WorksetIDColumn); } set { this[this.warningTable.WorksetIDColumn] = value; } }
            public bool IsWorksetIDNull() { return this.IsNull(this.warningTable.WorksetIDColumn); }
            public void SetWorksetIDNull() { this[this.warningTable.WorksetIDColumn] = global::System.Convert.DBNull; }
            public ElementInstanceRow ElementInstanceRowByElementInstanceID {
                get { return ((ElementInstanceRow)(this.GetParentRow(this.Table.ParentRelations[global::StringResources.StringLookup.GetString(3146)]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations[global::StringResources.StringLookup.GetString(3146)]); }
            }
            public ElementInstanceRow ElementInstanceRowByLevelElementInstanceID {
                get { return ((ElementInstanceRow)(this.GetParentRow(this.Table.ParentRelations[global::StringResources.StringLookup.GetString(3202)]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations[global::StringResources.StringLookup.GetString(3202)]); }
            }
            public ProjectFileSnapshotRow ProjectFileSnapshotRow {
                get { return ((ProjectFileSnapshotRow)(this.GetParentRow(this.Table.ParentRelations[global::StringResources.StringLookup.GetString(3260)]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations[global::StringResources.StringLookup.GetString(3260)]); }
            }
            public WorksetRow WorksetRow {
                get { return ((WorksetRow)(this.GetParentRow(this.Table.ParentRelations[global::StringResources.StringLookup.GetString(3324)]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations[global::StringResources.StringLookup.GetString(3324)]); }
            }
        }
        public class WarningRowChangeEvent : global::System.EventArgs {
            private WarningRow eventRow;
            private DataRowAction eventAction;
            public WarningRowChangeEvent(WarningRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public WarningRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class WorksetDataTable : global::System.Data.TypedTableBase<WorksetRow> {
            private DataColumn columnID;
            private DataColumn columnProjectFileSnapshotID;
            public event WorksetRowChangeEventHandler WorksetRowChanging;
            public event WorksetRowChangeEventHandler WorksetRowChanged;
            public event WorksetRowChangeEventHandler WorksetRowDeleting;
            public event WorksetRowChangeEventHandler WorksetRowDeleted;
            public WorksetDataTable() {
                this.TableName = global::StringResources.StringLookup.GetString(1028);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal WorksetDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ProjectFileSnapshotIDColumn { get { return this.columnProjectFileSnapshotID; } }
            public int Count { get { return this.Rows.Count; } }
            public WorksetRow this[int index] { get { return ((WorksetRow)(this.Rows[index])); } }
            public void AddWorksetRow(WorksetRow row) { this.Rows.Add(row); }
            public WorksetRow FindByID(global::System.Guid ID) { return ((WorksetRow)(this.Rows.Find(new object[] { ID }))); }
            public override DataTable Clone() {
                WorksetDataTable cln = ((WorksetDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new WorksetDataTable(); }
            internal void InitVars() {
                this.columnID = this.Columns["ID"];
                this.columnProjectFileSnapshotID = this.Columns["ProjectFileSnapshotID"];
            }
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.columnProjectFileSnapshotID = new DataColumn("ProjectFileSnapshotID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnProjectFileSnapshotID);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
            }
            public WorksetRow NewWorksetRow() { return ((WorksetRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new WorksetRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(WorksetRow); }
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.WorksetRowChanged != null)) { this.WorksetRowChanged(this, new WorksetRowChangeEvent(((WorksetRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.WorksetRowChanging != null)) { this.WorksetRowChanging(this, new WorksetRowChangeEvent(((WorksetRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.WorksetRowDeleted != null)) { this.WorksetRowDeleted(this, new WorksetRowChangeEvent(((WorksetRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.WorksetRowDeleting != null)) { this.WorksetRowDeleting(this, new WorksetRowChangeEvent(((WorksetRow)(e.Row)), e.Action)); }
            }
            public void RemoveWorksetRow(WorksetRow row) { this.Rows.Remove(row); }
        }
        public partial class WorksetRow : DataRow {
            private WorksetDataTable worksetTable;
            internal WorksetRow(DataRowBuilder rb) : base(rb) { this.worksetTable = ((WorksetDataTable)(this.Table)); }
            public global::System.Guid ID { get { return ColumnValue<global::System.Guid>(this, this.worksetTable.IDColumn); } set { this[this.worksetTable.IDColumn] = value; } }
            public bool IsIDNull() { return this.IsNull(this.worksetTable.IDColumn); }
            public void SetIDNull() { this[this.worksetTable.IDColumn] = global::System.Convert.DBNull; }
            public global::System.Guid ProjectFileSnapshotID { get { return ColumnValue<global::System.Guid>(this, this.worksetTable.ProjectFileSnapshotIDColumn); } set { this[this.worksetTable.ProjectFileSnapshotIDColumn] = value; } }
            public bool IsProjectFileSnapshotIDNull() { return this.IsNull(this.worksetTable.ProjectFileSnapshotIDColumn); }
            public void SetProjectFileSnapshotIDNull() { this[this.worksetTable.ProjectFileSnapshotIDColumn] = global::System.Convert.DBNull; }
            public ElementInstanceRow[] GetElementInstanceRows() {
                if ((this.Table.ChildRelations[global::StringResources.StringLookup.GetString(1760)] == null)) { return new ElementInstanceRow[0]; }
                return ((ElementInstanceRow[])(this.GetChildRows(this.Table.ChildRelations[global::StringResources.StringLookup.GetString(1760)])));
            }
            public WarningRow[] GetWarningRows() {
                if ((this.Table.ChildRelations[global::StringResources.StringLookup.GetString(3324)] == null)) { return new WarningRow[0]; }
                return ((WarningRow[])(this.GetChildRows(this.Table.ChildRelations[global::StringResources.StringLookup.GetString(3324)])));
            }
            public ProjectFileSnapshotRow ProjectFileSnapshotRow {
                get { return ((ProjectFileSnapshotRow)(this.GetParentRow(this.Table.ParentRelations[global::StringResources.StringLookup.GetString(3364)]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations[global::StringResources.StringLookup.GetString(3364)]); }
            }
        }
        public class WorksetRowChangeEvent : global::System.EventArgs {
            private WorksetRow eventRow;
            private DataRowAction eventAction;
            public WorksetRowChangeEvent(WorksetRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public WorksetRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ElementTypeConstructionLayerDataTable : global::System.Data.TypedTableBase<ElementTypeConstructionLayerRow> {
            private DataColumn columnElementTypeID;
            public event ElementTypeConstructionLayerRowChangeEventHandler ElementTypeConstructionLayerRowChanging;
            public event ElementTypeConstructionLayerRowChangeEventHandler ElementTypeConstructionLayerRowChanged;
            public event ElementTypeConstructionLayerRowChangeEventHandler ElementTypeConstructionLayerRowDeleting;
            public event ElementTypeConstructionLayerRowChangeEventHandler ElementTypeConstructionLayerRowDeleted;
            public ElementTypeConstructionLayerDataTable() {
                this.TableName = global::StringResources.StringLookup.GetString(1046);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ElementTypeConstructionLayerDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            public DataColumn ElementTypeIDColumn { get { return this.columnElementTypeID; } }
            public int Count { get { return this.Rows.Count; } }
            public ElementTypeConstructionLayerRow this[int index] { get { return ((ElementTypeConstructionLayerRow)(this.Rows[index])); } }
            public void AddElementTypeConstructionLayerRow(ElementTypeConstructionLayerRow row) { this.Rows.Add(row); }
            public override DataTable Clone() {
                ElementTypeConstructionLayerDataTable cln = ((ElementTypeConstructionLayerDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ElementTypeConstructionLayerDataTable(); }
            internal void InitVars() {
                this.columnElementTypeID = this.Columns["ElementTypeID"];
            }
            private void InitClass() {
                this.columnElementTypeID = new DataColumn("ElementTypeID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnElementTypeID);
            }
            public ElementTypeConstructionLayerRow NewElementTypeConstructionLayerRow() { return ((ElementTypeConstructionLayerRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ElementTypeConstructionLayerRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ElementTypeConstructionLayerRow); }
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ElementTypeConstructionLayerRowChanged != null)) { this.ElementTypeConstructionLayerRowChanged(this, new ElementTypeConstructionLayerRowChangeEvent(((ElementTypeConstructionLayerRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ElementTypeConstructionLayerRowChanging != null)) { this.ElementTypeConstructionLayerRowChanging(this, new ElementTypeConstructionLayerRowChangeEvent(((ElementTypeConstructionLayerRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ElementTypeConstructionLayerRowDeleted != null)) { this.ElementTypeConstructionLayerRowDeleted(this, new ElementTypeConstructionLayerRowChangeEvent(((ElementTypeConstructionLayerRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ElementTypeConstructionLayerRowDeleting != null)) { this.ElementTypeConstructionLayerRowDeleting(this, new ElementTypeConstructionLayerRowChangeEvent(((ElementTypeConstructionLayerRow)(e.Row)), e.Action)); }
            }
            public void RemoveElementTypeConstructionLayerRow(ElementTypeConstructionLayerRow row) { this.Rows.Remove(row); }
        }
        public partial class ElementTypeConstructionLayerRow : DataRow {
            private ElementTypeConstructionLayerDataTable elementTypeConstructionLayerTable;
            internal ElementTypeConstructionLayerRow(DataRowBuilder rb) : base(rb) { this.elementTypeConstructionLayerTable = ((ElementTypeConstructionLayerDataTable)(this.Table)); }
            public global::System.Guid ElementTypeID { get { return ColumnValue<global::System.Guid>(this, this.elementTypeConstructionLayerTable.ElementTypeIDColumn); } set { this[this.elementTypeConstructionLayerTable.ElementTypeIDColumn] = value; } }
            public bool IsElementTypeIDNull() { return this.IsNull(this.elementTypeConstructionLayerTable.ElementTypeIDColumn); }
            public void SetElementTypeIDNull() { this[this.elementTypeConstructionLayerTable.ElementTypeIDColumn] = global::System.Convert.DBNull; }
            public ElementTypeRow ElementTypeRow {
                get { return ((ElementTypeRow)(this.GetParentRow(this.Table.ParentRelations[global::StringResources.StringLookup.GetString(3428)]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations[global::StringResources.StringLookup.GetString(3428)]); }
            }
        }
        public class ElementTypeConstructionLayerRowChangeEvent : global::System.EventArgs {
            private ElementTypeConstructionLayerRow eventRow;
            private DataRowAction eventAction;
            public ElementTypeConstructionLayerRowChangeEvent(ElementTypeConstructionLayerRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ElementTypeConstructionLayerRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        public partial class ElementInstanceDimensionSegmentDataTable : global::System.Data.TypedTableBase<ElementInstanceDimensionSegmentRow> {
            private DataColumn columnElementInstanceID;
            public event ElementInstanceDimensionSegmentRowChangeEventHandler ElementInstanceDimensionSegmentRowChanging;
            public event ElementInstanceDimensionSegmentRowChangeEventHandler ElementInstanceDimensionSegmentRowChanged;
            public event ElementInstanceDimensionSegmentRowChangeEventHandler ElementInstanceDimensionSegmentRowDeleting;
            public event ElementInstanceDimensionSegmentRowChangeEventHandler ElementInstanceDimensionSegmentRowDeleted;
            public ElementInstanceDimensionSegmentDataTable() {
                this.TableName = global::StringResources.StringLookup.GetString(1106);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            internal ElementInstanceDimensionSegmentDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            public DataColumn ElementInstanceIDColumn { get { return this.columnElementInstanceID; } }
            public int Count { get { return this.Rows.Count; } }
            public ElementInstanceDimensionSegmentRow this[int index] { get { return ((ElementInstanceDimensionSegmentRow)(this.Rows[index])); } }
            public void AddElementInstanceDimensionSegmentRow(ElementInstanceDimensionSegmentRow row) { this.Rows.Add(row); }
            public override DataTable Clone() {
                ElementInstanceDimensionSegmentDataTable cln = ((ElementInstanceDimensionSegmentDataTable)(base.Clone()));
                cln.InitializeColumns();
                return cln;
            }
            protected override DataTable CreateInstance() { return new ElementInstanceDimensionSegmentDataTable(); }
            internal void InitializeColumns() {
                this.columnElementInstanceID = this.Columns["ElementInstanceID"];
            }
            private void InitClass() {
                this.columnElementInstanceID = new DataColumn("ElementInstanceID", typeof(global::System.Guid), null, MappingType.Element);
                this.Columns.Add(this.columnElementInstanceID);
            }
            public ElementInstanceDimensionSegmentRow NewElementInstanceDimensionSegmentRow() { return ((ElementInstanceDimensionSegmentRow)(this.NewRow())); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ElementInstanceDimensionSegmentRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ElementInstanceDimensionSegmentRow); }
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ElementInstanceDimensionSegmentRowChanged != null)) { this.ElementInstanceDimensionSegmentRowChanged(this, new ElementInstanceDimensionSegmentRowChangeEvent(((ElementInstanceDimensionSegmentRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ElementInstanceDimensionSegmentRowChanging != null)) { this.ElementInstanceDimensionSegmentRowChanging(this, new ElementInstanceDimensionSegmentRowChangeEvent(((ElementInstanceDimensionSegmentRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ElementInstanceDimensionSegmentRowDeleted != null)) { this.ElementInstanceDimensionSegmentRowDeleted(this, new ElementInstanceDimensionSegmentRowChangeEvent(((ElementInstanceDimensionSegmentRow)(e.Row)), e.Action)); }
            }
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ElementInstanceDimensionSegmentRowDeleting != null)) { this.ElementInstanceDimensionSegmentRowDeleting(this, new ElementInstanceDimensionSegmentRowChangeEvent(((ElementInstanceDimensionSegmentRow)(e.Row)), e.Action)); }
            }
            public void RemoveElementInstanceDimensionSegmentRow(ElementInstanceDimensionSegmentRow row) { this.Rows.Remove(row); }
        }
        public partial class ElementInstanceDimensionSegmentRow : DataRow {
            private ElementInstanceDimensionSegmentDataTable elementInstanceDimensionSegmentTable;
            internal ElementInstanceDimensionSegmentRow(DataRowBuilder rb) : base(rb) { this.elementInstanceDimensionSegmentTable = ((ElementInstanceDimensionSegmentDataTable)(this.Table)); }
            public global::System.Guid ElementInstanceID { get { return ColumnValue<global::System.Guid>(this, this.elementInstanceDimensionSegmentTable.ElementInstanceIDColumn); } set { this[this.elementInstanceDimensionSegmentTable.ElementInstanceIDColumn] = value; } }
            public bool IsElementInstanceIDNull() { return this.IsNull(this.elementInstanceDimensionSegmentTable.ElementInstanceIDColumn); }
            public void SetElementInstanceIDNull() { this[this.elementInstanceDimensionSegmentTable.ElementInstanceIDColumn] = global::System.Convert.DBNull; }
            public ElementInstanceRow ElementInstanceRow {
                get { return ((ElementInstanceRow)(this.GetParentRow(this.Table.ParentRelations[global::StringResources.StringLookup.GetString(3518)]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations[global::StringResources.StringLookup.GetString(3518)]); }
            }
        }
        public class ElementInstanceDimensionSegmentRowChangeEvent : global::System.EventArgs {
            private ElementInstanceDimensionSegmentRow eventRow;
            private DataRowAction eventAction;
            public ElementInstanceDimensionSegmentRowChangeEvent(ElementInstanceDimensionSegmentRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ElementInstanceDimensionSegmentRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
    }
}
