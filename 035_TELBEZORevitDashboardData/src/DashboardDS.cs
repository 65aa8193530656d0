/*
 * Builds the schema of one in-memory relational data set for projects, file snapshots, families,
 * parameters, units, schedules, views and warnings, all inside the single InitClass method.
 * InitClass first sets options for the whole set. It then creates each strongly typed table, keeps
 * it in a field and registers it with the set. After that it attaches foreign-key constraints to
 * the child tables, and finally adds named relations that link parent and child columns for
 * navigation. The steps must run in that order, because every constraint and relation reads column
 * properties from tables that already belong to this set. Most per-element tables are keyed by an
 * element ID paired with ProjectFileSnapshotID, so the same element ID can appear once in each
 * snapshot without clashing.
 */
namespace TELBEZO.Revit.DashboardData {
    using System;
    
    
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
        /// Shapes the set without creating any rows: only table objects, constraints and relations
        /// are set up here. The NoInlining option keeps this body from being inlined into a caller,
        /// so it always runs as a method of its own. Every table field assigned in the first half
        /// is read again in the second half, where constraints and relations are built from its
        /// column properties. A table block must therefore stay above every constraint or relation
        /// that names it; moving it lower would read the field before this method assigns it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitClass() {
            // The set name becomes the root element name when the set is written as XML, and it
            // matches the XmlRoot name declared on the class. Renaming one without the other makes
            // the root element of written XML differ from the serialization root the class
            // declares.
            this.DataSetName = "DashboardDS";
            // With an empty prefix, elements in written XML carry no namespace prefix and fall
            // under the default namespace given on the next line.
            this.Prefix = "";
            // Namespace URI written into the XML and schema the set produces. Tables that do not
            // set a namespace of their own take this one, so every table element shares it unless
            // a table overrides it.
            this.Namespace = "http://tempuri.org/DashboardDS.xsd";
            // Makes string comparisons in this set case-sensitive: sorting, Select filters, unique
            // keys and key matching all treat "Wall" and "wall" as different values. Tables added
            // below pick up this setting unless one sets its own, so any string key column, such
            // as a TypeId, distinguishes values by case.
            this.CaseSensitive = true;
            // With enforcement off, the constraints added below are not checked as rows are
            // loaded, so child rows may arrive before their parents or with values that match no
            // parent. Setting EnforceConstraints to true later checks every constraint at once and
            // throws a ConstraintException if any row breaks one. At this point every table is
            // still empty, so there is nothing for the new constraints to reject.
            this.EnforceConstraints = false;
            // When the set is serialized, the schema travels with the data, so whoever reads it
            // back gets the table and column structure together with the rows.
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            // Each block creates a table, stores it in its field and adds it to the set's Tables
            // collection. The order of these blocks only fixes each table's index in Tables.
            // Parent and child links come from the constraints and relations further down, so a
            // parent table such as Project can be added after its children.
            this.tableCategory = new CategoryDataTable();
            base.Tables.Add(this.tableCategory);
            this.tableUnitSymbol = new UnitSymbolDataTable();
            base.Tables.Add(this.tableUnitSymbol);
            this.tableParameterGroup = new ParameterGroupDataTable();
            base.Tables.Add(this.tableParameterGroup);
            this.tableParameterType = new ParameterTypeDataTable();
            base.Tables.Add(this.tableParameterType);
            this.tableProjectFamily = new ProjectFamilyDataTable();
            base.Tables.Add(this.tableProjectFamily);
            this.tableProjectFamilyInstance = new ProjectFamilyInstanceDataTable();
            base.Tables.Add(this.tableProjectFamilyInstance);
            this.tableProjectFamilyInstanceParameterValue = new ProjectFamilyInstanceParameterValueDataTable();
            base.Tables.Add(this.tableProjectFamilyInstanceParameterValue);
            this.tableProjectFamilyParameterDefinition = new ProjectFamilyParameterDefinitionDataTable();
            base.Tables.Add(this.tableProjectFamilyParameterDefinition);
            this.tableProjectFamilyParameterValue = new ProjectFamilyParameterValueDataTable();
            base.Tables.Add(this.tableProjectFamilyParameterValue);
            this.tableProjectFamilyType = new ProjectFamilyTypeDataTable();
            base.Tables.Add(this.tableProjectFamilyType);
            this.tableProjectFamilyTypeParameterValue = new ProjectFamilyTypeParameterValueDataTable();
            base.Tables.Add(this.tableProjectFamilyTypeParameterValue);
            // ProjectFile rows sit between Project and ProjectFileSnapshot: each file points at a
            // project through ProjectID, and each snapshot points at a file through ProjectFileID.
            // The constraints further down set up both links.
            this.tableProjectFile = new ProjectFileDataTable();
            base.Tables.Add(this.tableProjectFile);
            // ProjectFileSnapshot is the hub for per-snapshot data. Many tables below carry a
            // ProjectFileSnapshotID column that either points straight at a snapshot row's ID or
            // forms part of a composite key together with an element ID.
            this.tableProjectFileSnapshot = new ProjectFileSnapshotDataTable();
            base.Tables.Add(this.tableProjectFileSnapshot);
            this.tableProjectGroupInstance = new ProjectGroupInstanceDataTable();
            base.Tables.Add(this.tableProjectGroupInstance);
            this.tableProjectGroupInstanceFamilyInstance = new ProjectGroupInstanceFamilyInstanceDataTable();
            base.Tables.Add(this.tableProjectGroupInstanceFamilyInstance);
            this.tableProjectGroupInstanceParameterValue = new ProjectGroupInstanceParameterValueDataTable();
            base.Tables.Add(this.tableProjectGroupInstanceParameterValue);
            this.tableProjectGroupParameterDefinition = new ProjectGroupParameterDefinitionDataTable();
            base.Tables.Add(this.tableProjectGroupParameterDefinition);
            this.tableProjectGroupType = new ProjectGroupTypeDataTable();
            base.Tables.Add(this.tableProjectGroupType);
            this.tableProjectInfoParameter = new ProjectInfoParameterDataTable();
            base.Tables.Add(this.tableProjectInfoParameter);
            this.tableProjectKeyScheduleFieldValue = new ProjectKeyScheduleFieldValueDataTable();
            base.Tables.Add(this.tableProjectKeyScheduleFieldValue);
            this.tableProjectParameter = new ProjectParameterDataTable();
            base.Tables.Add(this.tableProjectParameter);
            this.tableProjectParameterCategory = new ProjectParameterCategoryDataTable();
            base.Tables.Add(this.tableProjectParameterCategory);
            this.tableProjectPhase = new ProjectPhaseDataTable();
            base.Tables.Add(this.tableProjectPhase);
            this.tableProjectScheduleDefinition = new ProjectScheduleDefinitionDataTable();
            base.Tables.Add(this.tableProjectScheduleDefinition);
            this.tableProjectScheduleField = new ProjectScheduleFieldDataTable();
            base.Tables.Add(this.tableProjectScheduleField);
            this.tableProjectScheduleFilter = new ProjectScheduleFilterDataTable();
            base.Tables.Add(this.tableProjectScheduleFilter);
            this.tableProjectScheduleGroup = new ProjectScheduleGroupDataTable();
            base.Tables.Add(this.tableProjectScheduleGroup);
            this.tableProjectSubCategory = new ProjectSubCategoryDataTable();
            base.Tables.Add(this.tableProjectSubCategory);
            this.tableStorageType = new StorageTypeDataTable();
            base.Tables.Add(this.tableStorageType);
            // No constraint or relation in this method refers to the Customer table or to the
            // SchemaData table added next, so both stand without links to the rest of the set.
            this.tableCustomer = new CustomerDataTable();
            base.Tables.Add(this.tableCustomer);
            this.tableSchemaData = new SchemaDataDataTable();
            base.Tables.Add(this.tableSchemaData);
            this.tableUnitType = new UnitTypeDataTable();
            base.Tables.Add(this.tableUnitType);
            this.tableUnitTypeDisplayUnitType = new UnitTypeDisplayUnitTypeDataTable();
            base.Tables.Add(this.tableUnitTypeDisplayUnitType);
            this.tableDisplayUnitType = new DisplayUnitTypeDataTable();
            base.Tables.Add(this.tableDisplayUnitType);
            this.tableDisplayUnitTypeUnitSymbol = new DisplayUnitTypeUnitSymbolDataTable();
            base.Tables.Add(this.tableDisplayUnitTypeUnitSymbol);
            this.tableProjectFamilyInstancePhaseParameterValue = new ProjectFamilyInstancePhaseParameterValueDataTable();
            base.Tables.Add(this.tableProjectFamilyInstancePhaseParameterValue);
            this.tableParameterTypeDiscipline = new ParameterTypeDisciplineDataTable();
            base.Tables.Add(this.tableParameterTypeDiscipline);
            this.tableCategoryBuiltInParameter = new CategoryBuiltInParameterDataTable();
            base.Tables.Add(this.tableCategoryBuiltInParameter);
            this.tableWorksetKind = new WorksetKindDataTable();
            base.Tables.Add(this.tableWorksetKind);
            this.tableProjectWorkset = new ProjectWorksetDataTable();
            base.Tables.Add(this.tableProjectWorkset);
            this.tableProjectLinePattern = new ProjectLinePatternDataTable();
            base.Tables.Add(this.tableProjectLinePattern);
            this.tableProjectLinePatternSegment = new ProjectLinePatternSegmentDataTable();
            base.Tables.Add(this.tableProjectLinePatternSegment);
            this.tableProjectLineStyle = new ProjectLineStyleDataTable();
            base.Tables.Add(this.tableProjectLineStyle);
            this.tableBuiltInParameter = new BuiltInParameterDataTable();
            base.Tables.Add(this.tableBuiltInParameter);
            this.tableParameterGroupBuiltInParameter = new ParameterGroupBuiltInParameterDataTable();
            base.Tables.Add(this.tableParameterGroupBuiltInParameter);
            this.tableDefaultParameterGroupParameterType = new DefaultParameterGroupParameterTypeDataTable();
            base.Tables.Add(this.tableDefaultParameterGroupParameterType);
            this.tableCategoryDiscipline = new CategoryDisciplineDataTable();
            base.Tables.Add(this.tableCategoryDiscipline);
            this.tableCategoryDisciplineCategory = new CategoryDisciplineCategoryDataTable();
            base.Tables.Add(this.tableCategoryDisciplineCategory);
            this.tableProjectLevel = new ProjectLevelDataTable();
            base.Tables.Add(this.tableProjectLevel);
            this.tableProjectView = new ProjectViewDataTable();
            base.Tables.Add(this.tableProjectView);
            this.tableViewDetailLevel = new ViewDetailLevelDataTable();
            base.Tables.Add(this.tableViewDetailLevel);
            this.tableViewDiscipline = new ViewDisciplineDataTable();
            base.Tables.Add(this.tableViewDiscipline);
            this.tableDisplayStyle = new DisplayStyleDataTable();
            base.Tables.Add(this.tableDisplayStyle);
            this.tableViewType = new ViewTypeDataTable();
            base.Tables.Add(this.tableViewType);
            // The Project table is parent to ProjectFile and ProjectMilestone through the
            // constraints below, even though it is registered after many of the tables that depend
            // on it.
            this.tableProject = new ProjectDataTable();
            base.Tables.Add(this.tableProject);
            this.tableProjectMilestone = new ProjectMilestoneDataTable();
            base.Tables.Add(this.tableProjectMilestone);
            this.tableWarningSeverity = new WarningSeverityDataTable();
            base.Tables.Add(this.tableWarningSeverity);
            this.tableProjectWarning = new ProjectWarningDataTable();
            base.Tables.Add(this.tableProjectWarning);
            this.tableProjectImportAndLink = new ProjectImportAndLinkDataTable();
            base.Tables.Add(this.tableProjectImportAndLink);
            this.tableProjectExternalFileReference = new ProjectExternalFileReferenceDataTable();
            base.Tables.Add(this.tableProjectExternalFileReference);
            this.tableAttachmentType = new AttachmentTypeDataTable();
            base.Tables.Add(this.tableAttachmentType);
            this.tablePathType = new PathTypeDataTable();
            base.Tables.Add(this.tablePathType);
            this.tableLinkedFileStatus = new LinkedFileStatusDataTable();
            base.Tables.Add(this.tableLinkedFileStatus);
            this.tableExternalFileReferenceType = new ExternalFileReferenceTypeDataTable();
            base.Tables.Add(this.tableExternalFileReferenceType);
            this.tableModelUpdatesStatus = new ModelUpdatesStatusDataTable();
            base.Tables.Add(this.tableModelUpdatesStatus);
            this.tableProjectUnusedItem = new ProjectUnusedItemDataTable();
            base.Tables.Add(this.tableProjectUnusedItem);
            this.tableProjectFamilyTypeConstructionLayer = new ProjectFamilyTypeConstructionLayerDataTable();
            base.Tables.Add(this.tableProjectFamilyTypeConstructionLayer);
            this.tableProjectFamilyInstanceDimensionSegment = new ProjectFamilyInstanceDimensionSegmentDataTable();
            base.Tables.Add(this.tableProjectFamilyInstanceDimensionSegment);
            // SpecTypeId, UnitTypeId, SymbolTypeId, GroupTypeId and ParameterTypeId are keyed by a
            // TypeId column rather than an ID column. The pairing tables registered between them
            // (SpecTypeIdUnitTypeId, UnitTypeIdSymbolTypeId, DefaultGroupTypeIdSpecTypeId,
            // GroupTypeIdParameterTypeId) refer to those TypeId values.
            this.tableSpecTypeId = new SpecTypeIdDataTable();
            base.Tables.Add(this.tableSpecTypeId);
            this.tableSpecTypeIdUnitTypeId = new SpecTypeIdUnitTypeIdDataTable();
            base.Tables.Add(this.tableSpecTypeIdUnitTypeId);
            this.tableUnitTypeId = new UnitTypeIdDataTable();
            base.Tables.Add(this.tableUnitTypeId);
            this.tableUnitTypeIdSymbolTypeId = new UnitTypeIdSymbolTypeIdDataTable();
            base.Tables.Add(this.tableUnitTypeIdSymbolTypeId);
            this.tableSymbolTypeId = new SymbolTypeIdDataTable();
            base.Tables.Add(this.tableSymbolTypeId);
            this.tableGroupTypeId = new GroupTypeIdDataTable();
            base.Tables.Add(this.tableGroupTypeId);
            this.tableDefaultGroupTypeIdSpecTypeId = new DefaultGroupTypeIdSpecTypeIdDataTable();
            base.Tables.Add(this.tableDefaultGroupTypeIdSpecTypeId);
            this.tableParameterTypeId = new ParameterTypeIdDataTable();
            base.Tables.Add(this.tableParameterTypeId);
            this.tableGroupTypeIdParameterTypeId = new GroupTypeIdParameterTypeIdDataTable();
            base.Tables.Add(this.tableGroupTypeIdParameterTypeId);
            // After this last table the Tables collection is complete, and the rest of the method
            // only adds constraints and relations among these tables.
            this.tableCategoryParameterTypeId = new CategoryParameterTypeIdDataTable();
            base.Tables.Add(this.tableCategoryParameterTypeId);
            // One local is reused for every constraint below. Each block builds a new
            // ForeignKeyConstraint, adds it to the child table's Constraints collection, and then
            // sets its rules through the same reference. Setting the rules after Add still takes
            // effect, because the collection holds that same constraint object.
            global::System.Data.ForeignKeyConstraint fkc;
            // The first column array is the parent (referenced) key and the second is the child
            // key, and the constraint is added to the child table. Adding a foreign key through
            // Constraints.Add also puts a unique constraint on the parent columns if none exists
            // yet. ParameterTypeDiscipline.ID therefore becomes unique, and two discipline rows
            // with the same ID clash once enforcement is on.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ParameterType_ParameterTypeDiscipline", new global::System.Data.DataColumn[] {
                        this.tableParameterTypeDiscipline.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableParameterType.ParameterTypeDisciplineIDColumn});
            this.tableParameterType.Constraints.Add(fkc);
            // AcceptRejectRule None means that calling AcceptChanges or RejectChanges on a
            // discipline row does not carry over to its ParameterType rows. Each row's change
            // state stays its own.
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            // Cascade delete: removing a discipline row removes every ParameterType row with that
            // ParameterTypeDisciplineID. Because ParameterType is in turn a cascading parent of
            // parameter definitions, project parameters, schedule fields, UnitType, SpecTypeId and
            // the default group pairing, a single discipline delete can clear a wide subtree.
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            // Cascade update: if a discipline's ID changes from 3 to 4, each ParameterType row
            // holding 3 in ParameterTypeDisciplineID is rewritten to 4, so the link survives the
            // key change.
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Ties each ProjectFamily row to its snapshot through ProjectFileSnapshotID. Deleting
            // a snapshot deletes its families, and those deletions cascade on to family types,
            // family parameter definitions and family parameter values through the composite-key
            // constraints below.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectFamily_ElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamily.ProjectFileSnapshotIDColumn});
            this.tableProjectFamily.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Ties ProjectFamily.CategoryID to Category.ID with cascading rules, so removing a
            // Category row also removes every family in that category, in every snapshot, along
            // with everything that cascades from those families.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectFamily_ParameterValueCategory", new global::System.Data.DataColumn[] {
                        this.tableCategory.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamily.CategoryIDColumn});
            this.tableProjectFamily.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // The key has two columns, and the arrays pair them by position: ProjectWorksetID
            // matches ProjectWorkset.ID and ProjectFileSnapshotID matches ProjectFileSnapshotID.
            // For example, an instance with ProjectWorksetID 12 and snapshot 7 matches only the
            // workset row with ID 12 and snapshot 7, not workset 12 from snapshot 8. The unique
            // constraint placed on the parent covers the pair, so a workset ID may repeat across
            // snapshots.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectWorkset_ProjectFileSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectWorkset.IDColumn,
                        this.tableProjectWorkset.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyInstance.ProjectWorksetIDColumn,
                        this.tableProjectFamilyInstance.ProjectFileSnapshotIDColumn});
            this.tableProjectFamilyInstance.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            // Rule None on delete and update: removing a workset or changing its key never touches
            // the instance rows. While enforcement is on, such a change fails if any instance
            // still points at that workset, instead of deleting or rewriting the instances.
            fkc.DeleteRule = global::System.Data.Rule.None;
            fkc.UpdateRule = global::System.Data.Rule.None;
            // Links each family instance to its family type through the pair
            // (ProjectFamilyTypeElementID, ProjectFileSnapshotID) against the type's (ElementID,
            // ProjectFileSnapshotID). The instance's single ProjectFileSnapshotID column takes
            // part in both this key and the workset key above, so an instance can only match a
            // type and a workset from its own snapshot.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectFamilyInstance_ProjectFamilyType", new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyType.ElementIDColumn,
                        this.tableProjectFamilyType.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyInstance.ProjectFamilyTypeElementIDColumn,
                        this.tableProjectFamilyInstance.ProjectFileSnapshotIDColumn});
            this.tableProjectFamilyInstance.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Instance parameter values belong to an instance through
            // (ProjectFamilyInstanceElementID, ProjectFileSnapshotID). With cascading rules,
            // deleting an instance deletes its parameter values, and changing the instance's
            // ElementID rewrites the matching column in those value rows.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectFamilyInstanceParameterValue_ProjectFamilyInstance", new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyInstance.ElementIDColumn,
                        this.tableProjectFamilyInstance.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyInstanceParameterValue.ProjectFamilyInstanceElementIDColumn,
                        this.tableProjectFamilyInstanceParameterValue.ProjectFileSnapshotIDColumn});
            this.tableProjectFamilyInstanceParameterValue.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Three-column key, paired by position: a value row with definition ElementID 300,
            // snapshot 7 and family ElementID 40 must match the definition row (ElementID 300,
            // snapshot 7, ProjectFamilyElementID 40). The unique constraint on the parent covers
            // all three columns, so the same definition ElementID may occur for different families
            // in one snapshot.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectFamilyInstanceParameterValue_ProjectFamilyParameterDefinition", new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyParameterDefinition.ElementIDColumn,
                        this.tableProjectFamilyParameterDefinition.ProjectFileSnapshotIDColumn,
                        this.tableProjectFamilyParameterDefinition.ProjectFamilyElementIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyInstanceParameterValue.ProjectFamilyParameterDefinitionElementIDColumn,
                        this.tableProjectFamilyInstanceParameterValue.ProjectFileSnapshotIDColumn,
                        this.tableProjectFamilyInstanceParameterValue.ProjectFamilyElementIDColumn});
            this.tableProjectFamilyInstanceParameterValue.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Display units point at UnitSymbol.ID. Unlike most links in this set, deleting a
            // UnitSymbol row does not delete the value rows: the SetNull rule leaves them in place
            // with DisplayUnitsSymbolID set to null. Changing a symbol's ID still cascades the new
            // ID into these rows.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectFamilyInstanceParameterValue_Units", new global::System.Data.DataColumn[] {
                        this.tableUnitSymbol.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyInstanceParameterValue.DisplayUnitsSymbolIDColumn});
            this.tableProjectFamilyInstanceParameterValue.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.SetNull;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // The category a family-type parameter refers to uses rule None both ways. While
            // enforcement is on, deleting or re-keying a Category row that any definition names
            // here is refused, even though the same category's ProjectFamily rows would otherwise
            // be cascade-deleted by the link above.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectFamilyParameterDefinition_ParameterValueCategory", new global::System.Data.DataColumn[] {
                        this.tableCategory.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyParameterDefinition.FamilyTypeParameterCategoryIDColumn});
            this.tableProjectFamilyParameterDefinition.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.None;
            fkc.UpdateRule = global::System.Data.Rule.None;
            // Ties each family parameter definition to a StorageType row. Cascade delete means
            // removing a storage type removes every definition that uses it, and with them the
            // instance, type and family parameter values keyed to those definitions.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectFamilyParameterDefinition_ParameterValueStorageType", new global::System.Data.DataColumn[] {
                        this.tableStorageType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyParameterDefinition.StorageTypeIDColumn});
            this.tableProjectFamilyParameterDefinition.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Ties each family parameter definition to ParameterType.ID with cascading rules, so a
            // change to a ParameterType key is copied into every definition that uses it, and a
            // deleted ParameterType removes those definitions.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectFamilyParameterDefinition_ParameterType", new global::System.Data.DataColumn[] {
                        this.tableParameterType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyParameterDefinition.ParameterTypeIDColumn});
            this.tableProjectFamilyParameterDefinition.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Ties each family parameter definition to ParameterGroup.ID. ParameterGroup is also a
            // cascading parent of group definitions, project info parameters, project parameters
            // and both built-in and default pairing tables, so deleting one group reaches all of
            // them.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectFamilyParameterDefinition_ParameterGroup", new global::System.Data.DataColumn[] {
                        this.tableParameterGroup.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyParameterDefinition.ParameterGroupIDColumn});
            this.tableProjectFamilyParameterDefinition.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Definitions belong to a family through (ProjectFamilyElementID,
            // ProjectFileSnapshotID). Deleting a family cascades to its definitions, and those
            // deletions cascade on to instance, type and family parameter values keyed on the
            // definitions. The phase values link back to definitions with rule None, which refuses
            // that delete while enforcement is on and such rows exist.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectFamilyParameterDefinition_ProjectFamily", new global::System.Data.DataColumn[] {
                        this.tableProjectFamily.ElementIDColumn,
                        this.tableProjectFamily.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyParameterDefinition.ProjectFamilyElementIDColumn,
                        this.tableProjectFamilyParameterDefinition.ProjectFileSnapshotIDColumn});
            this.tableProjectFamilyParameterDefinition.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Ties SpecTypeIdTypeId to SpecTypeId.TypeId, which puts a unique constraint on
            // SpecTypeId.TypeId. Since the set is case-sensitive, string TypeId values differing
            // only in case count as distinct keys.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectFamilyParameterDefinition_SpecType", new global::System.Data.DataColumn[] {
                        this.tableSpecTypeId.TypeIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyParameterDefinition.SpecTypeIdTypeIdColumn});
            this.tableProjectFamilyParameterDefinition.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Ties GroupTypeIdTypeId to GroupTypeId.TypeId with cascading rules, which makes
            // GroupTypeId.TypeId unique. The same GroupTypeId rows are also cascading parents of
            // group definitions, project info parameters, project parameters and the two
            // GroupTypeId pairing tables.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectFamilyParameterDefinition_GroupType", new global::System.Data.DataColumn[] {
                        this.tableGroupTypeId.TypeIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyParameterDefinition.GroupTypeIdTypeIdColumn});
            this.tableProjectFamilyParameterDefinition.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Family-level parameter values point at UnitSymbol with the same SetNull delete rule
            // as the other value tables: deleting a symbol leaves the value rows in place with
            // DisplayUnitsSymbolID set to null.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectFamilyParameterValue_Units", new global::System.Data.DataColumn[] {
                        this.tableUnitSymbol.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyParameterValue.DisplayUnitsSymbolIDColumn});
            this.tableProjectFamilyParameterValue.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.SetNull;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Family parameter values match their definition on the same three columns, in the
            // same order, as instance values do. Deleting a definition therefore removes its
            // family-level values as well.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectFamilyParameterValue_ProjectFamilyParameterDefinition", new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyParameterDefinition.ElementIDColumn,
                        this.tableProjectFamilyParameterDefinition.ProjectFileSnapshotIDColumn,
                        this.tableProjectFamilyParameterDefinition.ProjectFamilyElementIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyParameterValue.ProjectFamilyParameterDefinitionElementIDColumn,
                        this.tableProjectFamilyParameterValue.ProjectFileSnapshotIDColumn,
                        this.tableProjectFamilyParameterValue.ProjectFamilyElementIDColumn});
            this.tableProjectFamilyParameterValue.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // A second parent key for the same rows: (ProjectFamilyElementID,
            // ProjectFileSnapshotID) must also match a ProjectFamily row. Because those two
            // columns also sit in the definition key above, a value row can only name a definition
            // that belongs to the same family and snapshot as the value itself.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectFamilyParameterValue_ElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFamily.ElementIDColumn,
                        this.tableProjectFamily.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyParameterValue.ProjectFamilyElementIDColumn,
                        this.tableProjectFamilyParameterValue.ProjectFileSnapshotIDColumn});
            this.tableProjectFamilyParameterValue.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Family types belong to a family through (ProjectFamilyElementID,
            // ProjectFileSnapshotID). Deleting a family removes its types, which in turn cascades
            // to family instances, type parameter values and construction layers keyed on those
            // types.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectFamilyType_ElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFamily.ElementIDColumn,
                        this.tableProjectFamily.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyType.ProjectFamilyElementIDColumn,
                        this.tableProjectFamilyType.ProjectFileSnapshotIDColumn});
            this.tableProjectFamilyType.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Type parameter values use the SetNull delete rule toward UnitSymbol, so removing a
            // symbol leaves their DisplayUnitsSymbolID null instead of deleting them.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectFamilyTypeParameterValue_Units", new global::System.Data.DataColumn[] {
                        this.tableUnitSymbol.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyTypeParameterValue.DisplayUnitsSymbolIDColumn});
            this.tableProjectFamilyTypeParameterValue.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.SetNull;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Type parameter values match their definition on the three-column key (definition
            // ElementID, snapshot, family ElementID), so one definition row can be parent to
            // instance, type, family and phase values alike.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectFamilyTypeParameterValue_ProjectFamilyParameterDefinition", new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyParameterDefinition.ElementIDColumn,
                        this.tableProjectFamilyParameterDefinition.ProjectFileSnapshotIDColumn,
                        this.tableProjectFamilyParameterDefinition.ProjectFamilyElementIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyTypeParameterValue.ProjectFamilyParameterDefinitionElementIDColumn,
                        this.tableProjectFamilyTypeParameterValue.ProjectFileSnapshotIDColumn,
                        this.tableProjectFamilyTypeParameterValue.ProjectFamilyElementIDColumn});
            this.tableProjectFamilyTypeParameterValue.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Type parameter values also belong to a family type through
            // (ProjectFamilyTypeElementID, ProjectFileSnapshotID). Deleting either the type or the
            // definition removes the value row, whichever is deleted first.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectFamilyTypeParameterValue_ElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyType.ElementIDColumn,
                        this.tableProjectFamilyType.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyTypeParameterValue.ProjectFamilyTypeElementIDColumn,
                        this.tableProjectFamilyTypeParameterValue.ProjectFileSnapshotIDColumn});
            this.tableProjectFamilyTypeParameterValue.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Project is the top of the file chain. Deleting a Project row cascades to its
            // ProjectFile rows, then to their snapshots, and from there to the per-snapshot tables
            // that cascade from ProjectFileSnapshot.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectFile_Project", new global::System.Data.DataColumn[] {
                        this.tableProject.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFile.ProjectIDColumn});
            this.tableProjectFile.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Snapshots belong to a file through ProjectFileID. Every table keyed by
            // ProjectFileSnapshotID, directly or through a composite key, hangs below this link,
            // so deleting one file row can remove all data captured for it.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectFileSnapshot_ProjectFile", new global::System.Data.DataColumn[] {
                        this.tableProjectFile.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFileSnapshot.ProjectFileIDColumn});
            this.tableProjectFileSnapshot.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Group instances point at their group type through (ProjectGroupTypeElementID,
            // ProjectFileSnapshotID), in the same way family instances point at family types.
            // Cascade delete removes the instances when their group type goes.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectGroupInstance_ProjectGroupType", new global::System.Data.DataColumn[] {
                        this.tableProjectGroupType.ElementIDColumn,
                        this.tableProjectGroupType.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectGroupInstance.ProjectGroupTypeElementIDColumn,
                        this.tableProjectGroupInstance.ProjectFileSnapshotIDColumn});
            this.tableProjectGroupInstance.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Rows tying a group instance to family instances depend on the group instance through
            // (ProjectGroupInstanceElementID, ProjectFileSnapshotID) and are removed with it. The
            // link to the family instance side exists only as a relation further down, without a
            // constraint.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectGroupInstanceFamilyInstance_ProjectInstanceGroup", new global::System.Data.DataColumn[] {
                        this.tableProjectGroupInstance.ElementIDColumn,
                        this.tableProjectGroupInstance.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectGroupInstanceFamilyInstance.ProjectGroupInstanceElementIDColumn,
                        this.tableProjectGroupInstanceFamilyInstance.ProjectFileSnapshotIDColumn});
            this.tableProjectGroupInstanceFamilyInstance.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Group instance parameter values point at UnitSymbol with the SetNull delete rule,
            // like every other parameter-value table here.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectGroupInstanceParameterValue_Units", new global::System.Data.DataColumn[] {
                        this.tableUnitSymbol.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectGroupInstanceParameterValue.DisplayUnitsSymbolIDColumn});
            this.tableProjectGroupInstanceParameterValue.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.SetNull;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Here the three-column parent key is ordered (ElementID, ProjectGroupTypeElementID,
            // ProjectFileSnapshotID), unlike the family definition key. The child array follows
            // the same order, and the columns pair strictly by position, so any change must
            // reorder both arrays together.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectGroupInstanceParameterValue_ProjectFamilyParameterDefinition", new global::System.Data.DataColumn[] {
                        this.tableProjectGroupParameterDefinition.ElementIDColumn,
                        this.tableProjectGroupParameterDefinition.ProjectGroupTypeElementIDColumn,
                        this.tableProjectGroupParameterDefinition.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectGroupInstanceParameterValue.ProjectGroupParameterDefinitionElementIDColumn,
                        this.tableProjectGroupInstanceParameterValue.ProjectGroupTypeElementIDColumn,
                        this.tableProjectGroupInstanceParameterValue.ProjectFileSnapshotIDColumn});
            this.tableProjectGroupInstanceParameterValue.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Group instance parameter values also belong to a group instance through
            // (ProjectGroupInstanceElementID, ProjectFileSnapshotID). Deleting the instance
            // deletes its values.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectGroupInstanceParameterValue_ProjectInstanceGroup", new global::System.Data.DataColumn[] {
                        this.tableProjectGroupInstance.ElementIDColumn,
                        this.tableProjectGroupInstance.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectGroupInstanceParameterValue.ProjectGroupInstanceElementIDColumn,
                        this.tableProjectGroupInstanceParameterValue.ProjectFileSnapshotIDColumn});
            this.tableProjectGroupInstanceParameterValue.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Group parameter definitions get the same lookups as family definitions: storage type
            // here, then group type, parameter type, parameter group, SpecTypeId and GroupTypeId,
            // all with cascading rules.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectGroupParameterDefinition_StorageType", new global::System.Data.DataColumn[] {
                        this.tableStorageType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectGroupParameterDefinition.StorageTypeIDColumn});
            this.tableProjectGroupParameterDefinition.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Group parameter definitions belong to a group type through
            // (ProjectGroupTypeElementID, ProjectFileSnapshotID). Because
            // ProjectGroupTypeElementID is also part of the definition key used by group instance
            // values, deleting a group type reaches those values along two cascade paths.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectGroupParameterDefinition_ProjectGroupType", new global::System.Data.DataColumn[] {
                        this.tableProjectGroupType.ElementIDColumn,
                        this.tableProjectGroupType.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectGroupParameterDefinition.ProjectGroupTypeElementIDColumn,
                        this.tableProjectGroupParameterDefinition.ProjectFileSnapshotIDColumn});
            this.tableProjectGroupParameterDefinition.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Ties each group parameter definition to ParameterType.ID. A deleted ParameterType
            // row removes its group definitions and, through them, the instance values keyed on
            // them.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectGroupParameterDefinition_ParameterType", new global::System.Data.DataColumn[] {
                        this.tableParameterType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectGroupParameterDefinition.ParameterTypeIDColumn});
            this.tableProjectGroupParameterDefinition.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Ties each group parameter definition to ParameterGroup.ID with cascading rules.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectGroupParameterDefinition_ParameterGroup", new global::System.Data.DataColumn[] {
                        this.tableParameterGroup.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectGroupParameterDefinition.ParameterGroupIDColumn});
            this.tableProjectGroupParameterDefinition.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Ties SpecTypeIdTypeId on group definitions to SpecTypeId.TypeId with cascading
            // rules, so removing a SpecTypeId row also removes the group definitions that use it.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectGroupParameterDefinition_SpecType", new global::System.Data.DataColumn[] {
                        this.tableSpecTypeId.TypeIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectGroupParameterDefinition.SpecTypeIdTypeIdColumn});
            this.tableProjectGroupParameterDefinition.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Ties GroupTypeIdTypeId on group definitions to GroupTypeId.TypeId with cascading
            // rules.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectGroupParameterDefinition_GroupType", new global::System.Data.DataColumn[] {
                        this.tableGroupTypeId.TypeIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectGroupParameterDefinition.GroupTypeIdTypeIdColumn});
            this.tableProjectGroupParameterDefinition.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Group types belong to a snapshot. Deleting a snapshot removes its group types, then
            // their instances and definitions, then the parameter values below them.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectGroupType_ProjectFileSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectGroupType.ProjectFileSnapshotIDColumn});
            this.tableProjectGroupType.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Project information parameters belong straight to a snapshot through the single
            // column ProjectFileSnapshotID, with no element ID in the key.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectInfoParameter_ElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectInfoParameter.ProjectFileSnapshotIDColumn});
            this.tableProjectInfoParameter.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Project information parameters point at UnitSymbol with the SetNull delete rule, so
            // deleting a symbol keeps the parameter and only clears its display symbol.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectInfoParameter_Units", new global::System.Data.DataColumn[] {
                        this.tableUnitSymbol.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectInfoParameter.DisplayUnitsSymbolIDColumn});
            this.tableProjectInfoParameter.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.SetNull;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Each project information parameter also names a storage type. Deleting that
            // StorageType row deletes the parameter.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectInfoParameter_ParameterValueStorageType", new global::System.Data.DataColumn[] {
                        this.tableStorageType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectInfoParameter.StorageTypeIDColumn});
            this.tableProjectInfoParameter.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Ties each project information parameter to ParameterType.ID with cascading rules.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectInfoParameter_ParameterType", new global::System.Data.DataColumn[] {
                        this.tableParameterType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectInfoParameter.ParameterTypeIDColumn});
            this.tableProjectInfoParameter.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Ties each project information parameter to ParameterGroup.ID with cascading rules.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectInfoParameter_ParameterGroup", new global::System.Data.DataColumn[] {
                        this.tableParameterGroup.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectInfoParameter.ParameterGroupIDColumn});
            this.tableProjectInfoParameter.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Ties each project information parameter to SpecTypeId.TypeId with cascading rules.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectInfoParameter_SpecType", new global::System.Data.DataColumn[] {
                        this.tableSpecTypeId.TypeIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectInfoParameter.SpecTypeIdTypeIdColumn});
            this.tableProjectInfoParameter.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Ties each project information parameter to GroupTypeId.TypeId. This is the last of
            // this parameter's six parent links; a change to any of those parents cascades into
            // it.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectInfoParameter_GroupType", new global::System.Data.DataColumn[] {
                        this.tableGroupTypeId.TypeIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectInfoParameter.GroupTypeIdTypeIdColumn});
            this.tableProjectInfoParameter.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Key schedule field values point at UnitSymbol with the SetNull delete rule.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectKeyScheduleFieldValue_Units", new global::System.Data.DataColumn[] {
                        this.tableUnitSymbol.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectKeyScheduleFieldValue.DisplayUnitsSymbolIDColumn});
            this.tableProjectKeyScheduleFieldValue.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.SetNull;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // A schedule field is identified by (ID, ProjectScheduleDefinitionElementID,
            // ProjectFileSnapshotID), so field ID 2 in schedule 900 and field ID 2 in schedule 901
            // are different parents. A key schedule value must match all three columns, position
            // by position.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectKeyScheduleFieldValue_ProjectScheduleField", new global::System.Data.DataColumn[] {
                        this.tableProjectScheduleField.IDColumn,
                        this.tableProjectScheduleField.ProjectScheduleDefinitionElementIDColumn,
                        this.tableProjectScheduleField.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectKeyScheduleFieldValue.ProjectScheduleFieldIDColumn,
                        this.tableProjectKeyScheduleFieldValue.ProjectScheduleDefinitionElementIDColumn,
                        this.tableProjectKeyScheduleFieldValue.ProjectFileSnapshotIDColumn});
            this.tableProjectKeyScheduleFieldValue.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Ties each project parameter to ParameterType.ID. Project parameters are keyed per
            // snapshot by ElementID and are the parent of ProjectParameterCategory further down.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectParameter_ParameterType", new global::System.Data.DataColumn[] {
                        this.tableParameterType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectParameter.ParameterTypeIDColumn});
            this.tableProjectParameter.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Ties each project parameter to ParameterGroup.ID with cascading rules.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectParameter_ParameterGroup", new global::System.Data.DataColumn[] {
                        this.tableParameterGroup.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectParameter.ParameterGroupIDColumn});
            this.tableProjectParameter.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Ties each project parameter to its snapshot; deleting the snapshot cascades to the
            // parameter and then to its category rows.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectParameter_ElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectParameter.ProjectFileSnapshotIDColumn});
            this.tableProjectParameter.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Ties each project parameter to SpecTypeId.TypeId with cascading rules.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectParameter_SpecType", new global::System.Data.DataColumn[] {
                        this.tableSpecTypeId.TypeIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectParameter.SpecTypeIdTypeIdColumn});
            this.tableProjectParameter.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Ties each project parameter to GroupTypeId.TypeId with cascading rules.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectParameter_GroupType", new global::System.Data.DataColumn[] {
                        this.tableGroupTypeId.TypeIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectParameter.GroupTypeIdTypeIdColumn});
            this.tableProjectParameter.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // ProjectParameterCategory rows pair a project parameter with a category. This side
            // matches the parameter on (ProjectParameterElementID, ProjectFileSnapshotID), which
            // puts a unique constraint on (ElementID, ProjectFileSnapshotID) of ProjectParameter.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectParameterCategory_ProjectParameter", new global::System.Data.DataColumn[] {
                        this.tableProjectParameter.ElementIDColumn,
                        this.tableProjectParameter.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectParameterCategory.ProjectParameterElementIDColumn,
                        this.tableProjectParameterCategory.ProjectFileSnapshotIDColumn});
            this.tableProjectParameterCategory.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // The category side of the same pairing: deleting either the project parameter or the
            // Category row removes the pairing row.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectParameterCategory_ParameterValueCategory", new global::System.Data.DataColumn[] {
                        this.tableCategory.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectParameterCategory.CategoryIDColumn});
            this.tableProjectParameterCategory.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Phases belong to a snapshot. Instance phase values link to phases with rule None
            // further down, so while enforcement is on, deleting a phase that still has phase
            // values is refused.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectPhase_ElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectPhase.ProjectFileSnapshotIDColumn});
            this.tableProjectPhase.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Schedule definitions belong to a snapshot. Fields, filters and groups below are
            // keyed on the definition's (ElementID, ProjectFileSnapshotID) and cascade from it.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectScheduleDefinition_ElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectScheduleDefinition.ProjectFileSnapshotIDColumn});
            this.tableProjectScheduleDefinition.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Schedule fields name a storage type. Deleting that StorageType row removes the
            // fields and, through the three-column key, their key schedule values.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectScheduleField_StorageType", new global::System.Data.DataColumn[] {
                        this.tableStorageType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectScheduleField.StorageTypeIDColumn});
            this.tableProjectScheduleField.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Ties each schedule field to ParameterType.ID with cascading rules.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectScheduleField_ParameterType", new global::System.Data.DataColumn[] {
                        this.tableParameterType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectScheduleField.ParameterTypeIDColumn});
            this.tableProjectScheduleField.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Schedule fields belong to a schedule definition through
            // (ProjectScheduleDefinitionElementID, ProjectFileSnapshotID). That same pair is
            // reused as two of the three columns of the field's own key for key schedule values.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectScheduleField_ProjectScheduleDefinitionElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectScheduleDefinition.ElementIDColumn,
                        this.tableProjectScheduleDefinition.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectScheduleField.ProjectScheduleDefinitionElementIDColumn,
                        this.tableProjectScheduleField.ProjectFileSnapshotIDColumn});
            this.tableProjectScheduleField.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Ties each schedule field to SpecTypeId.TypeId with cascading rules.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectScheduleField_SpecType", new global::System.Data.DataColumn[] {
                        this.tableSpecTypeId.TypeIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectScheduleField.SpecTypeIdTypeIdColumn});
            this.tableProjectScheduleField.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Schedule filters belong to a schedule definition through the same two-column key and
            // are removed with it.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectScheduleFilter_ProjectScheduleDefinitionElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectScheduleDefinition.ElementIDColumn,
                        this.tableProjectScheduleDefinition.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectScheduleFilter.ProjectScheduleDefinitionElementIDColumn,
                        this.tableProjectScheduleFilter.ProjectFileSnapshotIDColumn});
            this.tableProjectScheduleFilter.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Schedule groups belong to a schedule definition through the same two-column key and
            // are removed with it.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectScheduleGroup_ProjectScheduleDefinitionElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectScheduleDefinition.ElementIDColumn,
                        this.tableProjectScheduleDefinition.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectScheduleGroup.ProjectScheduleDefinitionElementIDColumn,
                        this.tableProjectScheduleGroup.ProjectFileSnapshotIDColumn});
            this.tableProjectScheduleGroup.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Subcategories belong to a snapshot. Line styles below hang on the subcategory's
            // (ElementID, ProjectFileSnapshotID) and cascade from it.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectSubCategory_ProjectFileSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectSubCategory.ProjectFileSnapshotIDColumn});
            this.tableProjectSubCategory.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Ties each subcategory to Category.ID. Deleting a Category row removes its
            // subcategories in every snapshot, together with their line styles.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectSubCategory_ParameterValueCategory", new global::System.Data.DataColumn[] {
                        this.tableCategory.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectSubCategory.CategoryIDColumn});
            this.tableProjectSubCategory.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Ties UnitType.ParameterTypeID to ParameterType.ID. UnitType is in turn the parent of
            // the UnitTypeDisplayUnitType pairing rows.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_UnitType_ParameterType", new global::System.Data.DataColumn[] {
                        this.tableParameterType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableUnitType.ParameterTypeIDColumn});
            this.tableUnitType.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // UnitTypeDisplayUnitType pairs a display unit type with a unit type. This side
            // matches DisplayUnitType.ID, and the next constraint matches UnitType.ID; deleting
            // either parent removes the pairing row.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_UnitTypeDisplayUnitType_DisplayUnitType", new global::System.Data.DataColumn[] {
                        this.tableDisplayUnitType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableUnitTypeDisplayUnitType.DisplayUnitTypeIDColumn});
            this.tableUnitTypeDisplayUnitType.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // The unit type side of the pairing above, with cascading rules.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_UnitTypeDisplayUnitType_UnitType", new global::System.Data.DataColumn[] {
                        this.tableUnitType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableUnitTypeDisplayUnitType.UnitTypeIDColumn});
            this.tableUnitTypeDisplayUnitType.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // DisplayUnitTypeUnitSymbol pairs a display unit type with a symbol. Unlike the
            // parameter-value tables, this link cascades on delete: removing a symbol deletes its
            // pairing rows, while value rows that name the symbol only get a null
            // DisplayUnitsSymbolID.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_UnitTypeDisplayUnitTypeUnitSymbol_UnitSymbol", new global::System.Data.DataColumn[] {
                        this.tableUnitSymbol.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableDisplayUnitTypeUnitSymbol.UnitSymbolIDColumn});
            this.tableDisplayUnitTypeUnitSymbol.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // The display unit type side of the symbol pairing; deleting a DisplayUnitType row
            // removes its symbol pairings as well as its unit type pairings.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_UnitTypeDisplayUnitTypeUnitSymbol_UnitTypeDisplayUnitType", new global::System.Data.DataColumn[] {
                        this.tableDisplayUnitType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableDisplayUnitTypeUnitSymbol.DisplayUnitTypeIDColumn});
            this.tableDisplayUnitTypeUnitSymbol.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Phase-specific instance values belong to a family instance through
            // (ProjectFamilyInstanceElementID, ProjectFileSnapshotID) and cascade from it.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectFamilyInstancePhaseParameterValue_ProjectFamilyInstance", new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyInstance.ElementIDColumn,
                        this.tableProjectFamilyInstance.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyInstancePhaseParameterValue.ProjectFamilyInstanceElementIDColumn,
                        this.tableProjectFamilyInstancePhaseParameterValue.ProjectFileSnapshotIDColumn});
            this.tableProjectFamilyInstancePhaseParameterValue.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // The phase link uses rule None. While enforcement is on, deleting or re-keying a
            // ProjectPhase row that phase values still name fails, instead of removing or
            // rewriting those values.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectFamilyInstancePhaseParameterValue_ProjectPhase", new global::System.Data.DataColumn[] {
                        this.tableProjectPhase.ElementIDColumn,
                        this.tableProjectPhase.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyInstancePhaseParameterValue.ProjectPhaseElementIDColumn,
                        this.tableProjectFamilyInstancePhaseParameterValue.ProjectFileSnapshotIDColumn});
            this.tableProjectFamilyInstancePhaseParameterValue.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.None;
            fkc.UpdateRule = global::System.Data.Rule.None;
            // The definition link also uses rule None, unlike the cascading definition links of
            // the other value tables. While enforcement is on, a delete or key change on a
            // definition is refused if any phase value still names it, even when that delete
            // arrives as a cascade from its family.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectFamilyInstancePhaseParameterValue_ProjectFamilyParameterDefinition", new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyParameterDefinition.ElementIDColumn,
                        this.tableProjectFamilyParameterDefinition.ProjectFileSnapshotIDColumn,
                        this.tableProjectFamilyParameterDefinition.ProjectFamilyElementIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyInstancePhaseParameterValue.ProjectFamilyParameterDefinitionElementIDColumn,
                        this.tableProjectFamilyInstancePhaseParameterValue.ProjectFileSnapshotIDColumn,
                        this.tableProjectFamilyInstancePhaseParameterValue.ProjectFamilyElementIDColumn});
            this.tableProjectFamilyInstancePhaseParameterValue.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.None;
            fkc.UpdateRule = global::System.Data.Rule.None;
            // CategoryBuiltInParameter pairs a category with a built-in parameter; this side
            // matches Category.ID.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_CategoryBuiltInParameter_ParameterValueCategory", new global::System.Data.DataColumn[] {
                        this.tableCategory.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCategoryBuiltInParameter.CategoryIDColumn});
            this.tableCategoryBuiltInParameter.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // The built-in parameter side of the category pairing. Deleting a BuiltInParameter row
            // removes its category pairings and, through the constraint further down, its
            // parameter group pairings.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_CategoryBuiltInParameter_ParameterValueBuiltInParameter", new global::System.Data.DataColumn[] {
                        this.tableBuiltInParameter.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCategoryBuiltInParameter.BuiltInParameterIDColumn});
            this.tableCategoryBuiltInParameter.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Worksets belong to a snapshot through ProjectFileSnapshotID. Family instances and
            // warnings refer to a workset with rule None on the composite (ID,
            // ProjectFileSnapshotID).
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectWorkset_ElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectWorkset.ProjectFileSnapshotIDColumn});
            this.tableProjectWorkset.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Line patterns belong to a snapshot; their segments below hang on (ID,
            // ProjectFileSnapshotID).
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectLinePattern_ElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectLinePattern.ProjectFileSnapshotIDColumn});
            this.tableProjectLinePattern.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // A segment matches its line pattern on (ProjectLinePatternID, ProjectFileSnapshotID)
            // against the pattern's (ID, ProjectFileSnapshotID). Pattern ID 5 in snapshot 7 and ID
            // 5 in snapshot 8 are separate parents.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectLinePatternSegment_ProjectLinePattern", new global::System.Data.DataColumn[] {
                        this.tableProjectLinePattern.IDColumn,
                        this.tableProjectLinePattern.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectLinePatternSegment.ProjectLinePatternIDColumn,
                        this.tableProjectLinePatternSegment.ProjectFileSnapshotIDColumn});
            this.tableProjectLinePatternSegment.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Line styles belong to a subcategory through (ProjectSubCategoryElementID,
            // ProjectFileSnapshotID).
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectLineStyle_ProjectSubCategory", new global::System.Data.DataColumn[] {
                        this.tableProjectSubCategory.ElementIDColumn,
                        this.tableProjectSubCategory.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectLineStyle.ProjectSubCategoryElementIDColumn,
                        this.tableProjectLineStyle.ProjectFileSnapshotIDColumn});
            this.tableProjectLineStyle.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // ParameterGroupBuiltInParameter pairs a parameter group with a built-in parameter;
            // this side matches BuiltInParameter.ID.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ParameterGroupBuiltInParameter_ParameterValueBuiltInParameter", new global::System.Data.DataColumn[] {
                        this.tableBuiltInParameter.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableParameterGroupBuiltInParameter.BuiltInParameterIDColumn});
            this.tableParameterGroupBuiltInParameter.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // The parameter group side of the built-in pairing, with cascading rules.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ParameterGroupBuiltInParameter_ParameterGroup", new global::System.Data.DataColumn[] {
                        this.tableParameterGroup.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableParameterGroupBuiltInParameter.ParameterGroupIDColumn});
            this.tableParameterGroupBuiltInParameter.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // DefaultParameterGroupParameterType pairs a ParameterGroup with a ParameterType; this
            // side matches ParameterGroup.ID.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_DefaultParameterGroupParameterType_ParameterGroup", new global::System.Data.DataColumn[] {
                        this.tableParameterGroup.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableDefaultParameterGroupParameterType.ParameterGroupIDColumn});
            this.tableDefaultParameterGroupParameterType.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // The parameter type side of the default pairing, with cascading rules.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_DefaultParameterGroupParameterType_ParameterType", new global::System.Data.DataColumn[] {
                        this.tableParameterType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableDefaultParameterGroupParameterType.ParameterTypeIDColumn});
            this.tableDefaultParameterGroupParameterType.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // CategoryDisciplineCategory pairs a category discipline with a category. This side
            // matches CategoryDiscipline.ID, and the next constraint matches Category.ID.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_CategoryDiscipline_CategoryDisciplineCategory", new global::System.Data.DataColumn[] {
                        this.tableCategoryDiscipline.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCategoryDisciplineCategory.CategoryDisciplineIDColumn});
            this.tableCategoryDisciplineCategory.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Ties CategoryDisciplineCategory.CategoryID to Category.ID. Deleting a Category row
            // removes its discipline pairings.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_CategoryDiscipline_Category", new global::System.Data.DataColumn[] {
                        this.tableCategory.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCategoryDisciplineCategory.CategoryIDColumn});
            this.tableCategoryDisciplineCategory.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Levels belong to a snapshot. Several relations further down use a level's
            // (ElementID, ProjectFileSnapshotID) as their parent key for navigation only, without
            // constraints.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectLevel_ProjectFileSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectLevel.ProjectFileSnapshotIDColumn});
            this.tableProjectLevel.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Views belong to a snapshot. Other relations below key on a view's (ElementID,
            // ProjectFileSnapshotID) for navigation only, without constraints.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectView_ProjectFileSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectView.ProjectFileSnapshotIDColumn});
            this.tableProjectView.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Milestones belong straight to a Project row through ProjectID, outside the file and
            // snapshot chain, so deleting a project removes its milestones as well as its files.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectMilestone_Project", new global::System.Data.DataColumn[] {
                        this.tableProject.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectMilestone.ProjectIDColumn});
            this.tableProjectMilestone.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Warnings belong to a snapshot through ProjectFileSnapshotID.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectWarning_ElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectWarning.ProjectFileSnapshotIDColumn});
            this.tableProjectWarning.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Warnings also name a workset on (ProjectWorksetID, ProjectFileSnapshotID) with rule
            // None, so while enforcement is on, deleting or re-keying a workset still named by a
            // warning fails rather than affecting the warning.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectWarning_ProjectWorkset", new global::System.Data.DataColumn[] {
                        this.tableProjectWorkset.IDColumn,
                        this.tableProjectWorkset.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectWarning.ProjectWorksetIDColumn,
                        this.tableProjectWarning.ProjectFileSnapshotIDColumn});
            this.tableProjectWarning.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.None;
            fkc.UpdateRule = global::System.Data.Rule.None;
            // ProjectImportAndLink rows depend on an external file reference through
            // (ProjectExternalFileReferenceElementID, ProjectFileSnapshotID) and are removed when
            // that reference is deleted.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectImportAndLink_ElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectExternalFileReference.ElementIDColumn,
                        this.tableProjectExternalFileReference.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectImportAndLink.ProjectExternalFileReferenceElementIDColumn,
                        this.tableProjectImportAndLink.ProjectFileSnapshotIDColumn});
            this.tableProjectImportAndLink.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // This constraint ties ProjectExternalFileReference.ProjectFileSnapshotID to the
            // snapshot, so deleting a snapshot removes its external file references and, through
            // the link above, their import and link rows. A lookup by this constraint name reaches
            // the ProjectExternalFileReference table.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectImportAndLink_ProjectFileSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectExternalFileReference.ProjectFileSnapshotIDColumn});
            this.tableProjectExternalFileReference.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // This constraint ties ProjectUnusedItem.ProjectFileSnapshotID to the snapshot; a
            // lookup by this name finds it among the ProjectUnusedItem table's constraints.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectExternalFileReference_ProjectFileSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectUnusedItem.ProjectFileSnapshotIDColumn});
            this.tableProjectUnusedItem.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Construction layers belong to a family type through (ProjectFamilyTypeElementID,
            // ProjectFileSnapshotID) and cascade from it.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectFamilyTypeConstructionLayer_ElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyType.ElementIDColumn,
                        this.tableProjectFamilyType.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyTypeConstructionLayer.ProjectFamilyTypeElementIDColumn,
                        this.tableProjectFamilyTypeConstructionLayer.ProjectFileSnapshotIDColumn});
            this.tableProjectFamilyTypeConstructionLayer.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Dimension segments belong to a family instance through
            // (ProjectFamilyInstanceElementID, ProjectFileSnapshotID) and are removed with it.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectFamilyInstanceDimensionSegment_ProjectFamilyInstance", new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyInstance.ElementIDColumn,
                        this.tableProjectFamilyInstance.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyInstanceDimensionSegment.ProjectFamilyInstanceElementIDColumn,
                        this.tableProjectFamilyInstanceDimensionSegment.ProjectFileSnapshotIDColumn});
            this.tableProjectFamilyInstanceDimensionSegment.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // This constraint ties SpecTypeId.DisciplineID to ParameterTypeDiscipline.ID and sits
            // on the SpecTypeId table. Deleting a discipline therefore cascades to SpecTypeId rows
            // as well as to ParameterType rows.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_ProjectFamilyType_SpecType", new global::System.Data.DataColumn[] {
                        this.tableParameterTypeDiscipline.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableSpecTypeId.DisciplineIDColumn});
            this.tableSpecTypeId.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Ties SpecTypeId.ParameterTypeID to ParameterType.ID. Since SpecTypeId rows cascade
            // to every definition, project parameter, info parameter and schedule field that names
            // their TypeId, a ParameterType delete reaches those rows twice over, directly and
            // through SpecTypeId.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_SpecType_DefaultParameterType", new global::System.Data.DataColumn[] {
                        this.tableParameterType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableSpecTypeId.ParameterTypeIDColumn});
            this.tableSpecTypeId.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // DefaultGroupTypeIdSpecTypeId pairs a GroupTypeId with a SpecTypeId by their TypeId
            // values; this side matches GroupTypeId.TypeId.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_GroupType_DefaultSpecType", new global::System.Data.DataColumn[] {
                        this.tableGroupTypeId.TypeIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableDefaultGroupTypeIdSpecTypeId.GroupTypeIdTypeIdColumn});
            this.tableDefaultGroupTypeIdSpecTypeId.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // The SpecTypeId side of the default pairing, with cascading rules.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_DefaultGroupTypeSpecType_SpecType", new global::System.Data.DataColumn[] {
                        this.tableSpecTypeId.TypeIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableDefaultGroupTypeIdSpecTypeId.SpecTypeIdTypeIdColumn});
            this.tableDefaultGroupTypeIdSpecTypeId.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // GroupTypeIdParameterTypeId pairs a GroupTypeId with a ParameterTypeId by TypeId;
            // this side matches GroupTypeId.TypeId.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_GroupTypeParameterType_GroupType", new global::System.Data.DataColumn[] {
                        this.tableGroupTypeId.TypeIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableGroupTypeIdParameterTypeId.GroupTypeIdTypeIdColumn});
            this.tableGroupTypeIdParameterTypeId.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // The ParameterTypeId side of the pairing. This puts a unique constraint on
            // ParameterTypeId.TypeId, which CategoryParameterTypeId also references.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_GroupTypeParameterType_ParameterType", new global::System.Data.DataColumn[] {
                        this.tableParameterTypeId.TypeIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableGroupTypeIdParameterTypeId.ParameterTypeIdTypeIdColumn});
            this.tableGroupTypeIdParameterTypeId.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // CategoryParameterTypeId pairs a category with a ParameterTypeId; this side matches
            // ParameterTypeId.TypeId.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_CategoryParameterType_ParameterType", new global::System.Data.DataColumn[] {
                        this.tableParameterTypeId.TypeIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableCategoryParameterTypeId.ParameterTypeIdTypeIdColumn});
            this.tableCategoryParameterTypeId.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // The category side of the pairing and the last constraint. Category ends up as a
            // cascading parent of families, subcategories, project parameter categories and three
            // pairing tables, plus the non-cascading family definition link.
            fkc = new global::System.Data.ForeignKeyConstraint("FK_CategoryParameterType_ParameterValueCategory", new global::System.Data.DataColumn[] {
                        this.tableCategory.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCategoryParameterTypeId.CategoryIDColumn});
            this.tableCategoryParameterTypeId.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Relations come after all constraints. The last argument false tells each relation
            // not to create constraints of its own. The delete, update and uniqueness rules set
            // above stay with the ForeignKeyConstraint objects, and the relation only gives a
            // named path for GetChildRows, GetParentRow and Parent or Child expressions. Each
            // relation can only be added because both of its tables already belong to this set.
            this.relationFK_ParameterType_ParameterTypeDiscipline = new global::System.Data.DataRelation("FK_ParameterType_ParameterTypeDiscipline", new global::System.Data.DataColumn[] {
                        this.tableParameterTypeDiscipline.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableParameterType.ParameterTypeDisciplineIDColumn}, false);
            this.Relations.Add(this.relationFK_ParameterType_ParameterTypeDiscipline);
            this.relationFK_ProjectFamily_ElementSnapshot = new global::System.Data.DataRelation("FK_ProjectFamily_ElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamily.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectFamily_ElementSnapshot);
            this.relationFK_ProjectFamily_ParameterValueCategory = new global::System.Data.DataRelation("FK_ProjectFamily_ParameterValueCategory", new global::System.Data.DataColumn[] {
                        this.tableCategory.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamily.CategoryIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectFamily_ParameterValueCategory);
            // The relation column arrays pair by position just as in the matching constraint:
            // workset (ID, ProjectFileSnapshotID) against instance (ProjectWorksetID,
            // ProjectFileSnapshotID). GetChildRows on workset 12 of snapshot 7 returns only the
            // instances in snapshot 7.
            this.relationFK_ProjectWorkset_ProjectFileSnapshot = new global::System.Data.DataRelation("FK_ProjectWorkset_ProjectFileSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectWorkset.IDColumn,
                        this.tableProjectWorkset.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyInstance.ProjectWorksetIDColumn,
                        this.tableProjectFamilyInstance.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectWorkset_ProjectFileSnapshot);
            this.relationFK_ProjectFamilyInstance_ProjectFamilyType = new global::System.Data.DataRelation("FK_ProjectFamilyInstance_ProjectFamilyType", new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyType.ElementIDColumn,
                        this.tableProjectFamilyType.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyInstance.ProjectFamilyTypeElementIDColumn,
                        this.tableProjectFamilyInstance.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectFamilyInstance_ProjectFamilyType);
            this.relationFK_ProjectFamilyInstanceParameterValue_ProjectFamilyInstance = new global::System.Data.DataRelation("FK_ProjectFamilyInstanceParameterValue_ProjectFamilyInstance", new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyInstance.ElementIDColumn,
                        this.tableProjectFamilyInstance.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyInstanceParameterValue.ProjectFamilyInstanceElementIDColumn,
                        this.tableProjectFamilyInstanceParameterValue.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectFamilyInstanceParameterValue_ProjectFamilyInstance);
            // Three-column navigation from a family definition to its instance values. A lookup
            // succeeds only when all three column values agree, so a value whose
            // ProjectFamilyElementID differs from the definition's yields no match.
            this.relationFK_ProjectFamilyInstanceParameterValue_ProjectFamilyParameterDefinition = new global::System.Data.DataRelation("FK_ProjectFamilyInstanceParameterValue_ProjectFamilyParameterDefinition", new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyParameterDefinition.ElementIDColumn,
                        this.tableProjectFamilyParameterDefinition.ProjectFileSnapshotIDColumn,
                        this.tableProjectFamilyParameterDefinition.ProjectFamilyElementIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyInstanceParameterValue.ProjectFamilyParameterDefinitionElementIDColumn,
                        this.tableProjectFamilyInstanceParameterValue.ProjectFileSnapshotIDColumn,
                        this.tableProjectFamilyInstanceParameterValue.ProjectFamilyElementIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectFamilyInstanceParameterValue_ProjectFamilyParameterDefinition);
            this.relationFK_ProjectFamilyInstanceParameterValue_Units = new global::System.Data.DataRelation("FK_ProjectFamilyInstanceParameterValue_Units", new global::System.Data.DataColumn[] {
                        this.tableUnitSymbol.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyInstanceParameterValue.DisplayUnitsSymbolIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectFamilyInstanceParameterValue_Units);
            this.relationFK_ProjectFamilyParameterDefinition_ParameterValueCategory = new global::System.Data.DataRelation("FK_ProjectFamilyParameterDefinition_ParameterValueCategory", new global::System.Data.DataColumn[] {
                        this.tableCategory.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyParameterDefinition.FamilyTypeParameterCategoryIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectFamilyParameterDefinition_ParameterValueCategory);
            this.relationFK_ProjectFamilyParameterDefinition_ParameterValueStorageType = new global::System.Data.DataRelation("FK_ProjectFamilyParameterDefinition_ParameterValueStorageType", new global::System.Data.DataColumn[] {
                        this.tableStorageType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyParameterDefinition.StorageTypeIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectFamilyParameterDefinition_ParameterValueStorageType);
            this.relationFK_ProjectFamilyParameterDefinition_ParameterType = new global::System.Data.DataRelation("FK_ProjectFamilyParameterDefinition_ParameterType", new global::System.Data.DataColumn[] {
                        this.tableParameterType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyParameterDefinition.ParameterTypeIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectFamilyParameterDefinition_ParameterType);
            this.relationFK_ProjectFamilyParameterDefinition_ParameterGroup = new global::System.Data.DataRelation("FK_ProjectFamilyParameterDefinition_ParameterGroup", new global::System.Data.DataColumn[] {
                        this.tableParameterGroup.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyParameterDefinition.ParameterGroupIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectFamilyParameterDefinition_ParameterGroup);
            this.relationFK_ProjectFamilyParameterDefinition_ProjectFamily = new global::System.Data.DataRelation("FK_ProjectFamilyParameterDefinition_ProjectFamily", new global::System.Data.DataColumn[] {
                        this.tableProjectFamily.ElementIDColumn,
                        this.tableProjectFamily.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyParameterDefinition.ProjectFamilyElementIDColumn,
                        this.tableProjectFamilyParameterDefinition.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectFamilyParameterDefinition_ProjectFamily);
            this.relationFK_ProjectFamilyParameterDefinition_SpecType = new global::System.Data.DataRelation("FK_ProjectFamilyParameterDefinition_SpecType", new global::System.Data.DataColumn[] {
                        this.tableSpecTypeId.TypeIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyParameterDefinition.SpecTypeIdTypeIdColumn}, false);
            this.Relations.Add(this.relationFK_ProjectFamilyParameterDefinition_SpecType);
            this.relationFK_ProjectFamilyParameterDefinition_GroupType = new global::System.Data.DataRelation("FK_ProjectFamilyParameterDefinition_GroupType", new global::System.Data.DataColumn[] {
                        this.tableGroupTypeId.TypeIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyParameterDefinition.GroupTypeIdTypeIdColumn}, false);
            this.Relations.Add(this.relationFK_ProjectFamilyParameterDefinition_GroupType);
            this.relationFK_ProjectFamilyParameterValue_Units = new global::System.Data.DataRelation("FK_ProjectFamilyParameterValue_Units", new global::System.Data.DataColumn[] {
                        this.tableUnitSymbol.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyParameterValue.DisplayUnitsSymbolIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectFamilyParameterValue_Units);
            this.relationFK_ProjectFamilyParameterValue_ProjectFamilyParameterDefinition = new global::System.Data.DataRelation("FK_ProjectFamilyParameterValue_ProjectFamilyParameterDefinition", new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyParameterDefinition.ElementIDColumn,
                        this.tableProjectFamilyParameterDefinition.ProjectFileSnapshotIDColumn,
                        this.tableProjectFamilyParameterDefinition.ProjectFamilyElementIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyParameterValue.ProjectFamilyParameterDefinitionElementIDColumn,
                        this.tableProjectFamilyParameterValue.ProjectFileSnapshotIDColumn,
                        this.tableProjectFamilyParameterValue.ProjectFamilyElementIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectFamilyParameterValue_ProjectFamilyParameterDefinition);
            this.relationFK_ProjectFamilyParameterValue_ElementSnapshot = new global::System.Data.DataRelation("FK_ProjectFamilyParameterValue_ElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFamily.ElementIDColumn,
                        this.tableProjectFamily.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyParameterValue.ProjectFamilyElementIDColumn,
                        this.tableProjectFamilyParameterValue.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectFamilyParameterValue_ElementSnapshot);
            this.relationFK_ProjectFamilyType_ElementSnapshot = new global::System.Data.DataRelation("FK_ProjectFamilyType_ElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFamily.ElementIDColumn,
                        this.tableProjectFamily.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyType.ProjectFamilyElementIDColumn,
                        this.tableProjectFamilyType.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectFamilyType_ElementSnapshot);
            this.relationFK_ProjectFamilyTypeParameterValue_Units = new global::System.Data.DataRelation("FK_ProjectFamilyTypeParameterValue_Units", new global::System.Data.DataColumn[] {
                        this.tableUnitSymbol.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyTypeParameterValue.DisplayUnitsSymbolIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectFamilyTypeParameterValue_Units);
            this.relationFK_ProjectFamilyTypeParameterValue_ProjectFamilyParameterDefinition = new global::System.Data.DataRelation("FK_ProjectFamilyTypeParameterValue_ProjectFamilyParameterDefinition", new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyParameterDefinition.ElementIDColumn,
                        this.tableProjectFamilyParameterDefinition.ProjectFileSnapshotIDColumn,
                        this.tableProjectFamilyParameterDefinition.ProjectFamilyElementIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyTypeParameterValue.ProjectFamilyParameterDefinitionElementIDColumn,
                        this.tableProjectFamilyTypeParameterValue.ProjectFileSnapshotIDColumn,
                        this.tableProjectFamilyTypeParameterValue.ProjectFamilyElementIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectFamilyTypeParameterValue_ProjectFamilyParameterDefinition);
            this.relationFK_ProjectFamilyTypeParameterValue_ElementSnapshot = new global::System.Data.DataRelation("FK_ProjectFamilyTypeParameterValue_ElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyType.ElementIDColumn,
                        this.tableProjectFamilyType.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyTypeParameterValue.ProjectFamilyTypeElementIDColumn,
                        this.tableProjectFamilyTypeParameterValue.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectFamilyTypeParameterValue_ElementSnapshot);
            // From here a Project row can walk down to its ProjectFile rows and on through
            // FK_ProjectFileSnapshot_ProjectFile to snapshots. Together these two relations trace
            // the same chain that the cascades follow.
            this.relationFK_ProjectFile_Project = new global::System.Data.DataRelation("FK_ProjectFile_Project", new global::System.Data.DataColumn[] {
                        this.tableProject.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFile.ProjectIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectFile_Project);
            this.relationFK_ProjectFileSnapshot_ProjectFile = new global::System.Data.DataRelation("FK_ProjectFileSnapshot_ProjectFile", new global::System.Data.DataColumn[] {
                        this.tableProjectFile.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFileSnapshot.ProjectFileIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectFileSnapshot_ProjectFile);
            this.relationFK_ProjectGroupInstance_ProjectGroupType = new global::System.Data.DataRelation("FK_ProjectGroupInstance_ProjectGroupType", new global::System.Data.DataColumn[] {
                        this.tableProjectGroupType.ElementIDColumn,
                        this.tableProjectGroupType.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectGroupInstance.ProjectGroupTypeElementIDColumn,
                        this.tableProjectGroupInstance.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectGroupInstance_ProjectGroupType);
            this.relationFK_ProjectGroupInstanceFamilyInstance_ProjectInstanceGroup = new global::System.Data.DataRelation("FK_ProjectGroupInstanceFamilyInstance_ProjectInstanceGroup", new global::System.Data.DataColumn[] {
                        this.tableProjectGroupInstance.ElementIDColumn,
                        this.tableProjectGroupInstance.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectGroupInstanceFamilyInstance.ProjectGroupInstanceElementIDColumn,
                        this.tableProjectGroupInstanceFamilyInstance.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectGroupInstanceFamilyInstance_ProjectInstanceGroup);
            this.relationFK_ProjectGroupInstanceParameterValue_Units = new global::System.Data.DataRelation("FK_ProjectGroupInstanceParameterValue_Units", new global::System.Data.DataColumn[] {
                        this.tableUnitSymbol.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectGroupInstanceParameterValue.DisplayUnitsSymbolIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectGroupInstanceParameterValue_Units);
            // The group definition relation uses the (ElementID, ProjectGroupTypeElementID,
            // ProjectFileSnapshotID) order on both sides, matching its constraint, so navigation
            // and enforcement agree on which columns pair.
            this.relationFK_ProjectGroupInstanceParameterValue_ProjectFamilyParameterDefinition = new global::System.Data.DataRelation("FK_ProjectGroupInstanceParameterValue_ProjectFamilyParameterDefinition", new global::System.Data.DataColumn[] {
                        this.tableProjectGroupParameterDefinition.ElementIDColumn,
                        this.tableProjectGroupParameterDefinition.ProjectGroupTypeElementIDColumn,
                        this.tableProjectGroupParameterDefinition.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectGroupInstanceParameterValue.ProjectGroupParameterDefinitionElementIDColumn,
                        this.tableProjectGroupInstanceParameterValue.ProjectGroupTypeElementIDColumn,
                        this.tableProjectGroupInstanceParameterValue.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectGroupInstanceParameterValue_ProjectFamilyParameterDefinition);
            this.relationFK_ProjectGroupInstanceParameterValue_ProjectInstanceGroup = new global::System.Data.DataRelation("FK_ProjectGroupInstanceParameterValue_ProjectInstanceGroup", new global::System.Data.DataColumn[] {
                        this.tableProjectGroupInstance.ElementIDColumn,
                        this.tableProjectGroupInstance.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectGroupInstanceParameterValue.ProjectGroupInstanceElementIDColumn,
                        this.tableProjectGroupInstanceParameterValue.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectGroupInstanceParameterValue_ProjectInstanceGroup);
            this.relationFK_ProjectGroupParameterDefinition_StorageType = new global::System.Data.DataRelation("FK_ProjectGroupParameterDefinition_StorageType", new global::System.Data.DataColumn[] {
                        this.tableStorageType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectGroupParameterDefinition.StorageTypeIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectGroupParameterDefinition_StorageType);
            this.relationFK_ProjectGroupParameterDefinition_ProjectGroupType = new global::System.Data.DataRelation("FK_ProjectGroupParameterDefinition_ProjectGroupType", new global::System.Data.DataColumn[] {
                        this.tableProjectGroupType.ElementIDColumn,
                        this.tableProjectGroupType.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectGroupParameterDefinition.ProjectGroupTypeElementIDColumn,
                        this.tableProjectGroupParameterDefinition.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectGroupParameterDefinition_ProjectGroupType);
            this.relationFK_ProjectGroupParameterDefinition_ParameterType = new global::System.Data.DataRelation("FK_ProjectGroupParameterDefinition_ParameterType", new global::System.Data.DataColumn[] {
                        this.tableParameterType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectGroupParameterDefinition.ParameterTypeIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectGroupParameterDefinition_ParameterType);
            this.relationFK_ProjectGroupParameterDefinition_ParameterGroup = new global::System.Data.DataRelation("FK_ProjectGroupParameterDefinition_ParameterGroup", new global::System.Data.DataColumn[] {
                        this.tableParameterGroup.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectGroupParameterDefinition.ParameterGroupIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectGroupParameterDefinition_ParameterGroup);
            this.relationFK_ProjectGroupParameterDefinition_SpecType = new global::System.Data.DataRelation("FK_ProjectGroupParameterDefinition_SpecType", new global::System.Data.DataColumn[] {
                        this.tableSpecTypeId.TypeIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectGroupParameterDefinition.SpecTypeIdTypeIdColumn}, false);
            this.Relations.Add(this.relationFK_ProjectGroupParameterDefinition_SpecType);
            this.relationFK_ProjectGroupParameterDefinition_GroupType = new global::System.Data.DataRelation("FK_ProjectGroupParameterDefinition_GroupType", new global::System.Data.DataColumn[] {
                        this.tableGroupTypeId.TypeIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectGroupParameterDefinition.GroupTypeIdTypeIdColumn}, false);
            this.Relations.Add(this.relationFK_ProjectGroupParameterDefinition_GroupType);
            this.relationFK_ProjectGroupType_ProjectFileSnapshot = new global::System.Data.DataRelation("FK_ProjectGroupType_ProjectFileSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectGroupType.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectGroupType_ProjectFileSnapshot);
            this.relationFK_ProjectInfoParameter_ElementSnapshot = new global::System.Data.DataRelation("FK_ProjectInfoParameter_ElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectInfoParameter.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectInfoParameter_ElementSnapshot);
            this.relationFK_ProjectInfoParameter_Units = new global::System.Data.DataRelation("FK_ProjectInfoParameter_Units", new global::System.Data.DataColumn[] {
                        this.tableUnitSymbol.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectInfoParameter.DisplayUnitsSymbolIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectInfoParameter_Units);
            this.relationFK_ProjectInfoParameter_ParameterValueStorageType = new global::System.Data.DataRelation("FK_ProjectInfoParameter_ParameterValueStorageType", new global::System.Data.DataColumn[] {
                        this.tableStorageType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectInfoParameter.StorageTypeIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectInfoParameter_ParameterValueStorageType);
            this.relationFK_ProjectInfoParameter_ParameterType = new global::System.Data.DataRelation("FK_ProjectInfoParameter_ParameterType", new global::System.Data.DataColumn[] {
                        this.tableParameterType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectInfoParameter.ParameterTypeIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectInfoParameter_ParameterType);
            this.relationFK_ProjectInfoParameter_ParameterGroup = new global::System.Data.DataRelation("FK_ProjectInfoParameter_ParameterGroup", new global::System.Data.DataColumn[] {
                        this.tableParameterGroup.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectInfoParameter.ParameterGroupIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectInfoParameter_ParameterGroup);
            this.relationFK_ProjectInfoParameter_SpecType = new global::System.Data.DataRelation("FK_ProjectInfoParameter_SpecType", new global::System.Data.DataColumn[] {
                        this.tableSpecTypeId.TypeIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectInfoParameter.SpecTypeIdTypeIdColumn}, false);
            this.Relations.Add(this.relationFK_ProjectInfoParameter_SpecType);
            this.relationFK_ProjectInfoParameter_GroupType = new global::System.Data.DataRelation("FK_ProjectInfoParameter_GroupType", new global::System.Data.DataColumn[] {
                        this.tableGroupTypeId.TypeIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectInfoParameter.GroupTypeIdTypeIdColumn}, false);
            this.Relations.Add(this.relationFK_ProjectInfoParameter_GroupType);
            this.relationFK_ProjectKeyScheduleFieldValue_Units = new global::System.Data.DataRelation("FK_ProjectKeyScheduleFieldValue_Units", new global::System.Data.DataColumn[] {
                        this.tableUnitSymbol.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectKeyScheduleFieldValue.DisplayUnitsSymbolIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectKeyScheduleFieldValue_Units);
            // Navigation from a schedule field to key schedule values uses the three-column field
            // key, so GetChildRows on field 2 of schedule 900 in snapshot 7 excludes field 2 of
            // any other schedule.
            this.relationFK_ProjectKeyScheduleFieldValue_ProjectScheduleField = new global::System.Data.DataRelation("FK_ProjectKeyScheduleFieldValue_ProjectScheduleField", new global::System.Data.DataColumn[] {
                        this.tableProjectScheduleField.IDColumn,
                        this.tableProjectScheduleField.ProjectScheduleDefinitionElementIDColumn,
                        this.tableProjectScheduleField.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectKeyScheduleFieldValue.ProjectScheduleFieldIDColumn,
                        this.tableProjectKeyScheduleFieldValue.ProjectScheduleDefinitionElementIDColumn,
                        this.tableProjectKeyScheduleFieldValue.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectKeyScheduleFieldValue_ProjectScheduleField);
            this.relationFK_ProjectParameter_ParameterType = new global::System.Data.DataRelation("FK_ProjectParameter_ParameterType", new global::System.Data.DataColumn[] {
                        this.tableParameterType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectParameter.ParameterTypeIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectParameter_ParameterType);
            this.relationFK_ProjectParameter_ParameterGroup = new global::System.Data.DataRelation("FK_ProjectParameter_ParameterGroup", new global::System.Data.DataColumn[] {
                        this.tableParameterGroup.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectParameter.ParameterGroupIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectParameter_ParameterGroup);
            this.relationFK_ProjectParameter_ElementSnapshot = new global::System.Data.DataRelation("FK_ProjectParameter_ElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectParameter.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectParameter_ElementSnapshot);
            this.relationFK_ProjectParameter_SpecType = new global::System.Data.DataRelation("FK_ProjectParameter_SpecType", new global::System.Data.DataColumn[] {
                        this.tableSpecTypeId.TypeIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectParameter.SpecTypeIdTypeIdColumn}, false);
            this.Relations.Add(this.relationFK_ProjectParameter_SpecType);
            this.relationFK_ProjectParameter_GroupType = new global::System.Data.DataRelation("FK_ProjectParameter_GroupType", new global::System.Data.DataColumn[] {
                        this.tableGroupTypeId.TypeIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectParameter.GroupTypeIdTypeIdColumn}, false);
            this.Relations.Add(this.relationFK_ProjectParameter_GroupType);
            this.relationFK_ProjectParameterCategory_ProjectParameter = new global::System.Data.DataRelation("FK_ProjectParameterCategory_ProjectParameter", new global::System.Data.DataColumn[] {
                        this.tableProjectParameter.ElementIDColumn,
                        this.tableProjectParameter.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectParameterCategory.ProjectParameterElementIDColumn,
                        this.tableProjectParameterCategory.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectParameterCategory_ProjectParameter);
            this.relationFK_ProjectParameterCategory_ParameterValueCategory = new global::System.Data.DataRelation("FK_ProjectParameterCategory_ParameterValueCategory", new global::System.Data.DataColumn[] {
                        this.tableCategory.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectParameterCategory.CategoryIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectParameterCategory_ParameterValueCategory);
            this.relationFK_ProjectPhase_ElementSnapshot = new global::System.Data.DataRelation("FK_ProjectPhase_ElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectPhase.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectPhase_ElementSnapshot);
            this.relationFK_ProjectScheduleDefinition_ElementSnapshot = new global::System.Data.DataRelation("FK_ProjectScheduleDefinition_ElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectScheduleDefinition.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectScheduleDefinition_ElementSnapshot);
            this.relationFK_ProjectScheduleField_StorageType = new global::System.Data.DataRelation("FK_ProjectScheduleField_StorageType", new global::System.Data.DataColumn[] {
                        this.tableStorageType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectScheduleField.StorageTypeIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectScheduleField_StorageType);
            this.relationFK_ProjectScheduleField_ParameterType = new global::System.Data.DataRelation("FK_ProjectScheduleField_ParameterType", new global::System.Data.DataColumn[] {
                        this.tableParameterType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectScheduleField.ParameterTypeIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectScheduleField_ParameterType);
            this.relationFK_ProjectScheduleField_ProjectScheduleDefinitionElementSnapshot = new global::System.Data.DataRelation("FK_ProjectScheduleField_ProjectScheduleDefinitionElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectScheduleDefinition.ElementIDColumn,
                        this.tableProjectScheduleDefinition.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectScheduleField.ProjectScheduleDefinitionElementIDColumn,
                        this.tableProjectScheduleField.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectScheduleField_ProjectScheduleDefinitionElementSnapshot);
            this.relationFK_ProjectScheduleField_SpecType = new global::System.Data.DataRelation("FK_ProjectScheduleField_SpecType", new global::System.Data.DataColumn[] {
                        this.tableSpecTypeId.TypeIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectScheduleField.SpecTypeIdTypeIdColumn}, false);
            this.Relations.Add(this.relationFK_ProjectScheduleField_SpecType);
            this.relationFK_ProjectScheduleFilter_ProjectScheduleDefinitionElementSnapshot = new global::System.Data.DataRelation("FK_ProjectScheduleFilter_ProjectScheduleDefinitionElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectScheduleDefinition.ElementIDColumn,
                        this.tableProjectScheduleDefinition.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectScheduleFilter.ProjectScheduleDefinitionElementIDColumn,
                        this.tableProjectScheduleFilter.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectScheduleFilter_ProjectScheduleDefinitionElementSnapshot);
            this.relationFK_ProjectScheduleGroup_ProjectScheduleDefinitionElementSnapshot = new global::System.Data.DataRelation("FK_ProjectScheduleGroup_ProjectScheduleDefinitionElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectScheduleDefinition.ElementIDColumn,
                        this.tableProjectScheduleDefinition.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectScheduleGroup.ProjectScheduleDefinitionElementIDColumn,
                        this.tableProjectScheduleGroup.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectScheduleGroup_ProjectScheduleDefinitionElementSnapshot);
            this.relationFK_ProjectSubCategory_ProjectFileSnapshot = new global::System.Data.DataRelation("FK_ProjectSubCategory_ProjectFileSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectSubCategory.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectSubCategory_ProjectFileSnapshot);
            this.relationFK_ProjectSubCategory_ParameterValueCategory = new global::System.Data.DataRelation("FK_ProjectSubCategory_ParameterValueCategory", new global::System.Data.DataColumn[] {
                        this.tableCategory.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectSubCategory.CategoryIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectSubCategory_ParameterValueCategory);
            this.relationFK_UnitType_ParameterType = new global::System.Data.DataRelation("FK_UnitType_ParameterType", new global::System.Data.DataColumn[] {
                        this.tableParameterType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableUnitType.ParameterTypeIDColumn}, false);
            this.Relations.Add(this.relationFK_UnitType_ParameterType);
            this.relationFK_UnitTypeDisplayUnitType_DisplayUnitType = new global::System.Data.DataRelation("FK_UnitTypeDisplayUnitType_DisplayUnitType", new global::System.Data.DataColumn[] {
                        this.tableDisplayUnitType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableUnitTypeDisplayUnitType.DisplayUnitTypeIDColumn}, false);
            this.Relations.Add(this.relationFK_UnitTypeDisplayUnitType_DisplayUnitType);
            this.relationFK_UnitTypeDisplayUnitType_UnitType = new global::System.Data.DataRelation("FK_UnitTypeDisplayUnitType_UnitType", new global::System.Data.DataColumn[] {
                        this.tableUnitType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableUnitTypeDisplayUnitType.UnitTypeIDColumn}, false);
            this.Relations.Add(this.relationFK_UnitTypeDisplayUnitType_UnitType);
            this.relationFK_UnitTypeDisplayUnitTypeUnitSymbol_UnitSymbol = new global::System.Data.DataRelation("FK_UnitTypeDisplayUnitTypeUnitSymbol_UnitSymbol", new global::System.Data.DataColumn[] {
                        this.tableUnitSymbol.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableDisplayUnitTypeUnitSymbol.UnitSymbolIDColumn}, false);
            this.Relations.Add(this.relationFK_UnitTypeDisplayUnitTypeUnitSymbol_UnitSymbol);
            this.relationFK_UnitTypeDisplayUnitTypeUnitSymbol_UnitTypeDisplayUnitType = new global::System.Data.DataRelation("FK_UnitTypeDisplayUnitTypeUnitSymbol_UnitTypeDisplayUnitType", new global::System.Data.DataColumn[] {
                        this.tableDisplayUnitType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableDisplayUnitTypeUnitSymbol.DisplayUnitTypeIDColumn}, false);
            this.Relations.Add(this.relationFK_UnitTypeDisplayUnitTypeUnitSymbol_UnitTypeDisplayUnitType);
            this.relationFK_ProjectFamilyInstancePhaseParameterValue_ProjectFamilyInstance = new global::System.Data.DataRelation("FK_ProjectFamilyInstancePhaseParameterValue_ProjectFamilyInstance", new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyInstance.ElementIDColumn,
                        this.tableProjectFamilyInstance.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyInstancePhaseParameterValue.ProjectFamilyInstanceElementIDColumn,
                        this.tableProjectFamilyInstancePhaseParameterValue.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectFamilyInstancePhaseParameterValue_ProjectFamilyInstance);
            this.relationFK_ProjectFamilyInstancePhaseParameterValue_ProjectPhase = new global::System.Data.DataRelation("FK_ProjectFamilyInstancePhaseParameterValue_ProjectPhase", new global::System.Data.DataColumn[] {
                        this.tableProjectPhase.ElementIDColumn,
                        this.tableProjectPhase.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyInstancePhaseParameterValue.ProjectPhaseElementIDColumn,
                        this.tableProjectFamilyInstancePhaseParameterValue.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectFamilyInstancePhaseParameterValue_ProjectPhase);
            this.relationFK_ProjectFamilyInstancePhaseParameterValue_ProjectFamilyParameterDefinition = new global::System.Data.DataRelation("FK_ProjectFamilyInstancePhaseParameterValue_ProjectFamilyParameterDefinition", new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyParameterDefinition.ElementIDColumn,
                        this.tableProjectFamilyParameterDefinition.ProjectFileSnapshotIDColumn,
                        this.tableProjectFamilyParameterDefinition.ProjectFamilyElementIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyInstancePhaseParameterValue.ProjectFamilyParameterDefinitionElementIDColumn,
                        this.tableProjectFamilyInstancePhaseParameterValue.ProjectFileSnapshotIDColumn,
                        this.tableProjectFamilyInstancePhaseParameterValue.ProjectFamilyElementIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectFamilyInstancePhaseParameterValue_ProjectFamilyParameterDefinition);
            this.relationFK_CategoryBuiltInParameter_ParameterValueCategory = new global::System.Data.DataRelation("FK_CategoryBuiltInParameter_ParameterValueCategory", new global::System.Data.DataColumn[] {
                        this.tableCategory.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCategoryBuiltInParameter.CategoryIDColumn}, false);
            this.Relations.Add(this.relationFK_CategoryBuiltInParameter_ParameterValueCategory);
            this.relationFK_CategoryBuiltInParameter_ParameterValueBuiltInParameter = new global::System.Data.DataRelation("FK_CategoryBuiltInParameter_ParameterValueBuiltInParameter", new global::System.Data.DataColumn[] {
                        this.tableBuiltInParameter.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCategoryBuiltInParameter.BuiltInParameterIDColumn}, false);
            this.Relations.Add(this.relationFK_CategoryBuiltInParameter_ParameterValueBuiltInParameter);
            this.relationFK_ProjectWorkset_ElementSnapshot = new global::System.Data.DataRelation("FK_ProjectWorkset_ElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectWorkset.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectWorkset_ElementSnapshot);
            this.relationFK_ProjectLinePattern_ElementSnapshot = new global::System.Data.DataRelation("FK_ProjectLinePattern_ElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectLinePattern.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectLinePattern_ElementSnapshot);
            this.relationFK_ProjectLinePatternSegment_ProjectLinePattern = new global::System.Data.DataRelation("FK_ProjectLinePatternSegment_ProjectLinePattern", new global::System.Data.DataColumn[] {
                        this.tableProjectLinePattern.IDColumn,
                        this.tableProjectLinePattern.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectLinePatternSegment.ProjectLinePatternIDColumn,
                        this.tableProjectLinePatternSegment.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectLinePatternSegment_ProjectLinePattern);
            this.relationFK_ProjectLineStyle_ProjectSubCategory = new global::System.Data.DataRelation("FK_ProjectLineStyle_ProjectSubCategory", new global::System.Data.DataColumn[] {
                        this.tableProjectSubCategory.ElementIDColumn,
                        this.tableProjectSubCategory.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectLineStyle.ProjectSubCategoryElementIDColumn,
                        this.tableProjectLineStyle.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectLineStyle_ProjectSubCategory);
            this.relationFK_ParameterGroupBuiltInParameter_ParameterValueBuiltInParameter = new global::System.Data.DataRelation("FK_ParameterGroupBuiltInParameter_ParameterValueBuiltInParameter", new global::System.Data.DataColumn[] {
                        this.tableBuiltInParameter.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableParameterGroupBuiltInParameter.BuiltInParameterIDColumn}, false);
            this.Relations.Add(this.relationFK_ParameterGroupBuiltInParameter_ParameterValueBuiltInParameter);
            this.relationFK_ParameterGroupBuiltInParameter_ParameterGroup = new global::System.Data.DataRelation("FK_ParameterGroupBuiltInParameter_ParameterGroup", new global::System.Data.DataColumn[] {
                        this.tableParameterGroup.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableParameterGroupBuiltInParameter.ParameterGroupIDColumn}, false);
            this.Relations.Add(this.relationFK_ParameterGroupBuiltInParameter_ParameterGroup);
            this.relationFK_DefaultParameterGroupParameterType_ParameterGroup = new global::System.Data.DataRelation("FK_DefaultParameterGroupParameterType_ParameterGroup", new global::System.Data.DataColumn[] {
                        this.tableParameterGroup.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableDefaultParameterGroupParameterType.ParameterGroupIDColumn}, false);
            this.Relations.Add(this.relationFK_DefaultParameterGroupParameterType_ParameterGroup);
            this.relationFK_DefaultParameterGroupParameterType_ParameterType = new global::System.Data.DataRelation("FK_DefaultParameterGroupParameterType_ParameterType", new global::System.Data.DataColumn[] {
                        this.tableParameterType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableDefaultParameterGroupParameterType.ParameterTypeIDColumn}, false);
            this.Relations.Add(this.relationFK_DefaultParameterGroupParameterType_ParameterType);
            this.relationFK_CategoryDiscipline_CategoryDisciplineCategory = new global::System.Data.DataRelation("FK_CategoryDiscipline_CategoryDisciplineCategory", new global::System.Data.DataColumn[] {
                        this.tableCategoryDiscipline.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCategoryDisciplineCategory.CategoryDisciplineIDColumn}, false);
            this.Relations.Add(this.relationFK_CategoryDiscipline_CategoryDisciplineCategory);
            this.relationFK_CategoryDiscipline_Category = new global::System.Data.DataRelation("FK_CategoryDiscipline_Category", new global::System.Data.DataColumn[] {
                        this.tableCategory.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCategoryDisciplineCategory.CategoryIDColumn}, false);
            this.Relations.Add(this.relationFK_CategoryDiscipline_Category);
            this.relationFK_ProjectLevel_ProjectFileSnapshot = new global::System.Data.DataRelation("FK_ProjectLevel_ProjectFileSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectLevel.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectLevel_ProjectFileSnapshot);
            this.relationFK_ProjectView_ProjectFileSnapshot = new global::System.Data.DataRelation("FK_ProjectView_ProjectFileSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectView.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectView_ProjectFileSnapshot);
            this.relationFK_ProjectMilestone_Project = new global::System.Data.DataRelation("FK_ProjectMilestone_Project", new global::System.Data.DataColumn[] {
                        this.tableProject.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectMilestone.ProjectIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectMilestone_Project);
            this.relationFK_ProjectWarning_ElementSnapshot = new global::System.Data.DataRelation("FK_ProjectWarning_ElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectWarning.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectWarning_ElementSnapshot);
            this.relationFK_ProjectWarning_ProjectWorkset = new global::System.Data.DataRelation("FK_ProjectWarning_ProjectWorkset", new global::System.Data.DataColumn[] {
                        this.tableProjectWorkset.IDColumn,
                        this.tableProjectWorkset.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectWarning.ProjectWorksetIDColumn,
                        this.tableProjectWarning.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectWarning_ProjectWorkset);
            this.relationFK_ProjectImportAndLink_ElementSnapshot = new global::System.Data.DataRelation("FK_ProjectImportAndLink_ElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectExternalFileReference.ElementIDColumn,
                        this.tableProjectExternalFileReference.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectImportAndLink.ProjectExternalFileReferenceElementIDColumn,
                        this.tableProjectImportAndLink.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectImportAndLink_ElementSnapshot);
            // Under this relation name the parent is ProjectFileSnapshot and the child is
            // ProjectExternalFileReference, matching the constraint of the same name; a lookup in
            // Relations by this name returns that pairing.
            this.relationFK_ProjectImportAndLink_ProjectFileSnapshot = new global::System.Data.DataRelation("FK_ProjectImportAndLink_ProjectFileSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectExternalFileReference.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectImportAndLink_ProjectFileSnapshot);
            // Under this relation name the child table is ProjectUnusedItem, matching the
            // constraint of the same name.
            this.relationFK_ProjectExternalFileReference_ProjectFileSnapshot = new global::System.Data.DataRelation("FK_ProjectExternalFileReference_ProjectFileSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectUnusedItem.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectExternalFileReference_ProjectFileSnapshot);
            this.relationFK_ProjectFamilyTypeConstructionLayer_ElementSnapshot = new global::System.Data.DataRelation("FK_ProjectFamilyTypeConstructionLayer_ElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyType.ElementIDColumn,
                        this.tableProjectFamilyType.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyTypeConstructionLayer.ProjectFamilyTypeElementIDColumn,
                        this.tableProjectFamilyTypeConstructionLayer.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectFamilyTypeConstructionLayer_ElementSnapshot);
            this.relationFK_ProjectFamilyInstanceDimensionSegment_ProjectFamilyInstance = new global::System.Data.DataRelation("FK_ProjectFamilyInstanceDimensionSegment_ProjectFamilyInstance", new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyInstance.ElementIDColumn,
                        this.tableProjectFamilyInstance.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyInstanceDimensionSegment.ProjectFamilyInstanceElementIDColumn,
                        this.tableProjectFamilyInstanceDimensionSegment.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectFamilyInstanceDimensionSegment_ProjectFamilyInstance);
            // Under this relation name the parent is ParameterTypeDiscipline and the child column
            // is SpecTypeId.DisciplineID.
            this.relationFK_ProjectFamilyType_SpecType = new global::System.Data.DataRelation("FK_ProjectFamilyType_SpecType", new global::System.Data.DataColumn[] {
                        this.tableParameterTypeDiscipline.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableSpecTypeId.DisciplineIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectFamilyType_SpecType);
            this.relationFK_SpecType_DefaultParameterType = new global::System.Data.DataRelation("FK_SpecType_DefaultParameterType", new global::System.Data.DataColumn[] {
                        this.tableParameterType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableSpecTypeId.ParameterTypeIDColumn}, false);
            this.Relations.Add(this.relationFK_SpecType_DefaultParameterType);
            this.relationFK_GroupType_DefaultSpecType = new global::System.Data.DataRelation("FK_GroupType_DefaultSpecType", new global::System.Data.DataColumn[] {
                        this.tableGroupTypeId.TypeIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableDefaultGroupTypeIdSpecTypeId.GroupTypeIdTypeIdColumn}, false);
            this.Relations.Add(this.relationFK_GroupType_DefaultSpecType);
            this.relationFK_DefaultGroupTypeSpecType_SpecType = new global::System.Data.DataRelation("FK_DefaultGroupTypeSpecType_SpecType", new global::System.Data.DataColumn[] {
                        this.tableSpecTypeId.TypeIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableDefaultGroupTypeIdSpecTypeId.SpecTypeIdTypeIdColumn}, false);
            this.Relations.Add(this.relationFK_DefaultGroupTypeSpecType_SpecType);
            this.relationFK_GroupTypeParameterType_GroupType = new global::System.Data.DataRelation("FK_GroupTypeParameterType_GroupType", new global::System.Data.DataColumn[] {
                        this.tableGroupTypeId.TypeIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableGroupTypeIdParameterTypeId.GroupTypeIdTypeIdColumn}, false);
            this.Relations.Add(this.relationFK_GroupTypeParameterType_GroupType);
            this.relationFK_GroupTypeParameterType_ParameterType = new global::System.Data.DataRelation("FK_GroupTypeParameterType_ParameterType", new global::System.Data.DataColumn[] {
                        this.tableParameterTypeId.TypeIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableGroupTypeIdParameterTypeId.ParameterTypeIdTypeIdColumn}, false);
            this.Relations.Add(this.relationFK_GroupTypeParameterType_ParameterType);
            this.relationFK_CategoryParameterType_ParameterType = new global::System.Data.DataRelation("FK_CategoryParameterType_ParameterType", new global::System.Data.DataColumn[] {
                        this.tableParameterTypeId.TypeIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableCategoryParameterTypeId.ParameterTypeIdTypeIdColumn}, false);
            this.Relations.Add(this.relationFK_CategoryParameterType_ParameterType);
            this.relationFK_CategoryParameterType_ParameterValueCategory = new global::System.Data.DataRelation("FK_CategoryParameterType_ParameterValueCategory", new global::System.Data.DataColumn[] {
                        this.tableCategory.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCategoryParameterTypeId.CategoryIDColumn}, false);
            this.Relations.Add(this.relationFK_CategoryParameterType_ParameterValueCategory);
            // From here on, several relations have no constraint behind them: nothing checks that
            // the child value exists in the parent, and nothing cascades. If a phase value's
            // DisplayUnitsSymbolID matches no UnitSymbol row, GetParentRow through this relation
            // simply returns null.
            this.relationFK_ProjectFamilyInstancePhaseParameterValue_Units = new global::System.Data.DataRelation("FK_ProjectFamilyInstancePhaseParameterValue_Units", new global::System.Data.DataColumn[] {
                        this.tableUnitSymbol.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyInstancePhaseParameterValue.DisplayUnitsSymbolIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectFamilyInstancePhaseParameterValue_Units);
            // Links Category.ID to the group definitions' FamilyTypeParameterCategoryID for
            // navigation only; unlike the family definition link of the same kind, no constraint
            // with rule None backs it.
            this.relationFK_GroupTypeParameterType_FamilyTypeParameterCategory = new global::System.Data.DataRelation("FK_GroupTypeParameterType_FamilyTypeParameterCategory", new global::System.Data.DataColumn[] {
                        this.tableCategory.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectGroupParameterDefinition.FamilyTypeParameterCategoryIDColumn}, false);
            this.Relations.Add(this.relationFK_GroupTypeParameterType_FamilyTypeParameterCategory);
            // Navigation from a WorksetKind row to worksets through WorksetKindID; with no
            // constraint behind it, deleting a kind leaves worksets untouched.
            this.relationFK_ProjectWorkset_ProjectWorksetKind = new global::System.Data.DataRelation("FK_ProjectWorkset_ProjectWorksetKind", new global::System.Data.DataColumn[] {
                        this.tableWorksetKind.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectWorkset.WorksetKindIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectWorkset_ProjectWorksetKind);
            // A view's GeneratedByLevelElementID, paired with its snapshot, is matched against a
            // level's (ElementID, ProjectFileSnapshotID) for navigation only; a view whose level
            // column matches no level yields no parent.
            this.relationFK_ProjectView_ProjectLevel = new global::System.Data.DataRelation("FK_ProjectView_ProjectLevel", new global::System.Data.DataColumn[] {
                        this.tableProjectLevel.ElementIDColumn,
                        this.tableProjectLevel.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectView.GeneratedByLevelElementIDColumn,
                        this.tableProjectView.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectView_ProjectLevel);
            // Views link to ViewDetailLevel, ViewDiscipline, DisplayStyle and ViewType lookup rows
            // through single ID columns. These four relations are navigation-only, with no
            // constraint behind them.
            this.relationFK_ProjectView_ViewDetailLevel = new global::System.Data.DataRelation("FK_ProjectView_ViewDetailLevel", new global::System.Data.DataColumn[] {
                        this.tableViewDetailLevel.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectView.ViewDetailLevelIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectView_ViewDetailLevel);
            this.relationFK_ProjectView_ViewDiscipline = new global::System.Data.DataRelation("FK_ProjectView_ViewDiscipline", new global::System.Data.DataColumn[] {
                        this.tableViewDiscipline.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectView.ViewDisciplineIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectView_ViewDiscipline);
            this.relationFK_ProjectView_DisplayStyle = new global::System.Data.DataRelation("FK_ProjectView_DisplayStyle", new global::System.Data.DataColumn[] {
                        this.tableDisplayStyle.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectView.DisplayStyleIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectView_DisplayStyle);
            this.relationFK_ProjectView_ViewType = new global::System.Data.DataRelation("FK_ProjectView_ViewType", new global::System.Data.DataColumn[] {
                        this.tableViewType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectView.ViewTypeIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectView_ViewType);
            // Parent is ProjectLevel and child is ProjectGroupInstance, both matched on their own
            // (ElementID, ProjectFileSnapshotID). A level and a group instance are linked only
            // when they share the same ElementID in the same snapshot.
            this.relationFK_ProjectView_ProjectGroupInstanceElementSnapshot = new global::System.Data.DataRelation("FK_ProjectView_ProjectGroupInstanceElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectLevel.ElementIDColumn,
                        this.tableProjectLevel.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectGroupInstance.ElementIDColumn,
                        this.tableProjectGroupInstance.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectView_ProjectGroupInstanceElementSnapshot);
            // The same shape with ProjectView as parent: a view row and a group instance row are
            // linked when both carry the same ElementID in the same snapshot.
            this.relationFK_ProjectView_ProjectGroupInstance = new global::System.Data.DataRelation("FK_ProjectView_ProjectGroupInstance", new global::System.Data.DataColumn[] {
                        this.tableProjectView.ElementIDColumn,
                        this.tableProjectView.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectGroupInstance.ElementIDColumn,
                        this.tableProjectGroupInstance.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectView_ProjectGroupInstance);
            // ProjectLevel as parent of family instances, matched on the instance's own ElementID
            // and snapshot rather than on a separate reference column.
            this.relationFK_ProjectView_ProjectFamilyInstanceElementSnapshot = new global::System.Data.DataRelation("FK_ProjectView_ProjectFamilyInstanceElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectLevel.ElementIDColumn,
                        this.tableProjectLevel.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyInstance.ElementIDColumn,
                        this.tableProjectFamilyInstance.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectView_ProjectFamilyInstanceElementSnapshot);
            // ProjectView as parent of family instances, again matched on the instance's own
            // ElementID and snapshot.
            this.relationFK_ProjectView_ProjectFamilyInstance = new global::System.Data.DataRelation("FK_ProjectView_ProjectFamilyInstance", new global::System.Data.DataColumn[] {
                        this.tableProjectView.ElementIDColumn,
                        this.tableProjectView.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyInstance.ElementIDColumn,
                        this.tableProjectFamilyInstance.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectView_ProjectFamilyInstance);
            // Warnings reach their WarningSeverity row through WarningSeverityID, for navigation
            // only.
            this.relationFK_ProjectWarning_WarningSeverity = new global::System.Data.DataRelation("FK_ProjectWarning_WarningSeverity", new global::System.Data.DataColumn[] {
                        this.tableWarningSeverity.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectWarning.WarningSeverityIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectWarning_WarningSeverity);
            // A warning's ProjectLevelElementID, paired with its snapshot, is matched against a
            // level's (ElementID, ProjectFileSnapshotID).
            this.relationFK_ProjectWarning_ProjectLevelElementSnapshot = new global::System.Data.DataRelation("FK_ProjectWarning_ProjectLevelElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectLevel.ElementIDColumn,
                        this.tableProjectLevel.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectWarning.ProjectLevelElementIDColumn,
                        this.tableProjectWarning.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectWarning_ProjectLevelElementSnapshot);
            // A warning's own ElementID, paired with its snapshot, is matched against a family
            // instance's (ElementID, ProjectFileSnapshotID). The same ProjectFileSnapshotID column
            // on warnings also serves the workset and level keys.
            this.relationFK_ProjectWarning_ProjectFamilyInstanceElementSnapshot = new global::System.Data.DataRelation("FK_ProjectWarning_ProjectFamilyInstanceElementSnapshot", new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyInstance.ElementIDColumn,
                        this.tableProjectFamilyInstance.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectWarning.ElementIDColumn,
                        this.tableProjectWarning.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectWarning_ProjectFamilyInstanceElementSnapshot);
            // Import and link rows reach their AttachmentType lookup row by ID, for navigation
            // only.
            this.relationFK_ProjectImportAndLink_AttachmentType = new global::System.Data.DataRelation("FK_ProjectImportAndLink_AttachmentType", new global::System.Data.DataColumn[] {
                        this.tableAttachmentType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectImportAndLink.AttachmentTypeIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectImportAndLink_AttachmentType);
            // External file references reach ExternalFileReferenceType, LinkedFileStatus and
            // PathType lookup rows through single ID columns, for navigation only.
            this.relationFK_ProjectExternalFileReference_ExternalFileReferenceType = new global::System.Data.DataRelation("FK_ProjectExternalFileReference_ExternalFileReferenceType", new global::System.Data.DataColumn[] {
                        this.tableExternalFileReferenceType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectExternalFileReference.ExternalFileReferenceTypeIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectExternalFileReference_ExternalFileReferenceType);
            this.relationFK_ProjectExternalFileReference_LinkedFileStatus = new global::System.Data.DataRelation("FK_ProjectExternalFileReference_LinkedFileStatus", new global::System.Data.DataColumn[] {
                        this.tableLinkedFileStatus.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectExternalFileReference.LinkedFileStatusIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectExternalFileReference_LinkedFileStatus);
            this.relationFK_ProjectExternalFileReference_PathType = new global::System.Data.DataRelation("FK_ProjectExternalFileReference_PathType", new global::System.Data.DataColumn[] {
                        this.tablePathType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectExternalFileReference.PathTypeIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectExternalFileReference_PathType);
            // Import and link rows reach a workset on (ProjectWorksetID, ProjectFileSnapshotID).
            // Unlike family instances and warnings, no rule None constraint backs this link, so
            // nothing blocks deleting the workset.
            this.relationFK_ProjectImportAndLink_ProjectWorkset = new global::System.Data.DataRelation("FK_ProjectImportAndLink_ProjectWorkset", new global::System.Data.DataColumn[] {
                        this.tableProjectWorkset.IDColumn,
                        this.tableProjectWorkset.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectImportAndLink.ProjectWorksetIDColumn,
                        this.tableProjectImportAndLink.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectImportAndLink_ProjectWorkset);
            // An import and link row's SingleHostViewElementID, paired with its snapshot, is
            // matched against a view's (ElementID, ProjectFileSnapshotID).
            this.relationFK_ProjectView_ProjectImportAndLink = new global::System.Data.DataRelation("FK_ProjectView_ProjectImportAndLink", new global::System.Data.DataColumn[] {
                        this.tableProjectView.ElementIDColumn,
                        this.tableProjectView.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectImportAndLink.SingleHostViewElementIDColumn,
                        this.tableProjectImportAndLink.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectView_ProjectImportAndLink);
            // Under this relation name the parent is ModelUpdatesStatus and the child column is
            // ProjectFamilyInstance.ModelUpdatesStatusID.
            this.relationFK_ProjectWorksetParameterValue_ModelUpdatesStatus = new global::System.Data.DataRelation("FK_ProjectWorksetParameterValue_ModelUpdatesStatus", new global::System.Data.DataColumn[] {
                        this.tableModelUpdatesStatus.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyInstance.ModelUpdatesStatusIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectWorksetParameterValue_ModelUpdatesStatus);
            // Completes the group-membership pairing: ProjectGroupInstanceFamilyInstance rows
            // reach the family instance through (ProjectFamilyInstanceElementID,
            // ProjectFileSnapshotID). Only the group side is constrained, so deleting a family
            // instance leaves its membership rows behind.
            this.relationFK_ProjectGroupInstanceFamilyInstance_ProjectFamilyInstance = new global::System.Data.DataRelation("FK_ProjectGroupInstanceFamilyInstance_ProjectFamilyInstance", new global::System.Data.DataColumn[] {
                        this.tableProjectFamilyInstance.ElementIDColumn,
                        this.tableProjectFamilyInstance.ProjectFileSnapshotIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectGroupInstanceFamilyInstance.ProjectFamilyInstanceElementIDColumn,
                        this.tableProjectGroupInstanceFamilyInstance.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.relationFK_ProjectGroupInstanceFamilyInstance_ProjectFamilyInstance);
            // SpecTypeIdUnitTypeId pairs SpecTypeId and UnitTypeId by TypeId values through its
            // SpecTypeId and UnitTypeId columns. Neither side has a constraint, so no uniqueness
            // or cascade applies to these pairings.
            this.relationFK_UnitTypeIdSpecTypeId_SpecType = new global::System.Data.DataRelation("FK_UnitTypeIdSpecTypeId_SpecType", new global::System.Data.DataColumn[] {
                        this.tableSpecTypeId.TypeIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableSpecTypeIdUnitTypeId.SpecTypeIdColumn}, false);
            this.Relations.Add(this.relationFK_UnitTypeIdSpecTypeId_SpecType);
            // The UnitTypeId side of the spec pairing, matching UnitTypeId.TypeId against
            // SpecTypeIdUnitTypeId.UnitTypeId.
            this.relationFK_UnitTypeIdSpecTypeId_UnitTypeId = new global::System.Data.DataRelation("FK_UnitTypeIdSpecTypeId_UnitTypeId", new global::System.Data.DataColumn[] {
                        this.tableUnitTypeId.TypeIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableSpecTypeIdUnitTypeId.UnitTypeIdColumn}, false);
            this.Relations.Add(this.relationFK_UnitTypeIdSpecTypeId_UnitTypeId);
            // UnitTypeIdSymbolTypeId pairs UnitTypeId and SymbolTypeId by TypeId values; this
            // relation matches SymbolTypeId.TypeId against the pairing's SymbolTypeId column.
            this.relationFK_UnitTypeIdSymbolTypeId_SymbolType = new global::System.Data.DataRelation("FK_UnitTypeIdSymbolTypeId_SymbolType", new global::System.Data.DataColumn[] {
                        this.tableSymbolTypeId.TypeIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableUnitTypeIdSymbolTypeId.SymbolTypeIdColumn}, false);
            this.Relations.Add(this.relationFK_UnitTypeIdSymbolTypeId_SymbolType);
            // The final relation, matching UnitTypeId.TypeId against
            // UnitTypeIdSymbolTypeId.UnitTypeId. With it added, every relation name used in this
            // method is registered once in Relations, and a second Add under any of these names
            // would throw a DuplicateNameException.
            this.relationFK_UnitTypeIdSymbolTypeId_UnitTypeId = new global::System.Data.DataRelation("FK_UnitTypeIdSymbolTypeId_UnitTypeId", new global::System.Data.DataColumn[] {
                        this.tableUnitTypeId.TypeIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableUnitTypeIdSymbolTypeId.UnitTypeIdColumn}, false);
            this.Relations.Add(this.relationFK_UnitTypeIdSymbolTypeId_UnitTypeId);
        }
    }
}
