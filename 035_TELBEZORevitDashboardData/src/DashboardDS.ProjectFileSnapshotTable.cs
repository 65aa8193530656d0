/*
 * Defines the columns of one typed DataTable of project file snapshot rows inside the DashboardDS
 * typed DataSet, and turns its generic row events into typed ones. InitClass builds each
 * DataColumn with its CLR type and adds it to the table in a fixed order. It then sets the key
 * constraint, the null rules and the string length limits. InitVars instead rebinds the same
 * column fields by name to columns that already sit in the table. Both methods get each column
 * name from the same lookup call with the same integer key, so the two must stay in step. New rows
 * come from NewRow, which routes to NewRowFromBuilder, and changes reach subscribers through the
 * ProjectFileSnapshotRowChanged and ProjectFileSnapshotRowChanging events.
 */
namespace TELBEZO.Revit.DashboardData {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("DashboardDS")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class DashboardDS : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class ProjectFileSnapshotDataTable : global::System.Data.TypedTableBase<ProjectFileSnapshotRow> {
            /// <summary>
            /// Points each column field at the column of that name already in base.Columns and
            /// creates nothing. The DataColumnCollection string indexer returns null when no column
            /// has the name. A mismatch therefore leaves that field null, and the first typed
            /// access through it fails instead of this method. It can only run once the columns
            /// exist in the collection.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            internal void InitVars() {
                // Each integer key here is the same one InitClass uses for the same column.
                // Changing a key in one method without the other makes the names differ, and
                // InitVars then binds null.
                this.columnSnapshotId = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(15864))];
                this.columnProjectId = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(24852))];
                this.columnUploadedUtc = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(24882))];
                this.columnDisciplineLabel = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(24910))];
                this.columnSourceFilePath = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(24938))];
                this.columnFileSizeBytes = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(24966))];
                this.columnLastWriteUtc = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25000))];
                this.columnFileCreationDateTime = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(23942))];
                this.columnSaveAsIntervalMinutes = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25028))];
                this.columnLastSaveAsUtc = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25080))];
                this.columnSaveAsCount = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25134))];
                this.columnLastManualSaveUtc = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25192))];
                this.columnSnapshotSource = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25242))];
                this.columnUniqueModelIdentifier = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25290))];
                this.columnCentralModelPath = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25310))];
                this.columnWorksetCount = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25342))];
                this.columnWarningCount = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25400))];
                this.columnPublishNumber = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25454))];
                this.columnModelGuidFromFile = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25494))];
                this.columnWorksetDataTimestamp = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25540))];
                this.columnCentralModelLocationProtocol = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25576))];
                this.columnCentralModelLocationServer = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25612))];
                this.columnCentralModelLocationServerPath = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25644))];
                this.columnCentralModelGuidFromLocation = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25674))];
                this.columnModelCenterDataCount = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25710))];
                this.columnDesignOptionCount = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25750))];
                this.columnLinkQueryCount = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25806))];
                this.columnProjectInformationModelId = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25846))];
                this.columnTotalLinkCount = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25900))];
                this.columnLinkedModelLoadedCount = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25936))];
                this.columnLinkedModelUnloadedCount = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25986))];
                this.columnLinkedModelNotYetLoadedCount = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(26018))];
            }
            
            /// <summary>
            /// Builds the schema from nothing: one DataColumn per field, then the key constraint,
            /// then the per-column null and length rules. Columns are added in the order listed,
            /// which fixes their ordinal positions. Any code that reads or fills rows by index,
            /// such as an item array, depends on that order.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            private void InitClass() {
                // The third argument is a null expression, so the column stores values rather than
                // computing them. MappingType.Element makes XML serialization write the column as
                // a child element, not as an attribute.
                this.columnSnapshotId = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(15864)), typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                // Each column is added right after it is built. The field and the table then share
                // the same DataColumn instance, so the constraint and the settings below apply to
                // the live column.
                base.Columns.Add(this.columnSnapshotId);
                this.columnProjectId = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(24852)), typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProjectId);
                this.columnUploadedUtc = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(24882)), typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUploadedUtc);
                this.columnDisciplineLabel = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(24910)), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDisciplineLabel);
                this.columnSourceFilePath = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(24938)), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSourceFilePath);
                this.columnFileSizeBytes = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(24966)), typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFileSizeBytes);
                this.columnLastWriteUtc = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25000)), typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastWriteUtc);
                this.columnFileCreationDateTime = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(23942)), typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFileCreationDateTime);
                this.columnSaveAsIntervalMinutes = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25028)), typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSaveAsIntervalMinutes);
                this.columnLastSaveAsUtc = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25080)), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastSaveAsUtc);
                this.columnSaveAsCount = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25134)), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSaveAsCount);
                this.columnLastManualSaveUtc = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25192)), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastManualSaveUtc);
                this.columnSnapshotSource = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25242)), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSnapshotSource);
                this.columnUniqueModelIdentifier = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25290)), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUniqueModelIdentifier);
                this.columnCentralModelPath = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25310)), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCentralModelPath);
                this.columnWorksetCount = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25342)), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorksetCount);
                this.columnWarningCount = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25400)), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWarningCount);
                this.columnPublishNumber = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25454)), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPublishNumber);
                this.columnModelGuidFromFile = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25494)), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModelGuidFromFile);
                this.columnWorksetDataTimestamp = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25540)), typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorksetDataTimestamp);
                this.columnCentralModelLocationProtocol = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25576)), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCentralModelLocationProtocol);
                this.columnCentralModelLocationServer = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25612)), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCentralModelLocationServer);
                this.columnCentralModelLocationServerPath = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25644)), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCentralModelLocationServerPath);
                this.columnCentralModelGuidFromLocation = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25674)), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCentralModelGuidFromLocation);
                this.columnModelCenterDataCount = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25710)), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModelCenterDataCount);
                this.columnDesignOptionCount = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25750)), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDesignOptionCount);
                this.columnLinkQueryCount = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25806)), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLinkQueryCount);
                this.columnProjectInformationModelId = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25846)), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProjectInformationModelId);
                this.columnTotalLinkCount = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25900)), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalLinkCount);
                this.columnLinkedModelLoadedCount = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25936)), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLinkedModelLoadedCount);
                this.columnLinkedModelUnloadedCount = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(25986)), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLinkedModelUnloadedCount);
                this.columnLinkedModelNotYetLoadedCount = new global::System.Data.DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(26018)), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLinkedModelNotYetLoadedCount);
                // Registers a named unique constraint on SnapshotId with isPrimaryKey true, so
                // this column becomes the table's PrimaryKey. While constraints are enforced,
                // adding a second row whose SnapshotId Guid equals an existing one throws a
                // ConstraintException. Lookups by key through the base Rows.Find then search on
                // this Guid.
                this.Constraints.Add(new global::System.Data.UniqueConstraint(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA((int)(91676)), new global::System.Data.DataColumn[] {
                                this.columnSnapshotId}, true));
                // The key column refuses null. The constraint above already makes it unique, so
                // setting Unique to true here agrees with that constraint.
                this.columnSnapshotId.AllowDBNull = false;
                this.columnSnapshotId.Unique = true;
                // A column with AllowDBNull false rejects DBNull. A fresh row holds DBNull in
                // every column without a default, so adding it to Rows throws unless each of these
                // columns has been set first. Columns not named in these settings keep the
                // DataColumn default of allowing null, for example WorksetCount, WarningCount and
                // WorksetDataTimestamp.
                this.columnProjectId.AllowDBNull = false;
                this.columnUploadedUtc.AllowDBNull = false;
                this.columnDisciplineLabel.AllowDBNull = false;
                // MaxLength applies only to the string columns, and a value longer than the limit
                // is rejected when it is assigned. For example, a 256-character DisciplineLabel
                // fails against the 255 limit, while exactly 255 characters is accepted.
                this.columnDisciplineLabel.MaxLength = 255;
                this.columnSourceFilePath.AllowDBNull = false;
                this.columnSourceFilePath.MaxLength = 255;
                this.columnFileSizeBytes.AllowDBNull = false;
                this.columnLastWriteUtc.AllowDBNull = false;
                this.columnFileCreationDateTime.AllowDBNull = false;
                this.columnSaveAsIntervalMinutes.AllowDBNull = false;
                this.columnLastSaveAsUtc.AllowDBNull = false;
                this.columnSaveAsCount.AllowDBNull = false;
                // SaveAsCount is a string column in this schema, so the limit counts characters. A
                // value of at most 50 characters passes, and a longer one throws on assignment.
                this.columnSaveAsCount.MaxLength = 50;
                this.columnLastManualSaveUtc.AllowDBNull = false;
                this.columnLastManualSaveUtc.MaxLength = 75;
                this.columnSnapshotSource.AllowDBNull = false;
                this.columnSnapshotSource.MaxLength = 75;
                // A limit of 2147483647, the int maximum, leaves UniqueModelIdentifier effectively
                // unbounded. This column and CentralModelPath get no AllowDBNull setting, so rows
                // may leave them null.
                this.columnUniqueModelIdentifier.MaxLength = 2147483647;
                this.columnCentralModelPath.MaxLength = 512;
                // PublishNumber and ModelGuidFromFile are both required and length-limited. A row
                // needs a non-null value in each, at most 100 and 50 characters long.
                this.columnPublishNumber.AllowDBNull = false;
                this.columnPublishNumber.MaxLength = 100;
                this.columnModelGuidFromFile.AllowDBNull = false;
                this.columnModelGuidFromFile.MaxLength = 50;
                // The four location columns have length limits but no null rule, so they can be
                // left empty. For example, the protocol value is capped at 12 characters, and a
                // 13-character string throws when it is assigned.
                this.columnCentralModelLocationProtocol.MaxLength = 12;
                this.columnCentralModelLocationServer.MaxLength = 255;
                this.columnCentralModelLocationServerPath.MaxLength = 255;
                this.columnCentralModelGuidFromLocation.MaxLength = 400;
            }
            
            /// <summary>
            /// Returns a detached row that carries this table's schema. It is not in Rows until the
            /// caller adds it, and each non-null column must be filled before that add succeeds.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public ProjectFileSnapshotRow NewProjectFileSnapshotRow() {
                // NewRow calls the NewRowFromBuilder override below, which always constructs a
                // ProjectFileSnapshotRow, so this cast holds for every row the table creates.
                return ((ProjectFileSnapshotRow)(this.NewRow()));
            }
            
            /// <summary>
            /// The base DataTable calls this override for every row it creates, not only those
            /// created through NewRow. Every row held by this table is therefore a
            /// ProjectFileSnapshotRow, which the casts in the event overrides rely on.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                // The builder comes from the base table and goes straight to the row constructor.
                // That ties the new row to this table's columns.
                return new ProjectFileSnapshotRow(builder);
            }
            
            /// <summary>
            /// Tells the base DataTable which row class the table holds. It names the same type
            /// that NewRowFromBuilder constructs, keeping the two in step.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(ProjectFileSnapshotRow);
            }
            
            /// <summary>
            /// Runs after a row change has been applied. It passes that change on to typed
            /// subscribers as a ProjectFileSnapshotRowChangeEvent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                // The base call comes first, so the untyped RowChanged subscribers are notified
                // before the typed ones.
                base.OnRowChanged(e);
                // The null check skips building the event args when nobody has subscribed. The row
                // is cast because NewRowFromBuilder makes every row in this table a
                // ProjectFileSnapshotRow, and e.Action says which kind of change occurred.
                if ((this.ProjectFileSnapshotRowChanged != null)) {
                    this.ProjectFileSnapshotRowChanged(this, new ProjectFileSnapshotRowChangeEvent(((ProjectFileSnapshotRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Runs before a row change is applied, with the same typed wrapping as OnRowChanged.
            /// An exception thrown by a handler propagates out of the operation that triggered the
            /// change.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                // The base call raises the untyped RowChanging event before the typed one. Untyped
                // handlers therefore see a pending change first and can stop it before typed
                // handlers run.
                base.OnRowChanging(e);
                // Same pattern as the changed event: nothing is allocated without subscribers, and
                // the cast relies on every row here coming from NewRowFromBuilder.
                if ((this.ProjectFileSnapshotRowChanging != null)) {
                    this.ProjectFileSnapshotRowChanging(this, new ProjectFileSnapshotRowChangeEvent(((ProjectFileSnapshotRow)(e.Row)), e.Action));
                }
            }
        }
    }
}
