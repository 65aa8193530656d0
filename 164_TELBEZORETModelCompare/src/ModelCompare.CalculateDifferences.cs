/*
 * Compares two snapshot datasets of a Revit project file and builds the data for displaying that
 * comparison. CalculateDifferences first trims the old snapshot in parallel, then insists that
 * each side holds exactly one file snapshot with one matching schema record. It then aligns the
 * shared key values and returns the row-level differences, reporting any failure and returning
 * false with an empty result. CreateRevitFileTree reads a single snapshot dataset into a list of
 * top-level comparison nodes and then sets a result on each child node. The two
 * DeleteChildRowsIteratively overloads remove a row together with all of its descendants.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Util.DataSetTools;

namespace TELBEZO.RET.ModelCompare
{
   internal partial class ModelCompare
   {
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal void DeleteChildRowsIteratively(DataRow[] dataRows)
      {
         if (dataRows == null)
            throw new ArgumentNullException("dataRows");

         // Walks the array from last to first and hands each row to the single-row overload, so
         // every row is removed along with its descendants.
         for (int ii = dataRows.Length - 1; ii > -1; ii--)
            DeleteChildRowsIteratively(dataRows[ii]);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal void DeleteChildRowsIteratively(DataRow dataRow)
      {
         if (dataRow == null)
            throw new ArgumentNullException("dataRow");

         // Recurses through every child relation of the row's table before deleting the row
         // itself, so descendants at any depth are marked deleted first; a row with no children is
         // simply deleted.
         foreach (DataRelation dataRelation in dataRow.Table.ChildRelations)
            foreach (DataRow chilRow in dataRow.GetChildRows(dataRelation))
               DeleteChildRowsIteratively(chilRow);

         dataRow.Delete();
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool CalculateDifferences(DashboardDS newSnapshot, DashboardDS oldSnapshot, out DashboardDS differences)
      {
         // Stays true unless the try block below throws.
         bool returnVal = true;
         // Assigned before the null checks so the out parameter is set on every path; the null
         // checks throw before the try block, so those exceptions reach the caller instead of
         // producing a false return.
         differences = new DashboardDS();

         if (newSnapshot == null)
            throw new ArgumentNullException("newSnapshot");
         if (oldSnapshot == null)
            throw new ArgumentNullException("oldSnapshot");

         /**************************************
          * Remove any snapshots that already exist in the newSnapshot from the oldSnapshot
          **************************************/

         try
         {
            // Runs both trimming steps at the same time. Any exception they throw arrives wrapped
            // in an AggregateException and is handled by the catch block. The record counts tested
            // below are the counts left after this trimming.
            Parallel.Invoke(() => DeleteSnapshotsFromOldDatabaseExistingInNewDatabase(newSnapshot, oldSnapshot),
                            () => DeleteUnknownProjects(newSnapshot, oldSnapshot));

            /**************************************
             * One ProjectFileSnapshot record in the oldSnapshot
             * One ProjectFileSnapshot record in the newSnapshot
             **************************************/
            if (oldSnapshot.ProjectFileSnapshot.Count == 1 && newSnapshot.ProjectFileSnapshot.Count == 1)
            {
               // The schema checks only happen when each side has exactly one file snapshot.
               // Comparing rows is only attempted when both sides carry exactly one schema record
               // with the same version.
               if(newSnapshot.SchemaData.Count != 1)
                  throw new DataException("The new snapshot data has an SchemaData record count other than one, which is invalid.");
               if (oldSnapshot.SchemaData.Count != 1)
                  throw new DataException("The old snapshot data has an SchemaData record count other than one, which is invalid.");
               if (newSnapshot.SchemaData[0].CurrentSchemaVersion != oldSnapshot.SchemaData[0].CurrentSchemaVersion)
                  throw new DataException("The new snapshot data has a different schema version than the previous snapshot, time to write integrators to help process them.");

               // Synchronize the constants tables of both snapshots
               ConstantsTablesFunctions constantsTablesFunctions = new ConstantsTablesFunctions();
               // Runs before the key rewrite and the difference pass, so both snapshots go into
               // the comparison with synchronized constants tables.
               constantsTablesFunctions.SynchronizeConstantsTables(newSnapshot, oldSnapshot, false, false);

               // Constraints are switched off so the primary keys of the file row and the file
               // snapshot row can be overwritten. Re-enabling them validates the dataset again.
               oldSnapshot.EnforceConstraints = false;
               // Gives the single old file row and the single old file snapshot row the same IDs
               // as their counterparts in the new snapshot, so rows keyed by them can be matched
               // across the two sets.
               oldSnapshot.ProjectFile[0].ID = newSnapshot.ProjectFile[0].ID;
               oldSnapshot.ProjectFileSnapshot[0].ID = newSnapshot.ProjectFileSnapshot[0].ID;
               oldSnapshot.EnforceConstraints = true;
               // Commits the rewritten IDs, which returns the edited rows to the Unchanged state
               // before the old snapshot is compared.
               oldSnapshot.AcceptChanges();

               List<string> constantsTableNames = constantsTablesFunctions.GetAllConstantsTableNames();

               DataSetFunctions datasetFunctions = new DataSetFunctions(Common.GetDataSetFunctionsResultList());
               // The old snapshot is passed first and the new one second. The constants table
               // names are passed along to the difference calculation, and the result is cast back
               // to DashboardDS.
               differences = (DashboardDS)datasetFunctions.GetDifferences(oldSnapshot, newSnapshot, false, constantsTableNames);
            }
               /**************************************
                * No ProjectFileSnapshot records in the oldSnapshot
                **************************************/
            else if (oldSnapshot.ProjectFileSnapshot.Count == 0)
               throw new InvalidDataException("There is no Revit file snapshot information included in the previous snapshot info so no comparison could be made.");
               /**************************************
                * More than one ProjectFileSnapshot records in the oldSnapshot
                **************************************/
            else if (oldSnapshot.ProjectFileSnapshot.Count > 1)
               throw new InvalidDataException("There is more than one Revit file snapshot information included in the previous snapshot info.  This scenario was unexpected.");
               /**************************************
                * No ProjectFileSnapshot records in the newSnapshot
                **************************************/
            else if (newSnapshot.ProjectFileSnapshot.Count == 0)
               throw new InvalidDataException("There is no Revit file snapshot information included in the new snapshot info so no comparison could be made.");
               /**************************************
                * More than one ProjectFileSnapshot records in the newSnapshot
                **************************************/
            else if (newSnapshot.ProjectFileSnapshot.Count > 1)
               throw new InvalidDataException("There is more than one Revit file snapshot information included in the new snapshot info.  This scenario was unexpected.");
         }
         catch (Exception e)
         {
            // On any failure the partly built result is replaced with an empty dataset, so callers
            // never receive half-calculated differences.
            differences = new DashboardDS();
            returnVal = false;
            e.ReportException("Error occurred while attempting to calculate the differences between two sets data.");
         }

         return returnVal;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      private DataRowVersion GetValidDataRowVersion(DataRow dataRow)
      {
         // A deleted row only exposes its Original version; reading Current values from it would
         // throw. All other states use Current.
         return dataRow.RowState == DataRowState.Deleted || dataRow.RowState == DataRowState.Detached
                   ? DataRowVersion.Original
                   : DataRowVersion.Current;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal List<ComparisonNode> CreateRevitFileTree(DashboardDS srcSnapshot, List<BuiltInCategory> selectedExclusions, List<BuiltInCategory> defaultExclusions)
      {
         if (srcSnapshot == null)
            throw new ArgumentNullException("srcSnapshot");

         // Single throws unless the table holds exactly one row, so the tree can only be built for
         // a one-file snapshot.
         DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow = srcSnapshot.ProjectFileSnapshot.Single();
         List<ComparisonNode> returnVal = new List<ComparisonNode>();
         ComparisonNode comparisonNode;

         comparisonNode = CreateComparisonNode("Full File Path", string.Empty,
                                               projectFileSnapshotRow,
                                               srcSnapshot.ProjectFileSnapshot.FullFileNameColumn.ColumnName);
         // Reduces both sides to their directory, for example "X\Y\file.rvt" becomes "X\Y".
         // Because of this, a renamed file in the same folder does not show as a change here.
         comparisonNode.LeftValue = Path.GetDirectoryName(comparisonNode.LeftValue);
         comparisonNode.RightValue = Path.GetDirectoryName(comparisonNode.RightValue);
         // Directory names are compared case-sensitively.
         comparisonNode.ComparisonResult = CompareValues(comparisonNode.LeftValue, comparisonNode.RightValue, ignoreCase: false);
         returnVal.Add(comparisonNode);

         comparisonNode = CreateComparisonNode("Last Saved Timestamp", string.Empty,
                                               projectFileSnapshotRow,
                                               srcSnapshot.ProjectFileSnapshot.LastSaveTimeColumn.ColumnName);
         // Both timestamps are parsed with DateTime.Parse under the current culture, so a value
         // that cannot be parsed throws here. The comparison is then done on DateTime values
         // rather than on the text.
         DateTime leftTime = DateTime.Parse(comparisonNode.LeftValue);
         DateTime rightTime = DateTime.Parse(comparisonNode.RightValue);
         comparisonNode.ComparisonResult = CompareValues(leftTime, rightTime);
         returnVal.Add(comparisonNode);

         DashboardDS.ProjectFileRow projectFileRow = srcSnapshot.ProjectFile.Single();
         returnVal.Add(CreateComparisonNode("Last Saved With Revit Version", string.Empty,
                                            projectFileRow,
                                            srcSnapshot.ProjectFile.LastSavedWithRevitVersionColumn.ColumnName, true));

         // Fetches the same single row again; Single still enforces the one-row rule.
         projectFileSnapshotRow = srcSnapshot.ProjectFileSnapshot.Single();
         returnVal.Add(CreateComparisonNode("Recorded With Revit Version", string.Empty,
                                            projectFileSnapshotRow,
                                            srcSnapshot.ProjectFileSnapshot.RecordedWithRevitVersionColumn.ColumnName, true));

         // Builds a filter expression such as Name='Build' from the column name. When no parameter
         // matches, the node is left out; when several match, only the first is used.
         DataRow[] projectInfoParameterRow = srcSnapshot.ProjectInfoParameter.Select(srcSnapshot.ProjectInfoParameter.NameColumn.ColumnName + "='Build'");
         if (projectInfoParameterRow.Length != 0)
            returnVal.Add(CreateComparisonNode("Build", string.Empty,
                                               projectInfoParameterRow[0],
                                               srcSnapshot.ProjectInfoParameter.ValueAsStringColumn.ColumnName));

         // Same lookup pattern as Build, applied to the Client parameter.
         projectInfoParameterRow = srcSnapshot.ProjectInfoParameter.Select(srcSnapshot.ProjectInfoParameter.NameColumn.ColumnName + "='Client'");
         if (projectInfoParameterRow.Length != 0)
            returnVal.Add(CreateComparisonNode("Client", string.Empty,
                                               projectInfoParameterRow[0],
                                               srcSnapshot.ProjectInfoParameter.ValueAsStringColumn.ColumnName));

         // Same lookup pattern, applied to the Project Name parameter.
         projectInfoParameterRow = srcSnapshot.ProjectInfoParameter.Select(srcSnapshot.ProjectInfoParameter.NameColumn.ColumnName + "='Project Name'");
         if (projectInfoParameterRow.Length != 0)
            returnVal.Add(CreateComparisonNode("Project Name", string.Empty,
                                               projectInfoParameterRow[0],
                                               srcSnapshot.ProjectInfoParameter.ValueAsStringColumn.ColumnName));

         // Same lookup pattern, applied to the Project Number parameter.
         projectInfoParameterRow = srcSnapshot.ProjectInfoParameter.Select(srcSnapshot.ProjectInfoParameter.NameColumn.ColumnName + "='Project Number'");
         if (projectInfoParameterRow.Length != 0)
            returnVal.Add(CreateComparisonNode("Project Number", string.Empty,
                                               projectInfoParameterRow[0],
                                               srcSnapshot.ProjectInfoParameter.ValueAsStringColumn.ColumnName));

         // The model categories loaded from the snapshot are shared by the loadable and system
         // family queries. Those two queries differ only in the isLoadable flag.
         List<BuiltInCategory> modelCategories = RevitCategoryFunctions.LoadRevitModelCategories(srcSnapshot);
         DashboardDS.ProjectFamilyInstanceDataTable projectFamilyInstances =
            FilterRevitFamilyInstancesForComparison(srcSnapshot, srcSnapshot.ProjectFamilyInstance, modelCategories, new List<string>(), new List<string>(), isLoadable : true, isInPlace: false);
         returnVal.Add(CreateComparisonNode("Loadable Families", string.Empty,
                                            projectFamilyInstances));
         projectFamilyInstances = FilterRevitFamilyInstancesForComparison(srcSnapshot, srcSnapshot.ProjectFamilyInstance, modelCategories, new List<string>(), new List<string>(), isLoadable : false, isInPlace:false);
         returnVal.Add(CreateComparisonNode("System Families", string.Empty,
                                            projectFamilyInstances));

         // This is the only query here that receives the caller's selectedExclusions.
         DashboardDS.ProjectFamilyDataTable projectFamilies = FilterRevitFamiliesForComparison(srcSnapshot, srcSnapshot.ProjectFamily, selectedExclusions);
         returnVal.Add(CreateComparisonNode("Families", string.Empty,
                                            projectFamilies));

         // The category list is replaced with views only, and Legend view types are excluded. The
         // same two lists are reused by the System Sheets query below, which differs only in
         // isInPlace.
         modelCategories = new List<BuiltInCategory>();
         modelCategories.Add(BuiltInCategory.OST_Views);
         List<string> excludeViewType = new List<string>();
         excludeViewType.Add(ViewType.Legend.ToString());
         projectFamilyInstances = FilterRevitFamilyInstancesForComparison(srcSnapshot, srcSnapshot.ProjectFamilyInstance, modelCategories, new List<string>(), excludeViewType, isLoadable:false, isInPlace: true);
         returnVal.Add(CreateComparisonNode("In-Place Sheets", string.Empty,
                                            projectFamilyInstances));

         returnVal.Add(CreateComparisonNode("Project Schedules", string.Empty,
                                            srcSnapshot.ProjectScheduleDefinition));
         projectFamilyInstances = FilterRevitFamilyInstancesForComparison(srcSnapshot, srcSnapshot.ProjectFamilyInstance, modelCategories, new List<string>(), excludeViewType, isLoadable:false, isInPlace: false);
         returnVal.Add(CreateComparisonNode("System Sheets", string.Empty,
                                            projectFamilyInstances));
         // Each of the remaining category-filtered nodes starts from a fresh list holding just the
         // categories it queries.
         modelCategories = new List<BuiltInCategory>();
         modelCategories.Add(BuiltInCategory.OST_Levels);
         returnVal.Add(CreateComparisonNode(srcSnapshot, srcSnapshot.ProjectFamilyInstance, "Levels", string.Empty,
                                            modelCategories, false));
         returnVal.Add(CreateComparisonNode("Revit Groups", string.Empty,
                                            srcSnapshot.ProjectGroupInstance));
         modelCategories = new List<BuiltInCategory>();
         // These three categories are given as raw numeric values cast to BuiltInCategory rather
         // than as named members.
         modelCategories.Add((BuiltInCategory)(-2000700));
         modelCategories.Add((BuiltInCategory)(-2008104));
         modelCategories.Add((BuiltInCategory)(-2008111));
         returnVal.Add(CreateComparisonNode(srcSnapshot, srcSnapshot.ProjectFamilyInstance, "Linked files and Room / Area Sets", string.Empty,
                                            modelCategories, false));
         // The project phase table is passed directly, with no category filter.
         returnVal.Add(CreateComparisonNode(srcSnapshot, "Project Phases", string.Empty, srcSnapshot.ProjectPhase));
         modelCategories = new List<BuiltInCategory>();
         modelCategories.Add(BuiltInCategory.OST_Grids);
         returnVal.Add(CreateComparisonNode(srcSnapshot, srcSnapshot.ProjectFamilyInstance, "Topography", string.Empty,
                                            modelCategories, false));
         modelCategories = new List<BuiltInCategory>();
         modelCategories.Add(BuiltInCategory.OST_Levels);
         returnVal.Add(CreateComparisonNode(srcSnapshot, srcSnapshot.ProjectFamilyInstance, "Project Base Points", string.Empty,
                                            modelCategories, true));

         //For every node, evaluate the result of comparing LeftValue and RightValue
         foreach (ComparisonNode node in returnVal)
            foreach (ComparisonNode childNode in node.Nodes)
               childNode.ComparisonResult = EvaluateNodeValues(childNode);

         return returnVal;
      }
   }
}
