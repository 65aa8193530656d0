namespace TELBEZO.Revit.DashboardData
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;

    using TELBEZO.Util.DataSetTools;

    /// <summary>
    /// Functions that act on constants tables.
    /// </summary>
    /// <remarks>
    /// This code is derived from a modified Visual Studio Typed Dataset.
    /// </remarks>
    public class ConstantsTablesFunctions
    {
        /// <summary>
        /// Shared by every instance and filled once by the first constructor call. Key and value
        /// are the same table name; the dictionary is used as a set, and Add throws
        /// ArgumentException if the same name is added twice.
        /// </summary>
        private static Dictionary<string, string> tableNamesToProcess = new Dictionary<string, string>(); // Key is table name, value is table name.
        /// <summary>
        /// Built once from the data set returned by Common.GetConstantsDashboardDS and then shared
        /// by all instances; SetRowState calls during synchronization depend on it being set by a
        /// constructor first.
        /// </summary>
        private static DataRowFunctions dataRowFunctions = null;
        /// <summary>
        /// Guards the one-time filling of both static fields so that two instances created at the
        /// same time do not both fill the dictionary, which would throw on the duplicate names.
        /// </summary>
        private static readonly object lockThisObject = new object();

        /// <summary>
        /// Creating an instance is what initializes the shared table list and row helper, so the
        /// other members rely on at least one constructor call having completed.
        /// </summary>
        public ConstantsTablesFunctions()
        {
            lock (lockThisObject)
            {
                // The field initializer already creates an empty dictionary, so the empty check,
                // not only the null check, is what decides that the list still needs filling.
                if ((tableNamesToProcess == null) || (tableNamesToProcess.Count == 0))
                {
                    tableNamesToProcess = new Dictionary<string, string>();

                    // A fresh typed data set is built only to read the generated table names, so
                    // the names here always match the typed DashboardDS schema.
                    DashboardDS constantsDashboardDS = new DashboardDS();
                    // This list must name exactly the tables that SynchronizeConstantsTables
                    // handles; ValidateAllConstantsTablesProcessed throws for any name here that
                    // the synchronization does not record.
                    tableNamesToProcess.Add(constantsDashboardDS.Category.TableName, constantsDashboardDS.Category.TableName);
                    tableNamesToProcess.Add(constantsDashboardDS.BuiltInParameter.TableName, constantsDashboardDS.BuiltInParameter.TableName);
                    tableNamesToProcess.Add(constantsDashboardDS.CategoryBuiltInParameter.TableName, constantsDashboardDS.CategoryBuiltInParameter.TableName);
                    
                    // Parameter type, unit type, display unit, unit symbol and workset kind
                    // tables, with the link tables pairing unit types with display units and
                    // display units with symbols.
                    tableNamesToProcess.Add(constantsDashboardDS.ParameterTypeDiscipline.TableName, constantsDashboardDS.ParameterTypeDiscipline.TableName);
                    tableNamesToProcess.Add(constantsDashboardDS.ParameterType.TableName, constantsDashboardDS.ParameterType.TableName);
                    tableNamesToProcess.Add(constantsDashboardDS.UnitType.TableName, constantsDashboardDS.UnitType.TableName);
                    tableNamesToProcess.Add(constantsDashboardDS.DisplayUnitType.TableName, constantsDashboardDS.DisplayUnitType.TableName);
                    tableNamesToProcess.Add(constantsDashboardDS.UnitSymbol.TableName, constantsDashboardDS.UnitSymbol.TableName);
                    tableNamesToProcess.Add(constantsDashboardDS.UnitTypeDisplayUnitType.TableName, constantsDashboardDS.UnitTypeDisplayUnitType.TableName);
                    tableNamesToProcess.Add(constantsDashboardDS.DisplayUnitTypeUnitSymbol.TableName, constantsDashboardDS.DisplayUnitTypeUnitSymbol.TableName);
                    tableNamesToProcess.Add(constantsDashboardDS.WorksetKind.TableName, constantsDashboardDS.WorksetKind.TableName);
                    
                    // Parameter group and storage type tables, with their links to built-in
                    // parameters and parameter types.
                    tableNamesToProcess.Add(constantsDashboardDS.ParameterGroup.TableName, constantsDashboardDS.ParameterGroup.TableName);
                    tableNamesToProcess.Add(constantsDashboardDS.StorageType.TableName, constantsDashboardDS.StorageType.TableName);
                    tableNamesToProcess.Add(constantsDashboardDS.ParameterGroupBuiltInParameter.TableName, constantsDashboardDS.ParameterGroupBuiltInParameter.TableName);
                    tableNamesToProcess.Add(constantsDashboardDS.DefaultParameterGroupParameterType.TableName, constantsDashboardDS.DefaultParameterGroupParameterType.TableName);
                    
                    // Category discipline and its link to categories.
                    tableNamesToProcess.Add(constantsDashboardDS.CategoryDiscipline.TableName, constantsDashboardDS.CategoryDiscipline.TableName);
                    tableNamesToProcess.Add(constantsDashboardDS.CategoryDisciplineCategory.TableName, constantsDashboardDS.CategoryDisciplineCategory.TableName);
                    
                    // View detail level, view discipline, display style and view type tables.
                    tableNamesToProcess.Add(constantsDashboardDS.ViewDetailLevel.TableName, constantsDashboardDS.ViewDetailLevel.TableName);
                    tableNamesToProcess.Add(constantsDashboardDS.ViewDiscipline.TableName, constantsDashboardDS.ViewDiscipline.TableName);
                    tableNamesToProcess.Add(constantsDashboardDS.DisplayStyle.TableName, constantsDashboardDS.DisplayStyle.TableName);
                    tableNamesToProcess.Add(constantsDashboardDS.ViewType.TableName, constantsDashboardDS.ViewType.TableName);
                    
                    // Warning severity and the external file, path, attachment, link status and
                    // model update status tables.
                    tableNamesToProcess.Add(constantsDashboardDS.WarningSeverity.TableName, constantsDashboardDS.WarningSeverity.TableName);
                    tableNamesToProcess.Add(constantsDashboardDS.ExternalFileReferenceType.TableName, constantsDashboardDS.ExternalFileReferenceType.TableName);
                    tableNamesToProcess.Add(constantsDashboardDS.PathType.TableName, constantsDashboardDS.PathType.TableName);
                    tableNamesToProcess.Add(constantsDashboardDS.AttachmentType.TableName, constantsDashboardDS.AttachmentType.TableName);
                    tableNamesToProcess.Add(constantsDashboardDS.LinkedFileStatus.TableName, constantsDashboardDS.LinkedFileStatus.TableName);
                    tableNamesToProcess.Add(constantsDashboardDS.ModelUpdatesStatus.TableName, constantsDashboardDS.ModelUpdatesStatus.TableName);
                    
                    // Tables keyed by TypeId and the link tables that pair those TypeId values.
                    tableNamesToProcess.Add(constantsDashboardDS.SpecTypeId.TableName, constantsDashboardDS.SpecTypeId.TableName);
                    tableNamesToProcess.Add(constantsDashboardDS.UnitTypeId.TableName, constantsDashboardDS.UnitTypeId.TableName);
                    tableNamesToProcess.Add(constantsDashboardDS.SymbolTypeId.TableName, constantsDashboardDS.SymbolTypeId.TableName);
                    tableNamesToProcess.Add(constantsDashboardDS.SpecTypeIdUnitTypeId.TableName, constantsDashboardDS.SpecTypeIdUnitTypeId.TableName);
                    tableNamesToProcess.Add(constantsDashboardDS.UnitTypeIdSymbolTypeId.TableName, constantsDashboardDS.UnitTypeIdSymbolTypeId.TableName);
                    tableNamesToProcess.Add(constantsDashboardDS.GroupTypeId.TableName, constantsDashboardDS.GroupTypeId.TableName);
                    tableNamesToProcess.Add(constantsDashboardDS.DefaultGroupTypeIdSpecTypeId.TableName, constantsDashboardDS.DefaultGroupTypeIdSpecTypeId.TableName);
                    tableNamesToProcess.Add(constantsDashboardDS.ParameterTypeId.TableName, constantsDashboardDS.ParameterTypeId.TableName);
                    tableNamesToProcess.Add(constantsDashboardDS.GroupTypeIdParameterTypeId.TableName, constantsDashboardDS.GroupTypeIdParameterTypeId.TableName);
                    tableNamesToProcess.Add(constantsDashboardDS.CategoryParameterTypeId.TableName, constantsDashboardDS.CategoryParameterTypeId.TableName);
                }

                // Created separately from the list so it is also built when the dictionary was
                // already filled.
                if (dataRowFunctions == null)
                {
                    dataRowFunctions = new DataRowFunctions(Common.GetConstantsDashboardDS());
                }
            }
        }
        /// <summary>
        /// Returns the tables of the given data set whose names are on the constants list, in the
        /// order the data set holds them rather than the order the list was built. Tables of the
        /// data set not on the list are left out; a constants name with no matching table is simply
        /// not returned.
        /// </summary>
        public List<DataTable> GetAllConstantsTables(DashboardDS dashboardDS)
        {
            if (dashboardDS == null)
            {
                // A null data set is rejected up front rather than failing inside the loop.
                throw new ArgumentNullException("dashboardDS null");
            }

            // Go throught the tableNamesToProcess and add it to listDataTable if it is in the set of our constants table names.
            List<DataTable> listDataTable = new List<DataTable>();

            foreach (DataTable dataTable in dashboardDS.Tables)
            {
                // The lookup is on the dictionary keys, which equal the values, so either side
                // gives the same answer.
                if (tableNamesToProcess.Keys.Contains(dataTable.TableName))
                {
                    listDataTable.Add(dataTable);
                }
            }

            return listDataTable;
        }

        /// <summary>
        /// Returns a new list copy of the names, so callers changing it do not change the shared
        /// set. The order follows the dictionary and is not guaranteed to match the order the names
        /// were added.
        /// </summary>
        public List<string> GetAllConstantsTableNames()
        {
            return tableNamesToProcess.Values.ToList<string>();
        }
        /// <summary>
        /// Throws when any name on the constants list is missing from the given processed names;
        /// extra names in the given list are ignored. Comparison is by exact, case-sensitive string
        /// match.
        /// </summary>
        public void ValidateAllConstantsTablesProcessed(List<string> constantsTableNamesProcessed)
        {
            if (constantsTableNamesProcessed == null)
            {
                // A null list is rejected before it would fail inside Contains.
                throw new ArgumentNullException("constantsTableNamesProcessed null");
            }
            // Make sure all constants tables have been processed in this method.
            List<string> unprocessedTableNames = new List<string>();
            // Every expected name is checked, so all missing tables are reported together in one
            // exception rather than stopping at the first.
            foreach (string tableName in tableNamesToProcess.Values)
            {
                if (constantsTableNamesProcessed.Contains(tableName) == false)
                {
                    unprocessedTableNames.Add(tableName);
                }
            }

            if (unprocessedTableNames.Count > 0)
            {
                StringBuilder stringBuilder = new StringBuilder();
                foreach (string unprocessedTableName in unprocessedTableNames)
                {
                    // Each name is followed by a comma and space, so for tables A and B the text
                    // is "A, B, " before trimming.
                    stringBuilder.Append(unprocessedTableName + ", ");
                }
                string tableNames = stringBuilder.ToString();
                // Drops the trailing separator, turning "A, B, " into "A, B". The check always
                // holds here because the list has at least one name.
                if (tableNames.EndsWith(", "))
                {
                    tableNames = tableNames.Substring(0, tableNames.Length - 2);
                }

                // A plain Exception is thrown, so callers cannot tell this case apart by type and
                // have to catch Exception.
                throw new Exception(string.Format("Not all tables have been updated/synchronized in the ConstantsDS.xsd.  Tables: '{0}'", tableNames));
            }
        }

        /// <summary>
        /// Updates only changed fields to the table being updatedDataTable so that we don't overwrite changes that may already exist in updatedDataTable.
        /// </summary>
        /// <param name="dashboardDSWithLatestConstants">Latest constrants table data.</param>
        /// <param name="dashboardDSToUpdate">Constants table that needs to be updated to the latest.</param>
        /// <param name="acceptExistingChangesOnTablesFirst">Whether or not to accept latest row changes in dashboardDSToUpdate constants tables first.</param>
        public void SynchronizeConstantsTables(DashboardDS dashboardDSWithLatestConstants, DashboardDS dashboardDSToUpdate, bool acceptExistingChangesOnTablesFirst)
        {
            // Call overload in order to show backwards comaptibility and not introduce a breaking change for any external usages of this public API.
            SynchronizeConstantsTables(dashboardDSWithLatestConstants, dashboardDSToUpdate, acceptExistingChangesOnTablesFirst, true);
        }

        /// <summary>
        /// Updates only changed fields to the table being updatedDataTable so that we don't overwrite changes that may already exist in updatedDataTable.
        /// </summary>
        /// <param name="dashboardDSWithLatestConstants">Latest constrants table data.</param>
        /// <param name="dashboardDSToUpdate">Constants table that needs to be updated to the latest.</param>
        /// <param name="acceptExistingChangesOnTablesFirst">Whether or not to accept latest row changes in dashboardDSToUpdate constants tables first.</param>
        /// <param name="forceDetailedSynchComparison">Set 'true' to do full comparison regardless of table record counts.</param>
        public void SynchronizeConstantsTables(DashboardDS dashboardDSWithLatestConstants, DashboardDS dashboardDSToUpdate, bool acceptExistingChangesOnTablesFirst, bool forceDetailedSynchComparison)
        {
            // Each table is synchronized in the same four steps: record its name, optionally
            // accept pending changes in the target, skip it when row counts match and no full
            // comparison is forced, otherwise import missing rows and copy changed fields into
            // existing ones. A table's name is recorded before the count check, so a table skipped
            // because its counts match still counts as processed for the final validation. Neither
            // data set is checked for null here, so a null argument fails with a
            // NullReferenceException on its first table access. Rows that exist only in the target
            // are never removed, and its extra rows are left untouched.
            List<string> processTableNames = new List<string>();
            processTableNames.Add(dashboardDSWithLatestConstants.Category.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                // AcceptChanges commits whatever pending edits the target table holds, so
                // afterwards the only rows marked Added or Modified are the ones this
                // synchronization touches. When the flag is false, earlier pending changes stay as
                // they are and mix with the ones made here.
                dashboardDSToUpdate.Category.AcceptChanges();
            }
            
            // With forceDetailedSynchComparison false, equal row counts are taken to mean the
            // table is already current, so field changes in the latest data are not copied in that
            // case. For example, 40 rows in both tables means no row is compared at all, while 41
            // latest rows against 40 target rows means all 41 are looked up and compared.
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.Category.Count != dashboardDSToUpdate.Category.Count))
            {
                foreach (DashboardDS.CategoryRow categoryRow in dashboardDSWithLatestConstants.Category)
                {
                    
                    // Category rows are matched on ID, the table's primary key lookup; FindByID
                    // returns null when no row has that key.
                    DashboardDS.CategoryRow updatedRow = dashboardDSToUpdate.Category.FindByID(categoryRow.ID);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.Category.ImportRow(categoryRow);
                        // ImportRow returns nothing and keeps the row state the source row had,
                        // which in the latest data set may be Unchanged. The row is found again by
                        // its key and forced to Added so it is saved as a new row. The lookup must
                        // come after ImportRow, because before it the key is not yet in the
                        // target.
                        dataRowFunctions.SetRowState(dashboardDSToUpdate.Category.FindByID(categoryRow.ID), DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(categoryRow,updatedRow);
                    }
                }
            }

            // Built-in parameters are matched on ID. This table and Category are both synchronized
            // before CategoryBuiltInParameter, which pairs their keys.
            processTableNames.Add(dashboardDSWithLatestConstants.BuiltInParameter.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.BuiltInParameter.AcceptChanges();
            }
            
            // Same count rule as for Category: equal counts skip the whole table unless a full
            // comparison is forced.
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.BuiltInParameter.Count != dashboardDSToUpdate.BuiltInParameter.Count))
            {
                foreach (DashboardDS.BuiltInParameterRow builtInParameterRow in dashboardDSWithLatestConstants.BuiltInParameter)
                {
                    
                    DashboardDS.BuiltInParameterRow updatedRow = dashboardDSToUpdate.BuiltInParameter.FindByID(builtInParameterRow.ID);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.BuiltInParameter.ImportRow(builtInParameterRow);
                        // The imported row is found again by its ID and marked Added, because
                        // ImportRow keeps the source row state.
                        dataRowFunctions.SetRowState(dashboardDSToUpdate.BuiltInParameter.FindByID(builtInParameterRow.ID), DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(builtInParameterRow,updatedRow);
                    }
                }
            }

            // This link table pairs a category with a built-in parameter and is handled after both
            // of those tables.
            processTableNames.Add(dashboardDSWithLatestConstants.CategoryBuiltInParameter.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.CategoryBuiltInParameter.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.CategoryBuiltInParameter.Count != dashboardDSToUpdate.CategoryBuiltInParameter.Count))
            {
                foreach (DashboardDS.CategoryBuiltInParameterRow categoryBuiltInParameterRow in dashboardDSWithLatestConstants.CategoryBuiltInParameter)
                {
                    
                    // Rows are matched on the pair of CategoryID and BuiltInParameterID, the
                    // table's two-part key, so the same category with a different parameter is a
                    // separate row.
                    DashboardDS.CategoryBuiltInParameterRow updatedRow = dashboardDSToUpdate.CategoryBuiltInParameter.FindByCategoryIDBuiltInParameterID(categoryBuiltInParameterRow.CategoryID, categoryBuiltInParameterRow.BuiltInParameterID);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.CategoryBuiltInParameter.ImportRow(categoryBuiltInParameterRow);
                        
                        // The imported row is found again with the same two-part key and marked
                        // Added so it is stored as new.
                        var addedRow = dashboardDSToUpdate.CategoryBuiltInParameter.FindByCategoryIDBuiltInParameterID(categoryBuiltInParameterRow.CategoryID, categoryBuiltInParameterRow.BuiltInParameterID);
                        dataRowFunctions.SetRowState(addedRow, DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(categoryBuiltInParameterRow,updatedRow);
                    }
                }
            }

            // Parameter type disciplines are matched on ID.
            processTableNames.Add(dashboardDSWithLatestConstants.ParameterTypeDiscipline.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.ParameterTypeDiscipline.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.ParameterTypeDiscipline.Count != dashboardDSToUpdate.ParameterTypeDiscipline.Count))
            {
                foreach (DashboardDS.ParameterTypeDisciplineRow parameterTypeDisciplineRow in dashboardDSWithLatestConstants.ParameterTypeDiscipline)
                {
                    
                    DashboardDS.ParameterTypeDisciplineRow updatedRow = dashboardDSToUpdate.ParameterTypeDiscipline.FindByID(parameterTypeDisciplineRow.ID);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.ParameterTypeDiscipline.ImportRow(parameterTypeDisciplineRow);
                        // Found again by ID after import and marked Added.
                        dataRowFunctions.SetRowState(dashboardDSToUpdate.ParameterTypeDiscipline.FindByID(parameterTypeDisciplineRow.ID), DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(parameterTypeDisciplineRow,updatedRow);
                    }
                }
            }

            // Parameter types are matched on ID; this table comes before
            // DefaultParameterGroupParameterType, which refers to its keys.
            processTableNames.Add(dashboardDSWithLatestConstants.ParameterType.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.ParameterType.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.ParameterType.Count != dashboardDSToUpdate.ParameterType.Count))
            {
                foreach (DashboardDS.ParameterTypeRow parameterTypeRow in dashboardDSWithLatestConstants.ParameterType)
                {
                    
                    DashboardDS.ParameterTypeRow updatedRow = dashboardDSToUpdate.ParameterType.FindByID(parameterTypeRow.ID);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.ParameterType.ImportRow(parameterTypeRow);
                        // Found again by ID after import and marked Added.
                        dataRowFunctions.SetRowState(dashboardDSToUpdate.ParameterType.FindByID(parameterTypeRow.ID), DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(parameterTypeRow,updatedRow);
                    }
                }
            }

            // Unit types are matched on ID and handled before UnitTypeDisplayUnitType.
            processTableNames.Add(dashboardDSWithLatestConstants.UnitType.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.UnitType.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.UnitType.Count != dashboardDSToUpdate.UnitType.Count))
            {
                foreach (DashboardDS.UnitTypeRow unitTypeRow in dashboardDSWithLatestConstants.UnitType)
                {
                    
                    DashboardDS.UnitTypeRow updatedRow = dashboardDSToUpdate.UnitType.FindByID(unitTypeRow.ID);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.UnitType.ImportRow(unitTypeRow);
                        // Found again by ID after import and marked Added.
                        dataRowFunctions.SetRowState(dashboardDSToUpdate.UnitType.FindByID(unitTypeRow.ID), DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(unitTypeRow,updatedRow);
                    }
                }
            }

            // Display unit types are matched on ID and handled before both link tables that use
            // them.
            processTableNames.Add(dashboardDSWithLatestConstants.DisplayUnitType.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.DisplayUnitType.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.DisplayUnitType.Count != dashboardDSToUpdate.DisplayUnitType.Count))
            {
                foreach (DashboardDS.DisplayUnitTypeRow displayUnitTypeRow in dashboardDSWithLatestConstants.DisplayUnitType)
                {
                    
                    DashboardDS.DisplayUnitTypeRow updatedRow = dashboardDSToUpdate.DisplayUnitType.FindByID(displayUnitTypeRow.ID);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.DisplayUnitType.ImportRow(displayUnitTypeRow);
                        // Found again by ID after import and marked Added.
                        dataRowFunctions.SetRowState(dashboardDSToUpdate.DisplayUnitType.FindByID(displayUnitTypeRow.ID), DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(displayUnitTypeRow,updatedRow);
                    }
                }
            }

            // Unit symbols are matched on ID and handled before DisplayUnitTypeUnitSymbol.
            processTableNames.Add(dashboardDSWithLatestConstants.UnitSymbol.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.UnitSymbol.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.UnitSymbol.Count != dashboardDSToUpdate.UnitSymbol.Count))
            {
                foreach (DashboardDS.UnitSymbolRow unitSymbolRow in dashboardDSWithLatestConstants.UnitSymbol)
                {
                    
                    DashboardDS.UnitSymbolRow updatedRow = dashboardDSToUpdate.UnitSymbol.FindByID(unitSymbolRow.ID);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.UnitSymbol.ImportRow(unitSymbolRow);
                        // Found again by ID after import and marked Added.
                        dataRowFunctions.SetRowState(dashboardDSToUpdate.UnitSymbol.FindByID(unitSymbolRow.ID), DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(unitSymbolRow,updatedRow);
                    }
                }
            }

            // This link table pairs unit types with display unit types and is handled after both.
            processTableNames.Add(dashboardDSWithLatestConstants.UnitTypeDisplayUnitType.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.UnitTypeDisplayUnitType.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.UnitTypeDisplayUnitType.Count != dashboardDSToUpdate.UnitTypeDisplayUnitType.Count))
            {
                foreach (DashboardDS.UnitTypeDisplayUnitTypeRow unitTypeDisplayUnitTypeRow in dashboardDSWithLatestConstants.UnitTypeDisplayUnitType)
                {
                    
                    // Rows are matched on the pair of UnitTypeID and DisplayUnitTypeID.
                    DashboardDS.UnitTypeDisplayUnitTypeRow updatedRow = dashboardDSToUpdate.UnitTypeDisplayUnitType.FindByUnitTypeIDDisplayUnitTypeID(unitTypeDisplayUnitTypeRow.UnitTypeID, unitTypeDisplayUnitTypeRow.DisplayUnitTypeID);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.UnitTypeDisplayUnitType.ImportRow(unitTypeDisplayUnitTypeRow);
                        
                        // Found again with the same pair after import and marked Added.
                        var addedRow = dashboardDSToUpdate.UnitTypeDisplayUnitType.FindByUnitTypeIDDisplayUnitTypeID(unitTypeDisplayUnitTypeRow.UnitTypeID, unitTypeDisplayUnitTypeRow.DisplayUnitTypeID);
                        dataRowFunctions.SetRowState(addedRow, DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(unitTypeDisplayUnitTypeRow,updatedRow);
                    }
                }
            }

            // This link table pairs display unit types with unit symbols and is handled after
            // both.
            processTableNames.Add(dashboardDSWithLatestConstants.DisplayUnitTypeUnitSymbol.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.DisplayUnitTypeUnitSymbol.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.DisplayUnitTypeUnitSymbol.Count != dashboardDSToUpdate.DisplayUnitTypeUnitSymbol.Count))
            {
                foreach (DashboardDS.DisplayUnitTypeUnitSymbolRow displayUnitTypeUnitSymbolRow in dashboardDSWithLatestConstants.DisplayUnitTypeUnitSymbol)
                {
                    
                    // Rows are matched on the pair of DisplayUnitTypeID and UnitSymbolID.
                    DashboardDS.DisplayUnitTypeUnitSymbolRow updatedRow = dashboardDSToUpdate.DisplayUnitTypeUnitSymbol.FindByDisplayUnitTypeIDUnitSymbolID(displayUnitTypeUnitSymbolRow.DisplayUnitTypeID, displayUnitTypeUnitSymbolRow.UnitSymbolID);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.DisplayUnitTypeUnitSymbol.ImportRow(displayUnitTypeUnitSymbolRow);
                        
                        // Found again with the same pair after import and marked Added.
                        var addedRow = dashboardDSToUpdate.DisplayUnitTypeUnitSymbol.FindByDisplayUnitTypeIDUnitSymbolID(displayUnitTypeUnitSymbolRow.DisplayUnitTypeID, displayUnitTypeUnitSymbolRow.UnitSymbolID);
                        dataRowFunctions.SetRowState(addedRow, DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(displayUnitTypeUnitSymbolRow,updatedRow);
                    }
                }
            }

            // Workset kinds are matched on ID.
            processTableNames.Add(dashboardDSWithLatestConstants.WorksetKind.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.WorksetKind.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.WorksetKind.Count != dashboardDSToUpdate.WorksetKind.Count))
            {
                foreach (DashboardDS.WorksetKindRow worksetKindRow in dashboardDSWithLatestConstants.WorksetKind)
                {
                    
                    DashboardDS.WorksetKindRow updatedRow = dashboardDSToUpdate.WorksetKind.FindByID(worksetKindRow.ID);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.WorksetKind.ImportRow(worksetKindRow);
                        // Found again by ID after import and marked Added.
                        dataRowFunctions.SetRowState(dashboardDSToUpdate.WorksetKind.FindByID(worksetKindRow.ID), DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(worksetKindRow,updatedRow);
                    }
                }
            }

            // Parameter groups are matched on ID and handled before both group link tables.
            processTableNames.Add(dashboardDSWithLatestConstants.ParameterGroup.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.ParameterGroup.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.ParameterGroup.Count != dashboardDSToUpdate.ParameterGroup.Count))
            {
                foreach (DashboardDS.ParameterGroupRow parameterGroupRow in dashboardDSWithLatestConstants.ParameterGroup)
                {
                    
                    DashboardDS.ParameterGroupRow updatedRow = dashboardDSToUpdate.ParameterGroup.FindByID(parameterGroupRow.ID);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.ParameterGroup.ImportRow(parameterGroupRow);
                        // Found again by ID after import and marked Added.
                        dataRowFunctions.SetRowState(dashboardDSToUpdate.ParameterGroup.FindByID(parameterGroupRow.ID), DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(parameterGroupRow,updatedRow);
                    }
                }
            }

            // Storage types are matched on ID.
            processTableNames.Add(dashboardDSWithLatestConstants.StorageType.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.StorageType.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.StorageType.Count != dashboardDSToUpdate.StorageType.Count))
            {
                foreach (DashboardDS.StorageTypeRow storageTypeRow in dashboardDSWithLatestConstants.StorageType)
                {
                    
                    DashboardDS.StorageTypeRow updatedRow = dashboardDSToUpdate.StorageType.FindByID(storageTypeRow.ID);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.StorageType.ImportRow(storageTypeRow);
                        // Found again by ID after import and marked Added.
                        dataRowFunctions.SetRowState(dashboardDSToUpdate.StorageType.FindByID(storageTypeRow.ID), DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(storageTypeRow,updatedRow);
                    }
                }
            }

            // This link table pairs parameter groups with built-in parameters and is handled after
            // both.
            processTableNames.Add(dashboardDSWithLatestConstants.ParameterGroupBuiltInParameter.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.ParameterGroupBuiltInParameter.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.ParameterGroupBuiltInParameter.Count != dashboardDSToUpdate.ParameterGroupBuiltInParameter.Count))
            {
                foreach (DashboardDS.ParameterGroupBuiltInParameterRow parameterGroupBuiltInParameterRow in dashboardDSWithLatestConstants.ParameterGroupBuiltInParameter)
                {
                    
                    // Rows are matched on the pair of ParameterGroupID and BuiltInParameterID.
                    DashboardDS.ParameterGroupBuiltInParameterRow updatedRow = dashboardDSToUpdate.ParameterGroupBuiltInParameter.FindByParameterGroupIDBuiltInParameterID(parameterGroupBuiltInParameterRow.ParameterGroupID, parameterGroupBuiltInParameterRow.BuiltInParameterID);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.ParameterGroupBuiltInParameter.ImportRow(parameterGroupBuiltInParameterRow);
                        
                        // Found again with the same pair after import and marked Added.
                        var addedRow = dashboardDSToUpdate.ParameterGroupBuiltInParameter.FindByParameterGroupIDBuiltInParameterID(parameterGroupBuiltInParameterRow.ParameterGroupID, parameterGroupBuiltInParameterRow.BuiltInParameterID);
                        dataRowFunctions.SetRowState(addedRow, DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(parameterGroupBuiltInParameterRow,updatedRow);
                    }
                }
            }

            // Default parameter group per parameter type, handled after ParameterGroup and
            // ParameterType.
            processTableNames.Add(dashboardDSWithLatestConstants.DefaultParameterGroupParameterType.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.DefaultParameterGroupParameterType.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.DefaultParameterGroupParameterType.Count != dashboardDSToUpdate.DefaultParameterGroupParameterType.Count))
            {
                foreach (DashboardDS.DefaultParameterGroupParameterTypeRow defaultParameterGroupParameterTypeRow in dashboardDSWithLatestConstants.DefaultParameterGroupParameterType)
                {
                    
                    // Rows are matched on the pair of ParameterGroupID and ParameterTypeID.
                    DashboardDS.DefaultParameterGroupParameterTypeRow updatedRow = dashboardDSToUpdate.DefaultParameterGroupParameterType.FindByParameterGroupIDParameterTypeID(defaultParameterGroupParameterTypeRow.ParameterGroupID, defaultParameterGroupParameterTypeRow.ParameterTypeID);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.DefaultParameterGroupParameterType.ImportRow(defaultParameterGroupParameterTypeRow);
                        
                        // Found again with the same pair after import and marked Added.
                        var addedRow = dashboardDSToUpdate.DefaultParameterGroupParameterType.FindByParameterGroupIDParameterTypeID(defaultParameterGroupParameterTypeRow.ParameterGroupID, defaultParameterGroupParameterTypeRow.ParameterTypeID);
                        dataRowFunctions.SetRowState(addedRow, DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(defaultParameterGroupParameterTypeRow,updatedRow);
                    }
                }
            }

            // Category disciplines are matched on ID and handled before
            // CategoryDisciplineCategory.
            processTableNames.Add(dashboardDSWithLatestConstants.CategoryDiscipline.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.CategoryDiscipline.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.CategoryDiscipline.Count != dashboardDSToUpdate.CategoryDiscipline.Count))
            {
                foreach (DashboardDS.CategoryDisciplineRow categoryDisciplineRow in dashboardDSWithLatestConstants.CategoryDiscipline)
                {
                    
                    DashboardDS.CategoryDisciplineRow updatedRow = dashboardDSToUpdate.CategoryDiscipline.FindByID(categoryDisciplineRow.ID);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.CategoryDiscipline.ImportRow(categoryDisciplineRow);
                        // Found again by ID after import and marked Added.
                        var addedRow = dashboardDSToUpdate.CategoryDiscipline.FindByID(categoryDisciplineRow.ID);
                        dataRowFunctions.SetRowState(addedRow, DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(categoryDisciplineRow,updatedRow);
                    }
                }
            }

            // This link table pairs category disciplines with categories and is handled after
            // both.
            processTableNames.Add(dashboardDSWithLatestConstants.CategoryDisciplineCategory.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.CategoryDisciplineCategory.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.CategoryDisciplineCategory.Count != dashboardDSToUpdate.CategoryDisciplineCategory.Count))
            {
                foreach (DashboardDS.CategoryDisciplineCategoryRow categoryDisciplineCategoryRow in dashboardDSWithLatestConstants.CategoryDisciplineCategory)
                {
                    
                    // Rows are matched on the pair of CategoryDisciplineID and CategoryID.
                    DashboardDS.CategoryDisciplineCategoryRow updatedRow = dashboardDSToUpdate.CategoryDisciplineCategory.FindByCategoryDisciplineIDCategoryID(categoryDisciplineCategoryRow.CategoryDisciplineID, categoryDisciplineCategoryRow.CategoryID);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.CategoryDisciplineCategory.ImportRow(categoryDisciplineCategoryRow);
                        
                        // Found again with the same pair after import and marked Added.
                        var addedRow = dashboardDSToUpdate.CategoryDisciplineCategory.FindByCategoryDisciplineIDCategoryID(categoryDisciplineCategoryRow.CategoryDisciplineID, categoryDisciplineCategoryRow.CategoryID);
                        dataRowFunctions.SetRowState(addedRow, DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(categoryDisciplineCategoryRow,updatedRow);
                    }
                }
            }

            // View detail levels are matched on ID.
            processTableNames.Add(dashboardDSWithLatestConstants.ViewDetailLevel.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.ViewDetailLevel.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.ViewDetailLevel.Count != dashboardDSToUpdate.ViewDetailLevel.Count))
            {
                foreach (DashboardDS.ViewDetailLevelRow viewDetailLevelRow in dashboardDSWithLatestConstants.ViewDetailLevel)
                {
                    
                    DashboardDS.ViewDetailLevelRow updatedRow = dashboardDSToUpdate.ViewDetailLevel.FindByID(viewDetailLevelRow.ID);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.ViewDetailLevel.ImportRow(viewDetailLevelRow);
                        // Found again by ID after import and marked Added.
                        var addedRow = dashboardDSToUpdate.ViewDetailLevel.FindByID(viewDetailLevelRow.ID);
                        dataRowFunctions.SetRowState(addedRow, DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(viewDetailLevelRow,updatedRow);
                    }
                }
            }

            // View disciplines are matched on ID.
            processTableNames.Add(dashboardDSWithLatestConstants.ViewDiscipline.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.ViewDiscipline.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.ViewDiscipline.Count != dashboardDSToUpdate.ViewDiscipline.Count))
            {
                foreach (DashboardDS.ViewDisciplineRow viewDisciplineRow in dashboardDSWithLatestConstants.ViewDiscipline)
                {
                    
                    DashboardDS.ViewDisciplineRow updatedRow = dashboardDSToUpdate.ViewDiscipline.FindByID(viewDisciplineRow.ID);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.ViewDiscipline.ImportRow(viewDisciplineRow);
                        // Found again by ID after import and marked Added.
                        var addedRow = dashboardDSToUpdate.ViewDiscipline.FindByID(viewDisciplineRow.ID);
                        dataRowFunctions.SetRowState(addedRow, DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(viewDisciplineRow,updatedRow);
                    }
                }
            }

            // Display styles are matched on ID.
            processTableNames.Add(dashboardDSWithLatestConstants.DisplayStyle.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.DisplayStyle.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.DisplayStyle.Count != dashboardDSToUpdate.DisplayStyle.Count))
            {
                foreach (DashboardDS.DisplayStyleRow displayStyleRow in dashboardDSWithLatestConstants.DisplayStyle)
                {
                    
                    DashboardDS.DisplayStyleRow updatedRow = dashboardDSToUpdate.DisplayStyle.FindByID(displayStyleRow.ID);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.DisplayStyle.ImportRow(displayStyleRow);
                        // Found again by ID after import and marked Added.
                        var addedRow = dashboardDSToUpdate.DisplayStyle.FindByID(displayStyleRow.ID);
                        dataRowFunctions.SetRowState(addedRow, DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(displayStyleRow,updatedRow);
                    }
                }
            }

            // View types are matched on ID.
            processTableNames.Add(dashboardDSWithLatestConstants.ViewType.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.ViewType.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.ViewType.Count != dashboardDSToUpdate.ViewType.Count))
            {
                foreach (DashboardDS.ViewTypeRow viewTypeRow in dashboardDSWithLatestConstants.ViewType)
                {
                    
                    DashboardDS.ViewTypeRow updatedRow = dashboardDSToUpdate.ViewType.FindByID(viewTypeRow.ID);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.ViewType.ImportRow(viewTypeRow);
                        // Found again by ID after import and marked Added.
                        var addedRow = dashboardDSToUpdate.ViewType.FindByID(viewTypeRow.ID);
                        dataRowFunctions.SetRowState(addedRow, DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(viewTypeRow,updatedRow);
                    }
                }
            }

            // Warning severities are matched on ID.
            processTableNames.Add(dashboardDSWithLatestConstants.WarningSeverity.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.WarningSeverity.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.WarningSeverity.Count != dashboardDSToUpdate.WarningSeverity.Count))
            {
                foreach (DashboardDS.WarningSeverityRow warningSeverityRow in dashboardDSWithLatestConstants.WarningSeverity)
                {
                    
                    DashboardDS.WarningSeverityRow updatedRow = dashboardDSToUpdate.WarningSeverity.FindByID(warningSeverityRow.ID);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.WarningSeverity.ImportRow(warningSeverityRow);
                        // Found again by ID after import and marked Added.
                        var addedRow = dashboardDSToUpdate.WarningSeverity.FindByID(warningSeverityRow.ID);
                        dataRowFunctions.SetRowState(addedRow, DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(warningSeverityRow,updatedRow);
                    }
                }
            }

            // External file reference types are matched on ID.
            processTableNames.Add(dashboardDSWithLatestConstants.ExternalFileReferenceType.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.ExternalFileReferenceType.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.ExternalFileReferenceType.Count != dashboardDSToUpdate.ExternalFileReferenceType.Count))
            {
                foreach (DashboardDS.ExternalFileReferenceTypeRow externalFileReferenceTypeRow in dashboardDSWithLatestConstants.ExternalFileReferenceType)
                {
                    
                    DashboardDS.ExternalFileReferenceTypeRow updatedRow = dashboardDSToUpdate.ExternalFileReferenceType.FindByID(externalFileReferenceTypeRow.ID);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.ExternalFileReferenceType.ImportRow(externalFileReferenceTypeRow);
                        // Found again by ID after import and marked Added.
                        var addedRow = dashboardDSToUpdate.ExternalFileReferenceType.FindByID(externalFileReferenceTypeRow.ID);
                        dataRowFunctions.SetRowState(addedRow, DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(externalFileReferenceTypeRow,updatedRow);
                    }
                }
            }

            // Path types are matched on ID.
            processTableNames.Add(dashboardDSWithLatestConstants.PathType.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.PathType.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.PathType.Count != dashboardDSToUpdate.PathType.Count))
            {
                foreach (DashboardDS.PathTypeRow pathTypeRow in dashboardDSWithLatestConstants.PathType)
                {
                    
                    DashboardDS.PathTypeRow updatedRow = dashboardDSToUpdate.PathType.FindByID(pathTypeRow.ID);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.PathType.ImportRow(pathTypeRow);
                        // Found again by ID after import and marked Added.
                        var addedRow = dashboardDSToUpdate.PathType.FindByID(pathTypeRow.ID);
                        dataRowFunctions.SetRowState(addedRow, DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(pathTypeRow,updatedRow);
                    }
                }
            }

            // Attachment types are matched on ID.
            processTableNames.Add(dashboardDSWithLatestConstants.AttachmentType.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.AttachmentType.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.AttachmentType.Count != dashboardDSToUpdate.AttachmentType.Count))
            {
                foreach (DashboardDS.AttachmentTypeRow attachmentTypeRow in dashboardDSWithLatestConstants.AttachmentType)
                {
                    
                    DashboardDS.AttachmentTypeRow updatedRow = dashboardDSToUpdate.AttachmentType.FindByID(attachmentTypeRow.ID);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.AttachmentType.ImportRow(attachmentTypeRow);
                        // Found again by ID after import and marked Added.
                        var addedRow = dashboardDSToUpdate.AttachmentType.FindByID(attachmentTypeRow.ID);
                        dataRowFunctions.SetRowState(addedRow, DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(attachmentTypeRow,updatedRow);
                    }
                }
            }

            // Linked file statuses are matched on ID.
            processTableNames.Add(dashboardDSWithLatestConstants.LinkedFileStatus.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.LinkedFileStatus.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.LinkedFileStatus.Count != dashboardDSToUpdate.LinkedFileStatus.Count))
            {
                foreach (DashboardDS.LinkedFileStatusRow linkedFileStatusRow in dashboardDSWithLatestConstants.LinkedFileStatus)
                {
                    
                    DashboardDS.LinkedFileStatusRow updatedRow = dashboardDSToUpdate.LinkedFileStatus.FindByID(linkedFileStatusRow.ID);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.LinkedFileStatus.ImportRow(linkedFileStatusRow);
                        // Found again by ID after import and marked Added.
                        var addedRow = dashboardDSToUpdate.LinkedFileStatus.FindByID(linkedFileStatusRow.ID);
                        dataRowFunctions.SetRowState(addedRow, DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(linkedFileStatusRow,updatedRow);
                    }
                }
            }

            // Model update statuses are matched on ID.
            processTableNames.Add(dashboardDSWithLatestConstants.ModelUpdatesStatus.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.ModelUpdatesStatus.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.ModelUpdatesStatus.Count != dashboardDSToUpdate.ModelUpdatesStatus.Count))
            {
                foreach (DashboardDS.ModelUpdatesStatusRow modelUpdatesStatusRow in dashboardDSWithLatestConstants.ModelUpdatesStatus)
                {
                    
                    DashboardDS.ModelUpdatesStatusRow updatedRow = dashboardDSToUpdate.ModelUpdatesStatus.FindByID(modelUpdatesStatusRow.ID);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.ModelUpdatesStatus.ImportRow(modelUpdatesStatusRow);
                        // Found again by ID after import and marked Added.
                        var addedRow = dashboardDSToUpdate.ModelUpdatesStatus.FindByID(modelUpdatesStatusRow.ID);
                        dataRowFunctions.SetRowState(addedRow, DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(modelUpdatesStatusRow,updatedRow);
                    }
                }
            }

            // From here on the lookup tables are keyed by TypeId instead of ID, so rows are
            // matched on TypeId.
            processTableNames.Add(dashboardDSWithLatestConstants.SpecTypeId.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.SpecTypeId.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.SpecTypeId.Count != dashboardDSToUpdate.SpecTypeId.Count))
            {
                foreach (DashboardDS.SpecTypeIdRow specTypeIdRow in dashboardDSWithLatestConstants.SpecTypeId)
                {
                    
                    // FindByTypeId returns null when no row in the target has this TypeId, which
                    // sends the row to import.
                    DashboardDS.SpecTypeIdRow updatedRow = dashboardDSToUpdate.SpecTypeId.FindByTypeId(specTypeIdRow.TypeId);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.SpecTypeId.ImportRow(specTypeIdRow);
                        // Found again by TypeId after import and marked Added.
                        dataRowFunctions.SetRowState(dashboardDSToUpdate.SpecTypeId.FindByTypeId(specTypeIdRow.TypeId), DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(specTypeIdRow,updatedRow);
                    }
                }
            }

            // Unit TypeId rows, handled before both link tables that use them.
            processTableNames.Add(dashboardDSWithLatestConstants.UnitTypeId.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.UnitTypeId.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.UnitTypeId.Count != dashboardDSToUpdate.UnitTypeId.Count))
            {
                foreach (DashboardDS.UnitTypeIdRow unitTypeIdRow in dashboardDSWithLatestConstants.UnitTypeId)
                {
                    
                    DashboardDS.UnitTypeIdRow updatedRow = dashboardDSToUpdate.UnitTypeId.FindByTypeId(unitTypeIdRow.TypeId);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.UnitTypeId.ImportRow(unitTypeIdRow);
                        // Found again by TypeId after import and marked Added.
                        dataRowFunctions.SetRowState(dashboardDSToUpdate.UnitTypeId.FindByTypeId(unitTypeIdRow.TypeId), DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(unitTypeIdRow,updatedRow);
                    }
                }
            }

            // Symbol TypeId rows, handled before UnitTypeIdSymbolTypeId.
            processTableNames.Add(dashboardDSWithLatestConstants.SymbolTypeId.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.SymbolTypeId.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.SymbolTypeId.Count != dashboardDSToUpdate.SymbolTypeId.Count))
            {
                foreach (DashboardDS.SymbolTypeIdRow symbolTypeIdRow in dashboardDSWithLatestConstants.SymbolTypeId)
                {
                    
                    DashboardDS.SymbolTypeIdRow updatedRow = dashboardDSToUpdate.SymbolTypeId.FindByTypeId(symbolTypeIdRow.TypeId);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.SymbolTypeId.ImportRow(symbolTypeIdRow);
                        // Found again by TypeId after import and marked Added.
                        dataRowFunctions.SetRowState(dashboardDSToUpdate.SymbolTypeId.FindByTypeId(symbolTypeIdRow.TypeId), DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(symbolTypeIdRow,updatedRow);
                    }
                }
            }

            // This link table pairs spec TypeId values with unit TypeId values and is handled
            // after both.
            processTableNames.Add(dashboardDSWithLatestConstants.SpecTypeIdUnitTypeId.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.SpecTypeIdUnitTypeId.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.SpecTypeIdUnitTypeId.Count != dashboardDSToUpdate.SpecTypeIdUnitTypeId.Count))
            {
                foreach (DashboardDS.SpecTypeIdUnitTypeIdRow specTypeIdUnitTypeIdRow in dashboardDSWithLatestConstants.SpecTypeIdUnitTypeId)
                {
                    
                    // Rows are matched on the pair of SpecTypeId and UnitTypeId.
                    DashboardDS.SpecTypeIdUnitTypeIdRow updatedRow = dashboardDSToUpdate.SpecTypeIdUnitTypeId.FindBySpecTypeIdUnitTypeId(specTypeIdUnitTypeIdRow.SpecTypeId, specTypeIdUnitTypeIdRow.UnitTypeId);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.SpecTypeIdUnitTypeId.ImportRow(specTypeIdUnitTypeIdRow);
                        
                        // Found again with the same pair after import and marked Added.
                        var addedRow = dashboardDSToUpdate.SpecTypeIdUnitTypeId.FindBySpecTypeIdUnitTypeId(specTypeIdUnitTypeIdRow.SpecTypeId, specTypeIdUnitTypeIdRow.UnitTypeId);
                        dataRowFunctions.SetRowState(addedRow, DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(specTypeIdUnitTypeIdRow,updatedRow);
                    }
                }
            }

            // This link table pairs unit TypeId values with symbol TypeId values and is handled
            // after both.
            processTableNames.Add(dashboardDSWithLatestConstants.UnitTypeIdSymbolTypeId.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.UnitTypeIdSymbolTypeId.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.UnitTypeIdSymbolTypeId.Count != dashboardDSToUpdate.UnitTypeIdSymbolTypeId.Count))
            {
                foreach (DashboardDS.UnitTypeIdSymbolTypeIdRow unitTypeIdSymbolTypeIdRow in dashboardDSWithLatestConstants.UnitTypeIdSymbolTypeId)
                {
                    
                    // Rows are matched on the pair of UnitTypeId and SymbolTypeId.
                    DashboardDS.UnitTypeIdSymbolTypeIdRow updatedRow = dashboardDSToUpdate.UnitTypeIdSymbolTypeId.FindByUnitTypeIdSymbolTypeId(unitTypeIdSymbolTypeIdRow.UnitTypeId, unitTypeIdSymbolTypeIdRow.SymbolTypeId);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.UnitTypeIdSymbolTypeId.ImportRow(unitTypeIdSymbolTypeIdRow);
                        // Found again with the same pair after import and marked Added.
                        var addedRow = dashboardDSToUpdate.UnitTypeIdSymbolTypeId.FindByUnitTypeIdSymbolTypeId(unitTypeIdSymbolTypeIdRow.UnitTypeId, unitTypeIdSymbolTypeIdRow.SymbolTypeId);
                        dataRowFunctions.SetRowState(addedRow, DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(unitTypeIdSymbolTypeIdRow,updatedRow);
                    }
                }
            }

            // Group TypeId rows, handled before the two link tables that use group TypeId values.
            processTableNames.Add(dashboardDSWithLatestConstants.GroupTypeId.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.GroupTypeId.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.GroupTypeId.Count != dashboardDSToUpdate.GroupTypeId.Count))
            {
                foreach (DashboardDS.GroupTypeIdRow groupTypeIdRow in dashboardDSWithLatestConstants.GroupTypeId)
                {
                    
                    DashboardDS.GroupTypeIdRow updatedRow = dashboardDSToUpdate.GroupTypeId.FindByTypeId(groupTypeIdRow.TypeId);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.GroupTypeId.ImportRow(groupTypeIdRow);
                        // Found again by TypeId after import and marked Added.
                        dataRowFunctions.SetRowState(dashboardDSToUpdate.GroupTypeId.FindByTypeId(groupTypeIdRow.TypeId), DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(groupTypeIdRow,updatedRow);
                    }
                }
            }

            // Default group per spec TypeId, handled after GroupTypeId and SpecTypeId.
            processTableNames.Add(dashboardDSWithLatestConstants.DefaultGroupTypeIdSpecTypeId.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.DefaultGroupTypeIdSpecTypeId.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.DefaultGroupTypeIdSpecTypeId.Count != dashboardDSToUpdate.DefaultGroupTypeIdSpecTypeId.Count))
            {
                foreach (DashboardDS.DefaultGroupTypeIdSpecTypeIdRow defaultGroupTypeIdSpecTypeIdRow in dashboardDSWithLatestConstants.DefaultGroupTypeIdSpecTypeId)
                {
                    
                    // The lookup takes the spec TypeId first and the group TypeId second, the
                    // order of the generated finder's parameters.
                    DashboardDS.DefaultGroupTypeIdSpecTypeIdRow updatedRow = dashboardDSToUpdate.DefaultGroupTypeIdSpecTypeId.FindBySpecTypeIdTypeIdGroupTypeIdTypeId(defaultGroupTypeIdSpecTypeIdRow.SpecTypeIdTypeId, defaultGroupTypeIdSpecTypeIdRow.GroupTypeIdTypeId);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.DefaultGroupTypeIdSpecTypeId.ImportRow(defaultGroupTypeIdSpecTypeIdRow);
                        
                        // Found again with the same pair in the same order after import and marked
                        // Added.
                        var addedRow = dashboardDSToUpdate.DefaultGroupTypeIdSpecTypeId.FindBySpecTypeIdTypeIdGroupTypeIdTypeId(defaultGroupTypeIdSpecTypeIdRow.SpecTypeIdTypeId, defaultGroupTypeIdSpecTypeIdRow.GroupTypeIdTypeId);
                        dataRowFunctions.SetRowState(addedRow, DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(defaultGroupTypeIdSpecTypeIdRow,updatedRow);
                    }
                }
            }

            // Parameter TypeId rows, handled before the two link tables that use them.
            processTableNames.Add(dashboardDSWithLatestConstants.ParameterTypeId.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.ParameterTypeId.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.ParameterTypeId.Count != dashboardDSToUpdate.ParameterTypeId.Count))
            {
                foreach (DashboardDS.ParameterTypeIdRow parameterTypeIdRow in dashboardDSWithLatestConstants.ParameterTypeId)
                {
                    
                    DashboardDS.ParameterTypeIdRow updatedRow = dashboardDSToUpdate.ParameterTypeId.FindByTypeId(parameterTypeIdRow.TypeId);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.ParameterTypeId.ImportRow(parameterTypeIdRow);
                        // Found again by TypeId after import and marked Added.
                        dataRowFunctions.SetRowState(dashboardDSToUpdate.ParameterTypeId.FindByTypeId(parameterTypeIdRow.TypeId), DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(parameterTypeIdRow,updatedRow);
                    }
                }
            }

            // This link table pairs group TypeId values with parameter TypeId values.
            processTableNames.Add(dashboardDSWithLatestConstants.GroupTypeIdParameterTypeId.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.GroupTypeIdParameterTypeId.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.GroupTypeIdParameterTypeId.Count != dashboardDSToUpdate.GroupTypeIdParameterTypeId.Count))
            {
                foreach (DashboardDS.GroupTypeIdParameterTypeIdRow groupTypeIdParameterTypeIdRow in dashboardDSWithLatestConstants.GroupTypeIdParameterTypeId)
                {
                    
                    // Rows are matched on the pair of group TypeId and parameter TypeId.
                    DashboardDS.GroupTypeIdParameterTypeIdRow updatedRow = dashboardDSToUpdate.GroupTypeIdParameterTypeId.FindByGroupTypeIdTypeIdParameterTypeIdTypeId(groupTypeIdParameterTypeIdRow.GroupTypeIdTypeId, groupTypeIdParameterTypeIdRow.ParameterTypeIdTypeId);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.GroupTypeIdParameterTypeId.ImportRow(groupTypeIdParameterTypeIdRow);
                        
                        // Found again with the same pair after import and marked Added.
                        var addedRow = dashboardDSToUpdate.GroupTypeIdParameterTypeId.FindByGroupTypeIdTypeIdParameterTypeIdTypeId(groupTypeIdParameterTypeIdRow.GroupTypeIdTypeId, groupTypeIdParameterTypeIdRow.ParameterTypeIdTypeId);
                        dataRowFunctions.SetRowState(addedRow, DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(groupTypeIdParameterTypeIdRow,updatedRow);
                    }
                }
            }

            // This link table pairs categories with parameter TypeId values and is handled after
            // Category and ParameterTypeId.
            processTableNames.Add(dashboardDSWithLatestConstants.CategoryParameterTypeId.TableName);
            if (acceptExistingChangesOnTablesFirst == true)
            {
                dashboardDSToUpdate.CategoryParameterTypeId.AcceptChanges();
            }
            
            if ((forceDetailedSynchComparison == true) || (dashboardDSWithLatestConstants.CategoryParameterTypeId.Count != dashboardDSToUpdate.CategoryParameterTypeId.Count))
            {
                foreach (DashboardDS.CategoryParameterTypeIdRow categoryParameterTypeIdRow in dashboardDSWithLatestConstants.CategoryParameterTypeId)
                {
                    
                    // Rows are matched on the pair of CategoryID and parameter TypeId.
                    DashboardDS.CategoryParameterTypeIdRow updatedRow = dashboardDSToUpdate.CategoryParameterTypeId.FindByCategoryIDParameterTypeIdTypeId(categoryParameterTypeIdRow.CategoryID, categoryParameterTypeIdRow.ParameterTypeIdTypeId);
                    if (updatedRow == null)
                    {
                        // Row being updated does not exist so import row (latest row data will be in row being updated).
                        dashboardDSToUpdate.CategoryParameterTypeId.ImportRow(categoryParameterTypeIdRow);
                        
                        // Found again with the same pair after import and marked Added.
                        var addedRow = dashboardDSToUpdate.CategoryParameterTypeId.FindByCategoryIDParameterTypeIdTypeId(categoryParameterTypeIdRow.CategoryID, categoryParameterTypeIdRow.ParameterTypeIdTypeId);
                        dataRowFunctions.SetRowState(addedRow, DataRowState.Added);
                    }
                    else
                    {
                        // Only update changed fields so that we don't overwite changes in case row was already changed in updatedDataTable.
                        Common.DataTableProcessor().UpdateOnlyChangedRowFields(categoryParameterTypeIdRow,updatedRow);
                    }
                }
            }

            // Runs after every table has been handled, so a table added to the constants list
            // without its own block here makes every synchronization throw. The target data set
            // keeps the changes already made before the exception.
            ValidateAllConstantsTablesProcessed(processTableNames);
        }
    }
}
