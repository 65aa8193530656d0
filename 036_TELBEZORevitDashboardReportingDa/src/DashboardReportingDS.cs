/*
 * Builds the in-memory schema of a typed DataSet for project, snapshot, element, group, schedule,
 * warning and workset data. InitializeDataSet first sets dataset-wide options, then creates one
 * typed table per kind, and finally registers 32 named parent-child relations between ID columns.
 * Tables must be added before any relation, because a relation's columns must already belong to
 * tables inside this DataSet. Every relation is built without constraints, and EnforceConstraints
 * is off, so rows can be loaded in any table order. A child row may also name a parent ID that is
 * absent. The three ShouldSerialize methods answer false unconditionally.
 */
#pragma warning disable 1591

namespace TELBEZO.Revit.DashboardReportingData {
    
    
    public partial class DashboardReportingDS : global::System.Data.DataSet {
        
        /// <summary>
        /// Runs in a fixed order: options first, then the 24 tables, then the relations. Each table
        /// is kept in its field and added to base.Tables. Each relation is kept in its
        /// ParentChildRelationNN field and added to Relations. NoInlining keeps this method its own
        /// stack frame, and DebuggerNonUserCode lets a debugger in Just My Code mode step over it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        private void InitializeDataSet() {
            // The dataset name is read from the string lookup by index. It is used as the root
            // element name when the DataSet is written as XML.
            this.DataSetName = StringResources.StringLookup.GetString(3622);
            // With an empty prefix, XML written for this DataSet uses the namespace below as the
            // default namespace, with no alias on element names.
            this.Prefix = "";
            // Also read from the lookup, this becomes the XML namespace of the data and of its XSD
            // schema. XML read back in must carry it to map onto these tables.
            this.Namespace = StringResources.StringLookup.GetString(3666);
            // With this set to true, string comparisons inside the tables respect letter case,
            // including sorting, Select filters and unique checks. Tables added below take this
            // setting unless their own value was set explicitly.
            this.CaseSensitive = true;
            // While this is false, no unique or foreign-key check runs on any table. Setting it
            // back to true validates all existing rows and throws ConstraintException on the first
            // violation.
            this.EnforceConstraints = false;
            // IncludeSchema makes binary serialization of this DataSet carry the full schema along
            // with the data, so the receiver can rebuild the tables from the stream.
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            // Every table field must be assigned here before the relations block reads its ID
            // columns. Reversing that order would leave the relation constructors with null table
            // fields.
            this.project = new ProjectDataTable();
            base.Tables.Add(this.project);
            this.projectPath = new ProjectPathDataTable();
            base.Tables.Add(this.projectPath);
            this.schemaData = new SchemaDataDataTable();
            base.Tables.Add(this.schemaData);
            this.discipline = new DisciplineDataTable();
            base.Tables.Add(this.discipline);
            this.elementDefinition = new ElementDefinitionDataTable();
            base.Tables.Add(this.elementDefinition);
            this.elementParameterValue = new ElementParameterValueDataTable();
            base.Tables.Add(this.elementParameterValue);
            this.elementInstance = new ElementInstanceDataTable();
            base.Tables.Add(this.elementInstance);
            this.elementType = new ElementTypeDataTable();
            base.Tables.Add(this.elementType);
            this.groupInstance = new GroupInstanceDataTable();
            base.Tables.Add(this.groupInstance);
            // This table is the child of both elementInstance and groupInstance (relations 14 and
            // 15 below). Each of its rows therefore pairs one element instance with one group
            // instance.
            this.groupInstanceElementInstanceLookup = new GroupInstanceElementInstanceLookupDataTable();
            base.Tables.Add(this.groupInstanceElementInstanceLookup);
            this.groupInstanceParameterValue = new GroupInstanceParameterValueDataTable();
            base.Tables.Add(this.groupInstanceParameterValue);
            this.linePattern = new LinePatternDataTable();
            base.Tables.Add(this.linePattern);
            this.projectFile = new ProjectFileDataTable();
            base.Tables.Add(this.projectFile);
            // The snapshot table is the parent of most per-file data: nine relations below use its
            // ID column as parent. It is itself the child of projectFile through relation 19.
            this.projectFileSnapshot = new ProjectFileSnapshotDataTable();
            base.Tables.Add(this.projectFileSnapshot);
            this.projectInfoParameter = new ProjectInfoParameterDataTable();
            base.Tables.Add(this.projectInfoParameter);
            this.projectParameterCategory = new ProjectParameterCategoryDataTable();
            base.Tables.Add(this.projectParameterCategory);
            this.projectParameterDefinition = new ProjectParameterDefinitionDataTable();
            base.Tables.Add(this.projectParameterDefinition);
            this.projectUnusedItem = new ProjectUnusedItemDataTable();
            base.Tables.Add(this.projectUnusedItem);
            this.schedule = new ScheduleDataTable();
            base.Tables.Add(this.schedule);
            this.scheduleField = new ScheduleFieldDataTable();
            base.Tables.Add(this.scheduleField);
            this.warning = new WarningDataTable();
            base.Tables.Add(this.warning);
            this.workset = new WorksetDataTable();
            base.Tables.Add(this.workset);
            this.elementTypeConstructionLayer = new ElementTypeConstructionLayerDataTable();
            base.Tables.Add(this.elementTypeConstructionLayer);
            this.elementInstanceDimensionSegment = new ElementInstanceDimensionSegmentDataTable();
            base.Tables.Add(this.elementInstanceDimensionSegment);
            // Each relation takes the parent columns first and the child columns second. The final
            // false stops DataRelation from creating a UniqueConstraint on the parent or a
            // ForeignKeyConstraint on the child. Example: for a project row with ID 5,
            // GetChildRows on this relation returns every projectPath row whose ProjectID is 5.
            this.ParentChildRelation01 = new global::System.Data.DataRelation(StringResources.StringLookup.GetString(1172), new global::System.Data.DataColumn[] {
                        this.project.IDColumn}, new global::System.Data.DataColumn[] {
                        this.projectPath.ProjectIDColumn}, false);
            // The constructor already required matching column types. Add also requires both
            // tables to be in this DataSet, and throws DuplicateNameException if the looked-up
            // name repeats an existing relation name.
            this.Relations.Add(this.ParentChildRelation01);
            // The direction runs from elementDefinition down to discipline: each discipline row
            // names its parent definition through ElementDefinitionID.
            this.ParentChildRelation02 = new global::System.Data.DataRelation(StringResources.StringLookup.GetString(1220), new global::System.Data.DataColumn[] {
                        this.elementDefinition.IDColumn}, new global::System.Data.DataColumn[] {
                        this.discipline.ElementDefinitionIDColumn}, false);
            this.Relations.Add(this.ParentChildRelation02);
            // First of the relations that hang per-file tables off a snapshot. Each
            // elementDefinition row belongs to a snapshot through ProjectFileSnapshotID.
            this.ParentChildRelation03 = new global::System.Data.DataRelation(StringResources.StringLookup.GetString(1288), new global::System.Data.DataColumn[] {
                        this.projectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.elementDefinition.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.ParentChildRelation03);
            // elementParameterValue gets three parents, from this relation and the next two. A
            // value row can point to a definition, an instance and a type through three separate
            // ID columns.
            this.ParentChildRelation04 = new global::System.Data.DataRelation(StringResources.StringLookup.GetString(1372), new global::System.Data.DataColumn[] {
                        this.elementDefinition.IDColumn}, new global::System.Data.DataColumn[] {
                        this.elementParameterValue.ElementDefinitionIDColumn}, false);
            this.Relations.Add(this.ParentChildRelation04);
            // Because no constraint exists, a value row whose ElementInstanceID matches no
            // instance still loads. GetParentRow through this relation then returns null for it.
            this.ParentChildRelation05 = new global::System.Data.DataRelation(StringResources.StringLookup.GetString(1460), new global::System.Data.DataColumn[] {
                        this.elementInstance.IDColumn}, new global::System.Data.DataColumn[] {
                        this.elementParameterValue.ElementInstanceIDColumn}, false);
            this.Relations.Add(this.ParentChildRelation05);
            this.ParentChildRelation06 = new global::System.Data.DataRelation(StringResources.StringLookup.GetString(1544), new global::System.Data.DataColumn[] {
                        this.elementType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.elementParameterValue.ElementTypeIDColumn}, false);
            this.Relations.Add(this.ParentChildRelation06);
            // elementInstance is the child of three tables: elementDefinition here, then
            // elementType and workset in the next two relations.
            this.ParentChildRelation07 = new global::System.Data.DataRelation(StringResources.StringLookup.GetString(1620), new global::System.Data.DataColumn[] {
                        this.elementDefinition.IDColumn}, new global::System.Data.DataColumn[] {
                        this.elementInstance.ElementDefinitionIDColumn}, false);
            this.Relations.Add(this.ParentChildRelation07);
            this.ParentChildRelation08 = new global::System.Data.DataRelation(StringResources.StringLookup.GetString(1696), new global::System.Data.DataColumn[] {
                        this.elementType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.elementInstance.ElementTypeIDColumn}, false);
            this.Relations.Add(this.ParentChildRelation08);
            this.ParentChildRelation09 = new global::System.Data.DataRelation(StringResources.StringLookup.GetString(1760), new global::System.Data.DataColumn[] {
                        this.workset.IDColumn}, new global::System.Data.DataColumn[] {
                        this.elementInstance.WorksetIDColumn}, false);
            this.Relations.Add(this.ParentChildRelation09);
            // elementType also hangs from elementDefinition, so one definition row reaches both
            // its types and, through relation 07, its instances. The instance-to-type link is
            // relation 08.
            this.ParentChildRelation10 = new global::System.Data.DataRelation(StringResources.StringLookup.GetString(1816), new global::System.Data.DataColumn[] {
                        this.elementDefinition.IDColumn}, new global::System.Data.DataColumn[] {
                        this.elementType.ElementDefinitionIDColumn}, false);
            this.Relations.Add(this.ParentChildRelation10);
            // Relations 11 and 12 share elementInstance.ID as parent but end in different
            // groupInstance columns, LevelElementInstanceID and OwnerViewElementInstanceID. A
            // caller must use the right relation field to get the intended parent row.
            this.ParentChildRelation11 = new global::System.Data.DataRelation(StringResources.StringLookup.GetString(1886), new global::System.Data.DataColumn[] {
                        this.elementInstance.IDColumn}, new global::System.Data.DataColumn[] {
                        this.groupInstance.LevelElementInstanceIDColumn}, false);
            this.Relations.Add(this.ParentChildRelation11);
            this.ParentChildRelation12 = new global::System.Data.DataRelation(StringResources.StringLookup.GetString(1966), new global::System.Data.DataColumn[] {
                        this.elementInstance.IDColumn}, new global::System.Data.DataColumn[] {
                        this.groupInstance.OwnerViewElementInstanceIDColumn}, false);
            this.Relations.Add(this.ParentChildRelation12);
            // groupInstance also belongs directly to a snapshot, in addition to its two links to
            // element instances.
            this.ParentChildRelation13 = new global::System.Data.DataRelation(StringResources.StringLookup.GetString(2054), new global::System.Data.DataColumn[] {
                        this.projectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.groupInstance.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.ParentChildRelation13);
            this.ParentChildRelation14 = new global::System.Data.DataRelation(StringResources.StringLookup.GetString(2130), new global::System.Data.DataColumn[] {
                        this.elementInstance.IDColumn}, new global::System.Data.DataColumn[] {
                        this.groupInstanceElementInstanceLookup.ElementInstanceIDColumn}, false);
            this.Relations.Add(this.ParentChildRelation14);
            // Together with relation 14, this forms a many-to-many bridge. From a groupInstance
            // row, GetChildRows here yields lookup rows; GetParentRow on each of those through
            // relation 14 yields the element instance.
            this.ParentChildRelation15 = new global::System.Data.DataRelation(StringResources.StringLookup.GetString(2240), new global::System.Data.DataColumn[] {
                        this.groupInstance.IDColumn}, new global::System.Data.DataColumn[] {
                        this.groupInstanceElementInstanceLookup.GroupInstanceIDColumn}, false);
            this.Relations.Add(this.ParentChildRelation15);
            // Group parameter values have a single parent, unlike elementParameterValue above with
            // its three.
            this.ParentChildRelation16 = new global::System.Data.DataRelation(StringResources.StringLookup.GetString(2346), new global::System.Data.DataColumn[] {
                        this.groupInstance.IDColumn}, new global::System.Data.DataColumn[] {
                        this.groupInstanceParameterValue.GroupInstanceIDColumn}, false);
            this.Relations.Add(this.ParentChildRelation16);
            this.ParentChildRelation17 = new global::System.Data.DataRelation(StringResources.StringLookup.GetString(2440), new global::System.Data.DataColumn[] {
                        this.projectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.linePattern.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.ParentChildRelation17);
            // This is the top of the file hierarchy: project, then projectFile here, then
            // projectFileSnapshot in relation 19, then the per-snapshot tables. For example, a
            // project row reaches a schedule row through relations 18, 19 and 24 in that order,
            // and that schedule's fields through 25.
            this.ParentChildRelation18 = new global::System.Data.DataRelation(StringResources.StringLookup.GetString(2512), new global::System.Data.DataColumn[] {
                        this.project.IDColumn}, new global::System.Data.DataColumn[] {
                        this.projectFile.ProjectIDColumn}, false);
            this.Relations.Add(this.ParentChildRelation18);
            this.ParentChildRelation19 = new global::System.Data.DataRelation(StringResources.StringLookup.GetString(2560), new global::System.Data.DataColumn[] {
                        this.projectFile.IDColumn}, new global::System.Data.DataColumn[] {
                        this.projectFileSnapshot.ProjectFileIDColumn}, false);
            this.Relations.Add(this.ParentChildRelation19);
            this.ParentChildRelation20 = new global::System.Data.DataRelation(StringResources.StringLookup.GetString(2632), new global::System.Data.DataColumn[] {
                        this.projectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.projectInfoParameter.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.ParentChildRelation20);
            // One projectParameterDefinition row can have many projectParameterCategory rows. The
            // definition itself belongs to a snapshot through relation 22.
            this.ParentChildRelation21 = new global::System.Data.DataRelation(StringResources.StringLookup.GetString(2722), new global::System.Data.DataColumn[] {
                        this.projectParameterDefinition.IDColumn}, new global::System.Data.DataColumn[] {
                        this.projectParameterCategory.ProjectParameterDefinitionIDColumn}, false);
            this.Relations.Add(this.ParentChildRelation21);
            this.ParentChildRelation22 = new global::System.Data.DataRelation(StringResources.StringLookup.GetString(2836), new global::System.Data.DataColumn[] {
                        this.projectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.projectParameterDefinition.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.ParentChildRelation22);
            this.ParentChildRelation23 = new global::System.Data.DataRelation(StringResources.StringLookup.GetString(2938), new global::System.Data.DataColumn[] {
                        this.projectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.projectUnusedItem.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.ParentChildRelation23);
            this.ParentChildRelation24 = new global::System.Data.DataRelation(StringResources.StringLookup.GetString(3024), new global::System.Data.DataColumn[] {
                        this.projectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.schedule.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.ParentChildRelation24);
            // scheduleField sits two levels below the snapshot and is reachable only through
            // schedule.
            this.ParentChildRelation25 = new global::System.Data.DataRelation(StringResources.StringLookup.GetString(3090), new global::System.Data.DataColumn[] {
                        this.schedule.IDColumn}, new global::System.Data.DataColumn[] {
                        this.scheduleField.ScheduleIDColumn}, false);
            this.Relations.Add(this.ParentChildRelation25);
            // warning has four parents across this relation and the next three. They are two
            // elementInstance columns (ElementInstanceID and LevelElementInstanceID), a snapshot
            // and a workset.
            this.ParentChildRelation26 = new global::System.Data.DataRelation(StringResources.StringLookup.GetString(3146), new global::System.Data.DataColumn[] {
                        this.elementInstance.IDColumn}, new global::System.Data.DataColumn[] {
                        this.warning.ElementInstanceIDColumn}, false);
            this.Relations.Add(this.ParentChildRelation26);
            this.ParentChildRelation27 = new global::System.Data.DataRelation(StringResources.StringLookup.GetString(3202), new global::System.Data.DataColumn[] {
                        this.elementInstance.IDColumn}, new global::System.Data.DataColumn[] {
                        this.warning.LevelElementInstanceIDColumn}, false);
            this.Relations.Add(this.ParentChildRelation27);
            this.ParentChildRelation28 = new global::System.Data.DataRelation(StringResources.StringLookup.GetString(3260), new global::System.Data.DataColumn[] {
                        this.projectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.warning.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.ParentChildRelation28);
            // workset is the parent of both element instances (relation 09) and warnings here, and
            // is the child of a snapshot in the next relation.
            this.ParentChildRelation29 = new global::System.Data.DataRelation(StringResources.StringLookup.GetString(3324), new global::System.Data.DataColumn[] {
                        this.workset.IDColumn}, new global::System.Data.DataColumn[] {
                        this.warning.WorksetIDColumn}, false);
            this.Relations.Add(this.ParentChildRelation29);
            this.ParentChildRelation30 = new global::System.Data.DataRelation(StringResources.StringLookup.GetString(3364), new global::System.Data.DataColumn[] {
                        this.projectFileSnapshot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.workset.ProjectFileSnapshotIDColumn}, false);
            this.Relations.Add(this.ParentChildRelation30);
            // Construction layers belong to an element type, while the dimension segments in the
            // last relation belong to an element instance.
            this.ParentChildRelation31 = new global::System.Data.DataRelation(StringResources.StringLookup.GetString(3428), new global::System.Data.DataColumn[] {
                        this.elementType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.elementTypeConstructionLayer.ElementTypeIDColumn}, false);
            this.Relations.Add(this.ParentChildRelation31);
            this.ParentChildRelation32 = new global::System.Data.DataRelation(StringResources.StringLookup.GetString(3518), new global::System.Data.DataColumn[] {
                        this.elementInstance.IDColumn}, new global::System.Data.DataColumn[] {
                        this.elementInstanceDimensionSegment.ElementInstanceIDColumn}, false);
            this.Relations.Add(this.ParentChildRelation32);
        }
        
        /// <summary>
        /// Returns false with no condition and reads no state, so the answer stays the same however
        /// full the tables get. Under the ShouldSerialize naming pattern read by component-model
        /// serializers, false means the matching member is not persisted.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        private bool ShouldSerializeTableSet() {
            return false;
        }
        
        /// <summary>
        /// Same unconditional false as the method above, here for the member named by RelationSet.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        private bool ShouldSerializeRelationSet() {
            return false;
        }
        
        /// <summary>
        /// Same unconditional false again, here for SchemaSet.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        private bool ShouldSerializeSchemaSet() {
            return false;
        }
    }
}

#pragma warning restore 1591
