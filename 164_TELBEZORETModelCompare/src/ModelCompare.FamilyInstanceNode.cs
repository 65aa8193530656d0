/*
 * Builds the comparison tree node for one family instance row of a DashboardDS dataset, choosing
 * its shape from the ADO.NET row state: a Deleted row is reported as missing, an Added row as new,
 * and any other row is compared parameter by parameter. CreateComparisonNode gets the node's title
 * and family-and-type text from GetFamilyInstanceTitle, which joins names through
 * CombineFamilyAndTypeName. It then files every instance parameter value and phase parameter value
 * under a group node returned by ServiceNextGroupNode for the value's parameter group name. While
 * walking instance parameter values, ReadBoundingBoxValue copies matching values into the node's
 * bounding box fields. For rows that still exist, material element ids from both the instance and
 * its type parameters are gathered on the same node.
 */
using System;
using System.Data;
using System.Linq;
using TELBEZO.Util.LoggingTools;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.RET.ModelCompare
{
    partial class ModelCompare
    {
        /// <summary>
        /// Returns one node whose LeftValue, RightValue and ComparisonResult describe the instance
        /// as a whole, with child group nodes holding its parameter comparisons; the dataset must
        /// hold both original and current row versions for the comparison branch to mean anything.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private ComparisonNode CreateComparisonNode(DashboardDS dashboard, DashboardDS.ProjectFamilyInstanceRow familyInstanceRow)
        {
            if (familyInstanceRow == null)
            {
                throw new ArgumentNullException("familyInstanceRow");
            }

            // The version chosen here is used for every column read of the instance row, because a
            // row in Deleted state has no Current version and reading one throws.
            System.Data.DataRowVersion drwUp = this.GetRowVersion(familyInstanceRow);

            ComparisonNode cnNode = new ComparisonNode();

            string sOriginalUniqueDataValue;
            // Besides the title, this yields the plain family-and-type text that later becomes
            // LeftValue or RightValue.
            cnNode.Title = this.GetFamilyInstanceTitle(dashboard, familyInstanceRow, out sOriginalUniqueDataValue);

            string sOriginalFamilyTypeName, sOriginalFamilyName, sFamilyTypeName;
            // Of these outputs only sOriginalFamilyTypeName is read later, as the family part of
            // the LeftValue built after a type change; the category id goes straight into the
            // node.
            this.GetRowDetails(dashboard, familyInstanceRow, out sFamilyTypeName, out sOriginalFamilyTypeName, out sOriginalFamilyName, out cnNode.CategoryId);

            // Cast without a DBNull check, so this column must hold a value in the chosen version.
            cnNode.FamilyTypeElementId = (int)familyInstanceRow[dashboard.ProjectFamilyInstance.ProjectFamilyTypeElementIDColumn, drwUp];

            // The level is optional; when the column is DBNull, LevelElementId keeps whatever
            // default the node gives it.
            if (!(familyInstanceRow[dashboard.ProjectFamilyInstance.LevelElementIDColumn, drwUp] is DBNull))
            {
                cnNode.LevelElementId = (int)familyInstanceRow[dashboard.ProjectFamilyInstance.LevelElementIDColumn, drwUp];
            }

            // Relation accessors such as ProjectFamilyTypeRowParent read current values, which a
            // deleted instance row does not have, so materials are only gathered for rows that
            // still exist.
            if (familyInstanceRow.RowState != System.Data.DataRowState.Deleted)
            {
                // Only values of material parameters are material ids; other element ids (a level, a phase, ...) are left out.
                string materialSpecTypeId = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(SpecTypeId.Reference.Material.TypeId);

                //Instance Material Parameter Data
                DashboardDS.ProjectFamilyInstanceParameterValueRow[] pfimpvrList = familyInstanceRow.GetProjectFamilyInstanceParameterValueRows().Where(o => o.RowState != System.Data.DataRowState.Deleted && o.RowState != System.Data.DataRowState.Detached).ToArray();
                foreach (DashboardDS.ProjectFamilyInstanceParameterValueRow pfimpvr in pfimpvrList)
                {
                    // Every material parameter value that holds an element ID other than
                    // InvalidElementId is added. Both the instance and type loops check Contains
                    // first, so an ID shared by the instance and its type is listed only once.
                    if (pfimpvr.HasValue && Equals(pfimpvr.ProjectFamilyParameterDefinitionRowParent?[dashboard.ProjectFamilyParameterDefinition.SpecTypeIdTypeIdColumn], materialSpecTypeId) && pfimpvr.ValueAsElementID != Autodesk.Revit.DB.ElementId.InvalidElementId.IntegerValue)
                    {
                        if (!cnNode.MaterialElementIds.Contains(pfimpvr.ValueAsElementID))
                        {
                            cnNode.MaterialElementIds.Add(pfimpvr.ValueAsElementID);
                        }
                    }
                }

                //Type Material Parameter Data
                DashboardDS.ProjectFamilyTypeParameterValueRow[] pftpvrList = familyInstanceRow.ProjectFamilyTypeRowParent.GetProjectFamilyTypeParameterValueRows().Where(o => o.RowState != System.Data.DataRowState.Deleted && o.RowState != System.Data.DataRowState.Detached).ToArray();
                // The type is reached through the instance's current parent row, so after a type
                // change these are the materials of the new type.
                foreach (DashboardDS.ProjectFamilyTypeParameterValueRow pftpvr in pftpvrList)
                {
                    // The null-conditional lookup makes a value row without a definition parent
                    // yield null, which never equals the material spec id, so such rows are
                    // skipped.
                    if (pftpvr.HasValue && Equals(pftpvr.ProjectFamilyParameterDefinitionRowParent?[dashboard.ProjectFamilyParameterDefinition.SpecTypeIdTypeIdColumn], materialSpecTypeId) && pftpvr.ValueAsElementID != Autodesk.Revit.DB.ElementId.InvalidElementId.IntegerValue)
                    {
                        if (!cnNode.MaterialElementIds.Contains(pftpvr.ValueAsElementID))
                        {
                            cnNode.MaterialElementIds.Add(pftpvr.ValueAsElementID);
                        }
                    }
                }
            }

            // The element id text is spliced into the Select filter expressions below; an id of
            // 12345 gives a filter of the form "<instance id column> = 12345".
            cnNode.Identifier = familyInstanceRow[dashboard.ProjectFamilyInstance.ElementIDColumn, drwUp].ToString();
            
            // Exactly one of three branches runs: Deleted gives a missing element, Added gives a
            // new element, and every other state is compared in detail.
            if (familyInstanceRow.RowState == System.Data.DataRowState.Deleted)
            {
                cnNode.LeftValue = sOriginalUniqueDataValue;
                cnNode.ComparisonResult = OLD_ELEMENT_MISSING_IN_MODEL;
                cnNode.RightValue = MMPNDIDJJFAJOFBLPBIFAJLOBOLEBFBJEOGE;

                // DataViewRowState.Deleted returns only the deleted parameter value rows of this
                // instance, which must be read through their Original version.
                foreach (DashboardDS.ProjectFamilyInstanceParameterValueRow pfivr in (DashboardDS.ProjectFamilyInstanceParameterValueRow[])(dashboard.ProjectFamilyInstanceParameterValue.Select(dashboard.ProjectFamilyInstanceParameterValue.ProjectFamilyInstanceElementIDColumn.ColumnName + " = " + cnNode.Identifier, string.Empty, System.Data.DataViewRowState.Deleted)))
                {
                    // Original is forced here because reading Current on a deleted row throws
                    // DeletedRowInaccessibleException.
                    string sOldValue = Convert.ToString(pfivr[dashboard.ProjectFamilyInstanceParameterValue.ValueAsStringColumn, System.Data.DataRowVersion.Original]);
                    int ifdPID = (int)pfivr[dashboard.ProjectFamilyInstanceParameterValue.ProjectFamilyParameterDefinitionElementIDColumn, System.Data.DataRowVersion.Original];

                    // The bounding box of a missing instance is still filled, taken from the
                    // deleted rows' original values.
                    ReadBoundingBoxValue(dashboard, cnNode, pfivr, System.Data.DataRowVersion.Original);

                    string sFPDName;
                    Autodesk.Revit.DB.StorageType stOrgType;
                    Autodesk.Revit.DB.BuiltInParameterGroup bipg;
                    this.GetRowDetails(dashboard, pfivr, out sFPDName, out stOrgType, out bipg);
                    
                    // Each parameter value lands under the group node returned for its parameter
                    // group name, so values of one group share a parent.
                    ComparisonNode cnOriginalGroup = this.ServiceNextGroupNode(cnNode, RevitParameterGroupFunctions.GetGroupName(bipg, dashboard));
                    // The old value sits on the left and IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO on
                    // the right, mirroring the instance-level result.
                    ComparisonNode cnOriginal = new ComparisonNode(sFPDName, ifdPID.ToString(), sOldValue, OLD_ELEMENT_MISSING_IN_MODEL, IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO);

                    cnOriginalGroup.Nodes.Add(cnOriginal);
                }
            }
            else if (familyInstanceRow.RowState == System.Data.DataRowState.Added)
            {
                cnNode.LeftValue = MMPNDIDJJFAJOFBLPBIFAJLOBOLEBFBJEOGE;
                cnNode.ComparisonResult = NEW_ELEMENT_IN_MODEL;
                cnNode.RightValue = cnNode.Title;

                // CurrentRows covers Added, Unchanged and ModifiedCurrent rows, so deleted
                // parameter values of a new instance are not listed.
                foreach (DashboardDS.ProjectFamilyInstanceParameterValueRow pfivr in (DashboardDS.ProjectFamilyInstanceParameterValueRow[])(dashboard.ProjectFamilyInstanceParameterValue.Select(dashboard.ProjectFamilyInstanceParameterValue.ProjectFamilyInstanceElementIDColumn.ColumnName + " = " + cnNode.Identifier, string.Empty, System.Data.DataViewRowState.CurrentRows)))
                {
                    // The default indexer reads the Current version, which every row in
                    // CurrentRows has.
                    string sNewValue = Convert.ToString(pfivr[dashboard.ProjectFamilyInstanceParameterValue.ValueAsStringColumn]);
                    int ifdPID = pfivr.ProjectFamilyParameterDefinitionElementID;

                    ReadBoundingBoxValue(dashboard, cnNode, pfivr, System.Data.DataRowVersion.Current);
                    
                    string sFPDName;
                    Autodesk.Revit.DB.StorageType stOrgType;
                    Autodesk.Revit.DB.BuiltInParameterGroup bipg;
                    this.GetRowDetails(dashboard, pfivr, out sFPDName, out stOrgType, out bipg);

                    ComparisonNode cnNewGroup = this.ServiceNextGroupNode(cnNode, RevitParameterGroupFunctions.GetGroupName(bipg, dashboard));
                    // Same layout as the deleted branch with the sides swapped: the placeholder on
                    // the left, the new value on the right.
                    ComparisonNode cnNew = new ComparisonNode(sFPDName, ifdPID.ToString(), IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO, NEW_ELEMENT_IN_MODEL, sNewValue);

                    cnNewGroup.Nodes.Add(cnNew);
                }
            }
            else
            {
                //Compare Details for Added\Modified\Removed Data. The only data that can't be changed from the GUI are Added\Removed
                DashboardDS.ProjectFamilyInstanceParameterValueRow[] cpList = (DashboardDS.ProjectFamilyInstanceParameterValueRow[])(dashboard.ProjectFamilyInstanceParameterValue.Select(dashboard.ProjectFamilyInstanceParameterValue.ProjectFamilyInstanceElementIDColumn.ColumnName + " = " + cnNode.Identifier, string.Empty, System.Data.DataViewRowState.Unchanged | System.Data.DataViewRowState.Added | System.Data.DataViewRowState.Deleted | System.Data.DataViewRowState.ModifiedCurrent));
                // The filter takes all four row states, so added, removed, modified and unchanged
                // parameter values each produce one child node.
                foreach (DashboardDS.ProjectFamilyInstanceParameterValueRow pfivr in cpList)
                {
                    // Each parameter row gets its own version, since its state can differ from the
                    // instance row's state.
                    System.Data.DataRowVersion drwCp = this.GetRowVersion(pfivr);

                    ReadBoundingBoxValue(dashboard, cnNode, pfivr, drwCp);

                    string sFPDName;
                    Autodesk.Revit.DB.StorageType stOrgType;
                    Autodesk.Revit.DB.BuiltInParameterGroup bipg;
                    this.GetRowDetails(dashboard, pfivr, out sFPDName, out stOrgType, out bipg);

                    ComparisonNode cnGroup = this.ServiceNextGroupNode(cnNode, RevitParameterGroupFunctions.GetGroupName(bipg, dashboard));
                    ComparisonNode cnTemp;

                    // Both the definition id and the value are read through drwCp, so deleted rows
                    // are read from their original values.
                    string ifdPID = pfivr[dashboard.ProjectFamilyInstanceParameterValue.ProjectFamilyParameterDefinitionElementIDColumn, drwCp].ToString();
                    string sOValue = Convert.ToString(pfivr[dashboard.ProjectFamilyInstanceParameterValue.ValueAsStringColumn, drwCp]);

                    // Row state is checked before storage type, so a removed or added value is
                    // never compared, only shown on one side.
                    if (pfivr.RowState == System.Data.DataRowState.Deleted)
                    {
                        cnTemp = new ComparisonNode(sFPDName, ifdPID, sOValue, OLD_ELEMENT_MISSING_IN_MODEL, IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO);
                    }
                    else if (pfivr.RowState == System.Data.DataRowState.Added)
                    {
                        cnTemp = new ComparisonNode(sFPDName, ifdPID, IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO, NEW_ELEMENT_IN_MODEL, sOValue);
                    }
                    else if (stOrgType == Autodesk.Revit.DB.StorageType.Integer || stOrgType == Autodesk.Revit.DB.StorageType.Double)
                    {
                        // Integer and Double parameters go to the overload given the system-units
                        // column and the string column; all other storage types go to the overload
                        // given only the string column.
                        cnTemp = this.CreateComparisonNode(sFPDName, ifdPID, pfivr, dashboard.ProjectFamilyInstanceParameterValue.ValueInSystemUnitsColumn.ColumnName, dashboard.ProjectFamilyInstanceParameterValue.ValueAsStringColumn.ColumnName);
                    }
                    else
                    {
                        cnTemp = this.CreateComparisonNode(sFPDName, ifdPID, pfivr, dashboard.ProjectFamilyInstanceParameterValue.ValueAsStringColumn.ColumnName, false);
                    }

                    cnGroup.Nodes.Add(cnTemp);
                }

                //Compare Details for Added\Modified\Removed Data. The only data that can't be changed from the GUI are Added\Removed
                DashboardDS.ProjectFamilyInstancePhaseParameterValueRow[] cpList2 = (DashboardDS.ProjectFamilyInstancePhaseParameterValueRow[])(dashboard.ProjectFamilyInstancePhaseParameterValue.Select(dashboard.ProjectFamilyInstancePhaseParameterValue.ProjectFamilyInstanceElementIDColumn.ColumnName + " = " + cnNode.Identifier, string.Empty, System.Data.DataViewRowState.Unchanged | System.Data.DataViewRowState.Added | System.Data.DataViewRowState.Deleted | System.Data.DataViewRowState.ModifiedCurrent));
                // Phase parameter values follow the same four-way pattern as the instance
                // parameter values above but have no bounding box step.
                foreach (DashboardDS.ProjectFamilyInstancePhaseParameterValueRow pfipvr in cpList2)
                {
                    System.Data.DataRowVersion drwCp = this.GetRowVersion(pfipvr);

                    string sFPDName;
                    Autodesk.Revit.DB.StorageType stOrgType;
                    Autodesk.Revit.DB.BuiltInParameterGroup bipg;
                    this.GetRowDetails(dashboard, pfipvr, out sFPDName, out stOrgType, out bipg);

                    ComparisonNode cnGroup = this.ServiceNextGroupNode(cnNode, RevitParameterGroupFunctions.GetGroupName(bipg, dashboard));
                    ComparisonNode cnTemp;

                    string ifdPID = pfipvr[dashboard.ProjectFamilyInstancePhaseParameterValue.ProjectFamilyParameterDefinitionElementIDColumn, drwCp].ToString();
                    string sOValue = Convert.ToString(pfipvr[dashboard.ProjectFamilyInstancePhaseParameterValue.ValueAsStringColumn, drwCp]);

                    if (pfipvr.RowState == System.Data.DataRowState.Deleted)
                    {
                        cnTemp = new ComparisonNode(sFPDName, ifdPID, sOValue, OLD_ELEMENT_MISSING_IN_MODEL, IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO);
                    }
                    else if (pfipvr.RowState == System.Data.DataRowState.Added)
                    {
                        cnTemp = new ComparisonNode(sFPDName, ifdPID, IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO, NEW_ELEMENT_IN_MODEL, sOValue);
                    }
                    else if (stOrgType == Autodesk.Revit.DB.StorageType.Integer || stOrgType == Autodesk.Revit.DB.StorageType.Double)
                    {
                        cnTemp = this.CreateComparisonNode(sFPDName, ifdPID, pfipvr, dashboard.ProjectFamilyInstanceParameterValue.ValueInSystemUnitsColumn.ColumnName, dashboard.ProjectFamilyInstanceParameterValue.ValueAsStringColumn.ColumnName);
                    }
                    else
                    {
                        cnTemp = this.CreateComparisonNode(sFPDName, ifdPID, pfipvr, dashboard.ProjectFamilyInstanceParameterValue.ValueAsStringColumn.ColumnName, false);
                    }

                    cnGroup.Nodes.Add(cnTemp);
                }

                //Add the Type Data
                int iOriginalTypeElementID = (int)familyInstanceRow[dashboard.ProjectFamilyInstance.ProjectFamilyTypeElementIDColumn.ColumnName, System.Data.DataRowVersion.Original];
                // For an Unchanged row the Original and Current versions hold the same value, so
                // only a modified type id leads to the mismatch branch.
                int iUnselectedTypeElementID = (int)familyInstanceRow[dashboard.ProjectFamilyInstance.ProjectFamilyTypeElementIDColumn.ColumnName, System.Data.DataRowVersion.Current];

                // Same type id: the instance is reported as matching, with the family-and-type
                // text on both sides once RightValue is set below.
                if (iOriginalTypeElementID == iUnselectedTypeElementID)
                {
                    cnNode.LeftValue = sOriginalUniqueDataValue;
                    cnNode.ComparisonResult = MATCH_SYMBOL;
                }
                else
                {
                    //Check for Added\Removed Data
                    System.Data.DataRow[] cpList3 = dashboard.ProjectFamilyType.Select(dashboard.ProjectFamilyType.ElementIDColumn.ColumnName + " = " + iOriginalTypeElementID, string.Empty, System.Data.DataViewRowState.Unchanged | System.Data.DataViewRowState.Added | System.Data.DataViewRowState.Deleted | System.Data.DataViewRowState.ModifiedCurrent);
                    // Looks up the type the instance had originally; deleted type rows are
                    // included so a type removed from the model can still be named.
                    if (cpList3.Count() > 0)
                    {
                        // Only the first matching type row is used; its name is read through its
                        // own row version so a deleted type row can be read.
                        DashboardDS.ProjectFamilyTypeRow pftOriginal = (DashboardDS.ProjectFamilyTypeRow)cpList3[0];
                        System.Data.DataRowVersion drwCp = this.GetRowVersion(pftOriginal);

                        // For example, a family text of "Desk" and an original type named "Large"
                        // give a LeftValue of "Desk: Large".
                        cnNode.LeftValue = this.CombineFamilyAndTypeName(sOriginalFamilyTypeName, (string)pftOriginal[dashboard.ProjectFamilyType.NameColumn, drwCp]);
                    }
                    else
                    {
                        // When the original type row cannot be found, the left side is left empty
                        // but the result is still a mismatch.
                        cnNode.LeftValue = String.Empty;
                    }

                    cnNode.ComparisonResult = MISMATCH_SYMBOL;
                }

                // For both match and mismatch the right side is the family-and-type text from
                // GetFamilyInstanceTitle.
                cnNode.RightValue = sOriginalUniqueDataValue;
            }
            
            return cnNode;
        }

        /// <summary>
        /// Returns the value of the parameter with definition id -2147482622 when the instance has
        /// one with a value, otherwise the family-and-type text; uniqueDataValue is always set to
        /// the family-and-type text, whichever title is chosen.
        /// </summary>
        private string GetFamilyInstanceTitle(DashboardDS dashboard, DashboardDS.ProjectFamilyInstanceRow familyInstanceRow, out string uniqueDataValue)
        {
            string sfn, sfm, sOther;
            int cid;

            this.GetRowDetails(dashboard, familyInstanceRow, out sfn, out sfm, out sOther, out cid);

            // The third argument of GetRowDetails becomes the family part and the first the type
            // part.
            uniqueDataValue = this.CombineFamilyAndTypeName(sfm, sfn);
            string sTitle = uniqueDataValue;

            System.Data.DataRowVersion drwVersion = this.GetRowVersion(familyInstanceRow);

            // The filter keeps only rows of this instance for that one definition id with HasValue
            // true and a non-null string, across all four row states, so a deleted instance can
            // still supply its title.
            DashboardDS.ProjectFamilyInstanceParameterValueRow[] pfivrList = (DashboardDS.ProjectFamilyInstanceParameterValueRow[])dashboard.ProjectFamilyInstanceParameterValue.Select(dashboard.ProjectFamilyInstanceParameterValue.ProjectFamilyInstanceElementIDColumn.ColumnName + " = " + familyInstanceRow[dashboard.ProjectFamilyInstance.ElementIDColumn, drwVersion].ToString() + " AND " + dashboard.ProjectFamilyInstanceParameterValue.ProjectFamilyParameterDefinitionElementIDColumn.ColumnName + " = " + (-2147482622) + " AND " + dashboard.ProjectFamilyInstanceParameterValue.HasValueColumn.ColumnName + " = True" + " AND " + dashboard.ProjectFamilyInstanceParameterValue.ValueAsStringColumn.ColumnName + " IS NOT NULL", string.Empty, System.Data.DataViewRowState.Unchanged | System.Data.DataViewRowState.Added | System.Data.DataViewRowState.Deleted | System.Data.DataViewRowState.ModifiedCurrent);
            // If no row matches, the title stays equal to uniqueDataValue.
            if (pfivrList.Length != 0)
            {
                DashboardDS.ProjectFamilyInstanceParameterValueRow pfivr = pfivrList[0];
                // The matched row may itself be deleted, so its value is read through its own row
                // version.
                System.Data.DataRowVersion drwCp = this.GetRowVersion(pfivr);

                sTitle = (string)pfivr[dashboard.ProjectFamilyInstanceParameterValue.ValueAsStringColumn, drwCp];
            }

            return sTitle;
        }

        /// <summary>
        /// Joins family and type as "family: type" unless they are equal ignoring case; "Wall" with
        /// "WALL" gives "Wall", "Desk" with "Large" gives "Desk: Large".
        /// </summary>
        private string CombineFamilyAndTypeName(string sFamilyName, string sFamilyTypeName)
        {
            string value = sFamilyName;

            // Two null names count as equal and return null; a null family with a type "X" gives
            // ": X", because C# concatenation treats null as an empty string.
            if (!string.Equals(sFamilyName, sFamilyTypeName, StringComparison.InvariantCultureIgnoreCase))
            {
                value = value + @": " + sFamilyTypeName;
            }

            return value;
        }

        /// <summary>
        /// Maps six fixed parameter definition ids to the node's bounding box min and max
        /// coordinates; rows with any other id leave the node untouched. Called once per parameter
        /// row, so the node builds up all six values over the loop.
        /// </summary>
        private static void ReadBoundingBoxValue(DashboardDS dashboard, ComparisonNode node, DashboardDS.ProjectFamilyInstanceParameterValueRow parameterValueRow, System.Data.DataRowVersion rowVersion)
        {
            // The id is read through the given version so the same method serves deleted rows
            // (Original) and live rows (Current).
            int ifdPID = (int)parameterValueRow[dashboard.ProjectFamilyInstanceParameterValue.ProjectFamilyParameterDefinitionElementIDColumn, rowVersion];

            if (ifdPID == -2147482645)
            {
                // Cast directly to double, so a matching row must hold a non-null double in
                // ValueInSystemUnits for the requested version.
                node.BoundingBoxMaxX = (double)parameterValueRow[dashboard.ProjectFamilyInstanceParameterValue.ValueInSystemUnitsColumn, rowVersion];
            }
            else if (ifdPID == -2147482644)
            {
                node.BoundingBoxMaxY = (double)parameterValueRow[dashboard.ProjectFamilyInstanceParameterValue.ValueInSystemUnitsColumn, rowVersion];
            }
            else if (ifdPID == -2147482643)
            {
                node.BoundingBoxMaxZ = (double)parameterValueRow[dashboard.ProjectFamilyInstanceParameterValue.ValueInSystemUnitsColumn, rowVersion];
            }
            else if (ifdPID == -2147482648)
            {
                node.BoundingBoxMinX = (double)parameterValueRow[dashboard.ProjectFamilyInstanceParameterValue.ValueInSystemUnitsColumn, rowVersion];
            }
            else if (ifdPID == -2147482647)
            {
                node.BoundingBoxMinY = (double)parameterValueRow[dashboard.ProjectFamilyInstanceParameterValue.ValueInSystemUnitsColumn, rowVersion];
            }
            else if (ifdPID == -2147482646)
            {
                node.BoundingBoxMinZ = (double)parameterValueRow[dashboard.ProjectFamilyInstanceParameterValue.ValueInSystemUnitsColumn, rowVersion];
            }
        }
    }
}
