/*
 * Sends every pending row deletion in a typed DashboardDS dataset to the database, one table at a
 * time, through the table adapters held by the TableAdapterManager. For each table whose adapter
 * field is set, it picks out the rows in the Deleted row state and hands them to that adapter's
 * Update. It adds the count the adapter reports to a running total and appends the rows to a list
 * the caller owns. Tables are visited in one fixed order, from link and value tables such as
 * ProjectFamilyInstanceParameterValue to ProjectFile and Project, so a table listed earlier has
 * its deletions sent before any table listed later. The adapter fields are state of the manager
 * instance; the dataset and the list are passed in by the caller.
 */
namespace TELBEZO.Revit.DashboardData.DashboardDSTableAdapters {
    /// <summary>
    ///TableAdapterManager is used to coordinate TableAdapters in the dataset to enable Hierarchical Update scenarios
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerDesigner, Microsoft.VSDesigner" +
        ", Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapterManager")]
    public partial class TableAdapterManager : global::System.ComponentModel.Component {
        
        /// <summary>
        /// UpdateDeletedRows returns the sum of the counts reported by each adapter's Update and
        /// leaves in allChangedRows every row it sent. dataSet must not be null once any adapter
        /// field is set, because the first set adapter's block reads a table from it; if every
        /// field is null the method returns 0 and touches neither argument. allChangedRows is only
        /// used when some table has deleted rows. If an Update throws, the exception leaves the
        /// method: that table and all later ones are neither counted nor listed, while earlier
        /// tables' deletions have already been sent.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
        private int UpdateDeletedRows(global::TELBEZO.Revit.DashboardData.DashboardDS dataSet, global::System.Collections.Generic.List<global::System.Data.DataRow> allChangedRows) {
            // The total starts at 0, so a dataset with no deleted rows, or a manager with no
            // adapters set, yields 0. Example: 3 deleted rows here and 1 in Project, with the
            // adapters reporting 3 and 1, gives 4.
            int result = 0;
            // A null adapter field means this table is not handled here: its deleted rows stay
            // pending in the dataset and are neither counted nor added to the list.
            if ((this._projectFamilyInstanceParameterValueTableAdapter != null)) {
                // Select with a null filter and null sort considers every row of the table, and
                // DataViewRowState.Deleted narrows that to rows marked deleted whose change has
                // not been accepted yet; added, modified and unchanged rows are left out, so this
                // pass sends deletions only.
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectFamilyInstanceParameterValue.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                // The length check skips the adapter call when the table has no pending deletions,
                // so Update is never given an empty array and the list gains nothing for this
                // table.
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    // The amount added is whatever this adapter's Update returns for these rows,
                    // not affectedRows.Length, so the total reflects what the adapters report.
                    result = (result + this._projectFamilyInstanceParameterValueTableAdapter.Update(affectedRows));
                    // Rows are appended only after Update returns, so the list holds just the rows
                    // sent without an exception; the list is never cleared here, so anything the
                    // caller put in it beforehand stays.
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // DefaultParameterGroupParameterType goes through the same select, send, count and
            // record steps; its deletions are sent after ProjectFamilyInstanceParameterValue's and
            // before ProjectFamilyTypeParameterValue's.
            if ((this._defaultParameterGroupParameterTypeTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.DefaultParameterGroupParameterType.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._defaultParameterGroupParameterTypeTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectFamilyTypeParameterValue deletions are sent here, well before
            // ProjectFamilyType's and ProjectFamily's near the end of the sequence.
            if ((this._projectFamilyTypeParameterValueTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectFamilyTypeParameterValue.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectFamilyTypeParameterValueTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectLineStyle is handled early in the sequence; if its adapter field is null, the
            // method simply moves on to ProjectLinePatternSegment.
            if ((this._projectLineStyleTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectLineStyle.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectLineStyleTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectLinePatternSegment deletions are sent here, long before ProjectLinePattern's
            // later in the sequence, so segment rows reach the database first.
            if ((this._projectLinePatternSegmentTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectLinePatternSegment.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectLinePatternSegmentTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // CategoryBuiltInParameter deletions are sent before both BuiltInParameter's and
            // Category's, which come much later.
            if ((this._categoryBuiltInParameterTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.CategoryBuiltInParameter.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._categoryBuiltInParameterTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // If this table has 2 deleted rows and the total so far is 5, the total becomes 7 once
            // the adapter reports 2, and the list grows by 2.
            if ((this._projectFamilyInstancePhaseParameterValueTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectFamilyInstancePhaseParameterValue.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectFamilyInstancePhaseParameterValueTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // DisplayUnitTypeUnitSymbol deletions go out before both DisplayUnitType's and
            // UnitSymbol's further down the sequence.
            if ((this._displayUnitTypeUnitSymbolTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.DisplayUnitTypeUnitSymbol.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._displayUnitTypeUnitSymbolTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // UnitTypeDisplayUnitType deletions are sent before UnitType's and DisplayUnitType's,
            // keeping the fixed order for the unit tables.
            if ((this._unitTypeDisplayUnitTypeTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.UnitTypeDisplayUnitType.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._unitTypeDisplayUnitTypeTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // SchemaData is handled like the others: a null adapter or no deleted rows leaves both
            // the total and the list unchanged.
            if ((this._schemaDataTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.SchemaData.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._schemaDataTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // Customer deletions are sent here; an exception from this Update stops the method, so
            // none of the later tables are processed in that call.
            if ((this._customerTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.Customer.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._customerTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectScheduleGroup deletions are sent before ProjectScheduleDefinition's, which
            // come much later in the sequence.
            if ((this._projectScheduleGroupTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectScheduleGroup.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectScheduleGroupTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectScheduleFilter follows ProjectScheduleGroup and, like it, precedes
            // ProjectScheduleField and ProjectScheduleDefinition.
            if ((this._projectScheduleFilterTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectScheduleFilter.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectScheduleFilterTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectParameterCategory deletions are sent before ProjectParameter's and
            // Category's.
            if ((this._projectParameterCategoryTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectParameterCategory.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectParameterCategoryTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectKeyScheduleFieldValue deletions precede ProjectScheduleField's, so value rows
            // are sent before field rows.
            if ((this._projectKeyScheduleFieldValueTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectKeyScheduleFieldValue.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectKeyScheduleFieldValueTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectInfoParameter uses the same steps; a table with zero deleted rows adds
            // nothing, so the total stays as it was.
            if ((this._projectInfoParameterTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectInfoParameter.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectInfoParameterTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectGroupInstanceParameterValue deletions are sent before ProjectGroupInstance's
            // and ProjectGroupParameterDefinition's.
            if ((this._projectGroupInstanceParameterValueTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectGroupInstanceParameterValue.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectGroupInstanceParameterValueTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectGroupInstanceFamilyInstance deletions precede both ProjectGroupInstance's and
            // ProjectFamilyInstance's.
            if ((this._projectGroupInstanceFamilyInstanceTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectGroupInstanceFamilyInstance.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectGroupInstanceFamilyInstanceTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectFamilyParameterValue deletions are sent before
            // ProjectFamilyParameterDefinition's and ProjectFamily's.
            if ((this._projectFamilyParameterValueTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectFamilyParameterValue.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectFamilyParameterValueTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // CategoryDisciplineCategory deletions precede CategoryDiscipline's and Category's,
            // both handled much later.
            if ((this._categoryDisciplineCategoryTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.CategoryDisciplineCategory.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._categoryDisciplineCategoryTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ParameterGroupBuiltInParameter deletions are sent before BuiltInParameter's and
            // ParameterGroup's.
            if ((this._parameterGroupBuiltInParameterTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ParameterGroupBuiltInParameter.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._parameterGroupBuiltInParameterTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectUnusedItem rows are counted and listed only when at least one of them is in
            // the Deleted state.
            if ((this._projectUnusedItemTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectUnusedItem.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectUnusedItemTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // UnitTypeIdSymbolTypeId deletions precede SymbolTypeId's and UnitTypeId's.
            if ((this._unitTypeIdSymbolTypeIdTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.UnitTypeIdSymbolTypeId.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._unitTypeIdSymbolTypeIdTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectFamilyTypeConstructionLayer deletions are sent before ProjectFamilyType's,
            // near the end of the sequence.
            if ((this._projectFamilyTypeConstructionLayerTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectFamilyTypeConstructionLayer.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectFamilyTypeConstructionLayerTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectFamilyInstanceDimensionSegment deletions precede ProjectFamilyInstance's,
            // which are sent further down.
            if ((this._projectFamilyInstanceDimensionSegmentTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectFamilyInstanceDimensionSegment.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectFamilyInstanceDimensionSegmentTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // SpecTypeIdUnitTypeId deletions are sent before UnitTypeId's and SpecTypeId's.
            if ((this._specTypeIdUnitTypeIdTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.SpecTypeIdUnitTypeId.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._specTypeIdUnitTypeIdTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectWarning deletions precede WarningSeverity's, which come later in the
            // sequence.
            if ((this._projectWarningTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectWarning.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectWarningTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectImportAndLink goes through the same steps; its rows join the list right after
            // the adapter reports its count.
            if ((this._projectImportAndLinkTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectImportAndLink.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectImportAndLinkTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectMilestone is handled here; if earlier tables sent 10 rows and this adapter
            // reports 1, the total becomes 11.
            if ((this._projectMilestoneTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectMilestone.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectMilestoneTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // SymbolTypeId deletions are sent after UnitTypeIdSymbolTypeId's, which were handled
            // earlier.
            if ((this._symbolTypeIdTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.SymbolTypeId.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._symbolTypeIdTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectGroupParameterDefinition deletions come after
            // ProjectGroupInstanceParameterValue's and before ProjectGroupType's.
            if ((this._projectGroupParameterDefinitionTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectGroupParameterDefinition.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectGroupParameterDefinitionTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // DisplayUnitType deletions are sent after both DisplayUnitTypeUnitSymbol's and
            // UnitTypeDisplayUnitType's.
            if ((this._displayUnitTypeTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.DisplayUnitType.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._displayUnitTypeTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectParameter deletions come after ProjectParameterCategory's, which were sent
            // earlier.
            if ((this._projectParameterTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectParameter.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectParameterTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // UnitTypeId deletions follow UnitTypeIdSymbolTypeId's and SpecTypeIdUnitTypeId's.
            if ((this._unitTypeIdTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.UnitTypeId.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._unitTypeIdTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectPhase deletions are sent after ProjectFamilyInstancePhaseParameterValue's,
            // which came near the start.
            if ((this._projectPhaseTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectPhase.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectPhaseTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectScheduleField deletions follow ProjectKeyScheduleFieldValue's and precede
            // ProjectScheduleDefinition's.
            if ((this._projectScheduleFieldTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectScheduleField.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectScheduleFieldTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectSubCategory uses the same steps; a null adapter field leaves its deleted rows
            // pending in the dataset.
            if ((this._projectSubCategoryTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectSubCategory.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectSubCategoryTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectGroupInstance deletions come after its parameter-value and family-instance
            // link tables and before ProjectGroupType's.
            if ((this._projectGroupInstanceTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectGroupInstance.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectGroupInstanceTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // UnitType deletions are sent after UnitTypeDisplayUnitType's, which were handled
            // earlier.
            if ((this._unitTypeTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.UnitType.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._unitTypeTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // UnitSymbol deletions follow DisplayUnitTypeUnitSymbol's in the fixed order.
            if ((this._unitSymbolTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.UnitSymbol.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._unitSymbolTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // AttachmentType is processed like the others; an empty Select result skips both the
            // count and the list.
            if ((this._attachmentTypeTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.AttachmentType.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._attachmentTypeTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectExternalFileReference deletions precede ExternalFileReferenceType's, which
            // come later.
            if ((this._projectExternalFileReferenceTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectExternalFileReference.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectExternalFileReferenceTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectFamilyInstance deletions follow its dimension-segment, parameter-value and
            // group link tables and precede ProjectFamilyType's.
            if ((this._projectFamilyInstanceTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectFamilyInstance.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectFamilyInstanceTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectFamilyParameterDefinition deletions come after ProjectFamilyParameterValue's
            // and before ProjectFamily's.
            if ((this._projectFamilyParameterDefinitionTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectFamilyParameterDefinition.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectFamilyParameterDefinitionTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // WarningSeverity deletions are sent after ProjectWarning's.
            if ((this._warningSeverityTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.WarningSeverity.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._warningSeverityTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // CategoryDiscipline deletions follow CategoryDisciplineCategory's and precede
            // Category's.
            if ((this._categoryDisciplineTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.CategoryDiscipline.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._categoryDisciplineTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectLinePattern deletions come after ProjectLinePatternSegment's and
            // ProjectLineStyle's.
            if ((this._projectLinePatternTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectLinePattern.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectLinePatternTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // BuiltInParameter deletions follow CategoryBuiltInParameter's and
            // ParameterGroupBuiltInParameter's.
            if ((this._builtInParameterTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.BuiltInParameter.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._builtInParameterTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectView deletions precede the view lookup tables ViewDetailLevel,
            // ViewDiscipline, DisplayStyle and ViewType, which are sent later.
            if ((this._projectViewTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectView.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectViewTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectGroupType deletions come after ProjectGroupInstance's and
            // ProjectGroupParameterDefinition's.
            if ((this._projectGroupTypeTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectGroupType.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectGroupTypeTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ModelUpdatesStatus is processed with the same steps; a failing Update here stops the
            // method before ParameterGroup and later tables.
            if ((this._modelUpdatesStatusTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ModelUpdatesStatus.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._modelUpdatesStatusTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ParameterGroup deletions follow ParameterGroupBuiltInParameter's and
            // DefaultParameterGroupParameterType's.
            if ((this._parameterGroupTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ParameterGroup.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._parameterGroupTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectScheduleDefinition deletions come after the schedule group, filter and field
            // tables.
            if ((this._projectScheduleDefinitionTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectScheduleDefinition.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectScheduleDefinitionTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectWorkset deletions precede WorksetKind's, which come later.
            if ((this._projectWorksetTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectWorkset.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectWorksetTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // SpecTypeId deletions follow SpecTypeIdUnitTypeId's.
            if ((this._specTypeIdTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.SpecTypeId.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._specTypeIdTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // PathType is processed with the same steps; its count is added only when at least one
            // of its rows is deleted.
            if ((this._pathTypeTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.PathType.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._pathTypeTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // StorageType uses the same null-adapter and empty-array checks as every other table.
            if ((this._storageTypeTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.StorageType.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._storageTypeTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // LinkedFileStatus deletions are sent here; its adapter's count is added and its rows
            // appended, in that order.
            if ((this._linkedFileStatusTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.LinkedFileStatus.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._linkedFileStatusTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ExternalFileReferenceType deletions follow ProjectExternalFileReference's.
            if ((this._externalFileReferenceTypeTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ExternalFileReferenceType.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._externalFileReferenceTypeTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectFamilyType deletions follow the family-type link tables and
            // ProjectFamilyInstance's, and precede ProjectFamily's.
            if ((this._projectFamilyTypeTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectFamilyType.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectFamilyTypeTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectFamily deletions come after ProjectFamilyType's and
            // ProjectFamilyParameterDefinition's.
            if ((this._projectFamilyTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectFamily.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectFamilyTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ParameterType deletions are sent before ParameterTypeDiscipline's, which come later.
            if ((this._parameterTypeTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ParameterType.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._parameterTypeTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // WorksetKind deletions follow ProjectWorkset's.
            if ((this._worksetKindTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.WorksetKind.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._worksetKindTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectLevel is processed with the same steps, late in the sequence.
            if ((this._projectLevelTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectLevel.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectLevelTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ViewDetailLevel deletions follow ProjectView's.
            if ((this._viewDetailLevelTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ViewDetailLevel.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._viewDetailLevelTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ViewDiscipline deletions also follow ProjectView's.
            if ((this._viewDisciplineTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ViewDiscipline.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._viewDisciplineTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // DisplayStyle deletions come after ProjectView's.
            if ((this._displayStyleTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.DisplayStyle.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._displayStyleTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ViewType deletions are sent after ProjectView's, as the last of the view lookup
            // tables.
            if ((this._viewTypeTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ViewType.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._viewTypeTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectFileSnapshot deletions precede ProjectFile's and Project's, the last two
            // tables.
            if ((this._projectFileSnapshotTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectFileSnapshot.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectFileSnapshotTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ParameterTypeDiscipline deletions follow ParameterType's.
            if ((this._parameterTypeDisciplineTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ParameterTypeDiscipline.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._parameterTypeDisciplineTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // Category deletions come after every category link table handled earlier.
            if ((this._categoryTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.Category.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._categoryTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // ProjectFile deletions are sent after ProjectFileSnapshot's and before Project's.
            if ((this._projectFileTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.ProjectFile.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectFileTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // Project is the last table, so its deletions reach the database after every other
            // table's in this pass.
            if ((this._projectTableAdapter != null)) {
                global::System.Data.DataRow[] affectedRows = dataSet.Project.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((affectedRows != null) 
                            && (0 < affectedRows.Length))) {
                    result = (result + this._projectTableAdapter.Update(affectedRows));
                    allChangedRows.AddRange(affectedRows);
                }
            }
            // The total covers only tables with a set adapter and at least one deleted row; this
            // method itself never calls AcceptChanges, so any further handling of the listed rows
            // is up to the caller.
            return result;
        }
    }
}
