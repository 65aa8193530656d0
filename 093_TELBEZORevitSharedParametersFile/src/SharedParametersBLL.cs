/*
 * Compares and merges shared-parameter data held in typed DataSets. Merge works on a copy of the
 * target. It matches each source parameter by name, then by GUID, records differing matches as
 * conflicts, and adds unmatched parameters with their groups renumbered for the target.
 * CompareSharedParametersFiles runs Merge in both directions to find parameters unique to each
 * side. It then matches groups by name and ID, and parameters by field values, to fill a common
 * set. The two report methods render groups or parameters as sorted, space-padded text columns. An
 * instance can only be created with the key Common accepts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.SharedParametersFileTools
{
    public class SharedParametersBLL
    {   
        #region Public Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SharedParametersBLL(string authorizationKey)
        {
            // Construction throws unless the key passes the shared check, so no instance exists
            // without it.
            Common.ValidateAuthorizationKey(authorizationKey);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SharedParametersFileDS Merge(SharedParametersFileDS MergeFrom, string MergeFromDescription, SharedParametersFileDS MergeTo, string MergeToDescription, ParameterConflictDS ConflictsFound, SharedParametersFileDS FromDataSuccessfullyMerged)
        {
            // MergeTo itself is never altered, because all additions go into a copy that is
            // returned. ConflictsFound and FromDataSuccessfullyMerged are outputs filled by the
            // caller-supplied objects.
            if (MergeFrom == null) throw new ArgumentNullException("MergeFrom");
            if (string.IsNullOrEmpty(MergeFromDescription)) throw new ArgumentNullException("MergeFromDescription");
            if (MergeTo == null) throw new ArgumentNullException("MergeTo");
            if (string.IsNullOrEmpty(MergeToDescription)) throw new ArgumentNullException("MergeToDescription");
            if (ConflictsFound == null) throw new ArgumentNullException("ConflictsFound");
            if (FromDataSuccessfullyMerged == null) throw new ArgumentNullException("FromDataSuccessfullyMerged");

            // Both outputs are emptied first, so they describe only this merge.
            ConflictsFound.Clear();
            FromDataSuccessfullyMerged.Clear();
            
            SharedParametersFileDS retDS = ((SharedParametersFileDS)MergeTo.Copy());

            DataRow[] dtrArray;
            SharedParametersFileDS.ParameterRow TestRow = null;
            string Comparison = string.Empty;
            bool NewParameter = true;

            foreach (SharedParametersFileDS.ParameterRow MergeFromRow in MergeFrom.Parameter.Rows)
            {
                TestRow = null;
                NewParameter = true;

                // Get parameter with same name
                string NameToCompare = MergeFromRow.Name;
                // Single quotes are doubled to escape them inside the DataTable.Select filter. For
                // example, a name O'Brien becomes the filter Name='O''Brien'.
                if (MergeFromRow.Name.Contains("'"))
                {
                    NameToCompare = MergeFromRow.Name.Replace("'", "''");
                }
                // A match by name takes priority. The GUID is only tried when no target parameter
                // has the same name, and only the first matching row is used.
                dtrArray = retDS.Parameter.Select("Name='" + NameToCompare + "'");
                if (dtrArray.Length > 0)
                {
                    TestRow = (SharedParametersFileDS.ParameterRow)dtrArray[0];
                }
                else
                {
                    // Get parameter with same GUID
                    dtrArray = retDS.Parameter.Select("GUID='" + MergeFromRow.GUID.Replace("'", "''") + "'");
                    if (dtrArray.Length > 0)
                    {
                        TestRow = (SharedParametersFileDS.ParameterRow)dtrArray[0];
                    }
                }
                
                // A matched parameter is never added or overwritten. When its fields differ, the
                // difference is only reported as a conflict.
                if (TestRow != null)
                {
                    // MATCH FOUND
                    NewParameter = false;
                    
                    //Same parameter?
                    if (!AreParamsIdentical(MergeFromRow, TestRow, ref Comparison))
                    {
                        // Each conflict row carries both sides' field values, labelled with the
                        // descriptions the caller passed in.
                        ParameterConflictDS.ParameterConflictRow ConflictRow = ConflictsFound.ParameterConflict.NewParameterConflictRow();
                        ConflictRow.ConflictDescription = Comparison;
                        
                        ConflictRow.MergeFromDataCategory = MergeFromRow.DataCategory;
                        ConflictRow.MergeFromDataType = MergeFromRow.DataType;
                        ConflictRow.MergeFromDescription = MergeFromDescription;
                        ConflictRow.MergeFromGroupID = MergeFromRow.GroupID;
                        ConflictRow.MergeFromGUID = MergeFromRow.GUID;
                        ConflictRow.MergeFromName = MergeFromRow.Name;
                        ConflictRow.MergeFromVisible = MergeFromRow.Visible;
                        ConflictRow.MergeFromTooltipText = MergeFromRow.TooltipText;
                        ConflictRow.MergeFromUserModifiable = MergeFromRow.UserModifiable;

                        ConflictRow.MergeIntoDataCategory = TestRow.DataCategory;
                        ConflictRow.MergeIntoDataType = TestRow.DataType;
                        ConflictRow.MergeIntoDescription = MergeToDescription;
                        ConflictRow.MergeIntoGroupID = TestRow.GroupID;
                        ConflictRow.MergeIntoGUID = TestRow.GUID;
                        ConflictRow.MergeIntoName = TestRow.Name;
                        ConflictRow.MergeIntoVisible = TestRow.Visible;
                        ConflictRow.MergeIntoTooltipText = TestRow.TooltipText;
                        ConflictRow.MergeIntoUserModifiable = TestRow.UserModifiable;

                        ConflictsFound.ParameterConflict.AddParameterConflictRow(ConflictRow);
                    }
                }

                if (NewParameter)
                {
                    // NO EXISTING MATCH, MERGE IN NEW PARAMETER                     	                    
                    SharedParametersFileDS.ParameterRow NewRow = retDS.Parameter.NewParameterRow();
                                        
                    // Copying ItemArray brings the source GroupID along. That ID is replaced next,
                    // because a source group ID need not mean the same group in the target.
                    NewRow.ItemArray = MergeFromRow.ItemArray;
                    // The group is resolved by name in the merged copy, and added with a fresh ID
                    // when the copy has no group of that name.
                    SharedParametersFileDS.GroupRow NewGroup = GetOrAddGroupRowFromSharedDS(MergeFromRow, MergeFrom, retDS);
                    NewRow.GroupID = NewGroup.ID;

                    // New to SPF File -> Merge In
                    retDS.Parameter.AddParameterRow(NewRow);

                    // A group is recorded in the merged-data output once, even when several new
                    // parameters belong to it.
                    if (FromDataSuccessfullyMerged.Group.FindByID(NewGroup.ID) == null)
                    {
                        // New to merge in -> Add it
                        FromDataSuccessfullyMerged.Group.ImportRow(NewGroup);
                    }
                    // ImportRow copies the row as it now stands, so the output holds the remapped
                    // GroupID.
                    FromDataSuccessfullyMerged.Parameter.ImportRow(NewRow);
                }
            }

            // AcceptChanges marks the rows added during the merge as unchanged, so the returned
            // set carries no pending changes.
            retDS.AcceptChanges();
            return retDS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetMaxGroupID(SharedParametersFileDS SharedParameters)
        {
            if (SharedParameters == null) throw new ArgumentNullException("SharedParameters");

            // Starting at 0 means an empty group table yields 0, so the first group added gets ID
            // 1. Negative IDs never raise the result. For example, IDs 2, 5 and 3 give 5.
            int retVal = 0;
            foreach (SharedParametersFileDS.GroupRow dr in SharedParameters.Group.Rows)
            {
                if (dr.ID > retVal)
                {
                    retVal = dr.ID;
                }
            }
            return retVal;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CompareSharedParametersFiles(SharedParametersFileDS File1Contents, SharedParametersFileDS File2Contents,
                                                 SharedParametersFileDS UniqueParamsInFile1, SharedParametersFileDS.GroupDataTable UniqueGroupsInFile1,
                                                 SharedParametersFileDS UniqueParamsInFile2, SharedParametersFileDS.GroupDataTable UniqueGroupsInFile2,
                                                 SharedParametersFileDS CommonInBothFiles,
                                                 ParameterConflictDS ConflictsBetweenFiles)
        {
            if (File1Contents == null) throw new ArgumentNullException("File1Contents");
            if (File2Contents == null) throw new ArgumentNullException("File2Contents");
        
            if (UniqueParamsInFile1 == null) throw new ArgumentNullException("UniqueParamsInFile1");
            if (UniqueGroupsInFile1 == null) throw new ArgumentNullException("UniqueGroupsInFile1");
            // The first Merge below fills UniqueParamsInFile1.Group with groups of merged
            // parameters. The group loop adds unique groups to UniqueGroupsInFile1. A shared table
            // would receive both sets.
            if (UniqueGroupsInFile1 == UniqueParamsInFile1.Group) throw new ArgumentException("Provided DataTable for unique parameters groups is part of the DataSet for unique parameters."); // can't do that, one or the other will be a mess

            if (UniqueParamsInFile2 == null) throw new ArgumentNullException("UniqueParamsInFile2");
            if (UniqueGroupsInFile2 == null) throw new ArgumentNullException("UniqueGroupsInFile2");
            if (UniqueGroupsInFile2 == UniqueParamsInFile2.Group) throw new ArgumentException("Provided DataTable for unique parameters groups is part of the DataSet for unique parameters."); // can't do that, one or the other will be a mess

            if (CommonInBothFiles == null) throw new ArgumentNullException("CommonInBothFiles");
            if (ConflictsBetweenFiles == null) throw new ArgumentNullException("ConflictsBetweenFiles");

            UniqueParamsInFile1.Clear();
            UniqueGroupsInFile1.Clear();
            UniqueParamsInFile2.Clear();
            UniqueGroupsInFile2.Clear();
            CommonInBothFiles.Clear();
            ConflictsBetweenFiles.Clear();
                                   
            // The merged result of this pass is discarded. Only its side output matters: file 1
            // parameters whose name and GUID are both absent from file 2.
            Merge(File1Contents, Constants.DataSourceOne, File2Contents, Constants.DataSourceTwo, ConflictsBetweenFiles, UniqueParamsInFile1);
            // Merge also clears its conflict table on entry. ConflictsBetweenFiles therefore ends
            // up holding only the second pass's conflicts, with file 2 as the merge-from side.
            ConflictsBetweenFiles.Clear();
            Merge(File2Contents, Constants.DataSourceTwo, File1Contents, Constants.DataSourceOne, ConflictsBetweenFiles, UniqueParamsInFile2);

            // Get unique groups
            bool IsMatch = false;
            // Groups match only when the names are equal ignoring case and the IDs are equal. A
            // group with the same name but a different ID counts as unique to both files. Matches
            // are added to the common set from file 1's side.
            foreach (SharedParametersFileDS.GroupRow dr1 in File1Contents.Group.Rows)
            {
                IsMatch = false;
                foreach (SharedParametersFileDS.GroupRow dr2 in File2Contents.Group.Rows)
                {
                    if (dr1.Name.ToLower() == dr2.Name.ToLower() && dr1.ID == dr2.ID)
                    {
                        IsMatch = true;
                        CommonInBothFiles.Group.ImportRow(dr1);
                        break;
                    }
                }
                if (!IsMatch)
                {
                    UniqueGroupsInFile1.ImportRow(dr1);
                }
            }
            
            // This mirror pass only collects groups unique to file 2. The common groups were
            // already added in the first pass.
            foreach (SharedParametersFileDS.GroupRow dr1 in File2Contents.Group.Rows)
            {
                IsMatch = false;
                foreach (SharedParametersFileDS.GroupRow dr2 in File1Contents.Group.Rows)
                {
                    if (dr1.Name.ToLower() == dr2.Name.ToLower() && dr1.ID == dr2.ID)
                    {
                        IsMatch = true;
                        break;
                    }
                }
                if (!IsMatch)
                {
                    UniqueGroupsInFile2.ImportRow(dr1);
                }
            }

            // Get common in both
            bool SameParameters = false;
            string Comparison = string.Empty;
            // A file 1 parameter counts as common when some file 2 parameter equals it in every
            // column except Name and GroupID. So the same GUID and settings under different names
            // still match.
            foreach (SharedParametersFileDS.ParameterRow ParameterRow1 in File1Contents.Parameter.Rows)
            {
                SameParameters = false;
                foreach (SharedParametersFileDS.ParameterRow ParameterRow2 in File2Contents.Parameter.Rows)
                {
                    if (AreParamsIdentical(ParameterRow1, ParameterRow2, ref Comparison))
                    {
                        SameParameters = true;
                        break;
                    }
                }
                if (SameParameters)
                {
                    // The parameter's group comes from file 1 through its typed parent relation.
                    // It is imported only if the group loop above has not already added that ID.
                    if (CommonInBothFiles.Group.FindByID(ParameterRow1.GroupID) == null)
                    {
                        CommonInBothFiles.Group.ImportRow(ParameterRow1.GroupRow);
                    }
                    CommonInBothFiles.Parameter.ImportRow(ParameterRow1);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GenerateGroupListReport(SharedParametersFileDS SharedParams)
        {
            // Group names are listed alphabetically. The name column is as wide as the longest
            // name or the header, whichever is longer, plus three spaces. For example, with a
            // longest name of 10 characters exceeding the header, each name is padded to 13
            // characters before the ID.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            
            int MaxNameLength = Constants.TextGroupHeaderNameColumnName.Length;

            System.Collections.Generic.SortedList<string, SharedParametersFileDS.GroupRow> sl = new System.Collections.Generic.SortedList<string, SharedParametersFileDS.GroupRow>();
            foreach (SharedParametersFileDS.GroupRow drG in SharedParams.Group)
            {
                // SortedList.Add throws ArgumentException on a repeated key, so two groups with
                // the same name make this report fail.
                sl.Add(drG.Name, drG);
                if (drG.Name.Length > MaxNameLength) MaxNameLength = drG.Name.Length;
            }
                        
            sb.Append(Constants.TextGroupHeaderNameColumnName.PadRight(MaxNameLength + 3) + Constants.TextGroupHeaderIDColumnName + System.Environment.NewLine);
            // The separator repeats the first character of the delimiter constant across the
            // padded name column and the ID header width.
            sb.Append("".PadRight(MaxNameLength + 3 + Constants.TextGroupHeaderIDColumnName.Length, Constants.TextParamDetailsLine1Delimiter.ToCharArray()[0]) + System.Environment.NewLine);

            foreach (SharedParametersFileDS.GroupRow groupRow in sl.Values)
            {
                sb.Append(groupRow.Name.PadRight(MaxNameLength + 3) + groupRow.ID.ToString() + System.Environment.NewLine);
            }

            return sb.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GenerateParametersListReport(SharedParametersFileDS SharedParams)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            int MaxNameLength = Constants.TextParamHeaderNameColumnName.Length;
            int MaxTypeLength = Constants.TextParamHeaderTypeColumnName.Length;

            System.Collections.Generic.SortedList<string, SharedParametersFileDS.ParameterRow> sl = new System.Collections.Generic.SortedList<string, SharedParametersFileDS.ParameterRow>();
            foreach (SharedParametersFileDS.ParameterRow parameterRow in SharedParams.Parameter)
            {
                // Unlike the group report, repeated names are skipped. Only the first parameter
                // with a given name is listed, and only listed rows widen the name and type
                // columns.
                if (!sl.ContainsKey(parameterRow.Name))
                {
                    sl.Add(parameterRow.Name, parameterRow);
                    if (parameterRow.Name.Length > MaxNameLength) MaxNameLength = parameterRow.Name.Length;
                    if (parameterRow.DataType.Length > MaxTypeLength) MaxTypeLength = parameterRow.DataType.Length;
                }
            }

            sb.Append(Constants.TextParamHeaderNameColumnName.PadRight(MaxNameLength + 3) + Constants.TextParamHeaderTypeColumnName.PadRight(MaxTypeLength + 3) + Constants.TextParamHeaderVisibleColumnName.PadRight(Constants.TextParamHeaderVisibleColumnName.Length + 3) + Constants.TextParamHeaderGUIDColumnName.PadRight(Constants.TextParamHeaderGUIDColumnName.Length + 3) + Constants.TextParamHeaderUserModifiableColumnName.PadRight(Constants.TextParamHeaderUserModifiableColumnName.Length + 3) + Constants.TextParamHeaderTooltipColumnName + System.Environment.NewLine);
            // The separator width sums each column width plus three spaces, using a fixed 36 for
            // the GUID column instead of that header's length.
            sb.Append("".PadRight(MaxNameLength + 3 + MaxTypeLength + 3 + Constants.TextParamHeaderVisibleColumnName.Length + 3 + 36 + Constants.TextParamHeaderUserModifiableColumnName.Length + 3 + Constants.TextParamHeaderTooltipColumnName.Length + 3, Constants.TextParamDetailsLine1Delimiter.ToCharArray()[0]) + System.Environment.NewLine);

            foreach (SharedParametersFileDS.ParameterRow parameterRow in sl.Values)
            {
                // Name, type, visibility and GUID are left-aligned with PadRight. The
                // user-modifiable value is right-aligned with PadLeft, and the tooltip follows
                // unpadded.
                sb.Append(parameterRow.Name.PadRight(MaxNameLength + 3) + parameterRow.DataType.PadRight(MaxTypeLength + 3) + parameterRow.Visible.ToString().PadRight(Constants.TextParamHeaderVisibleColumnName.Length + 3) + parameterRow.GUID.PadRight(Constants.TextParamHeaderGUIDColumnName.Length + 3) + parameterRow.UserModifiable.ToString().PadLeft(Constants.TextParamHeaderUserModifiableColumnName.Length + 3) + parameterRow.TooltipText + System.Environment.NewLine);
            }

            return sb.ToString();
        }

        #endregion
        #region Private Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool AreParamsIdentical(SharedParametersFileDS.ParameterRow sourceDataRow, SharedParametersFileDS.ParameterRow targetDataRow, ref string Comparison)
        {
            if (sourceDataRow == null) throw new ArgumentNullException("sourceDataRow");
            if (targetDataRow == null) throw new ArgumentNullException("targetDataRow");
            // Comparison must be non-null on entry, but whatever it holds is discarded and
            // rebuilt.
            if (Comparison == null) throw new ArgumentNullException("Comparison");

            // Columns are paired by index, using the source row's table for the names. Both rows
            // must therefore share one column layout.
            object[] RowData1 = sourceDataRow.ItemArray;
            object[] RowData2 = targetDataRow.ItemArray;            
            Comparison = string.Empty;

            for (int i = 0; i < RowData1.Length; i++)
            {                
                string ColName = sourceDataRow.Table.Columns[i].ColumnName;
                // The non-short-circuit & gives the same result as && here. Both column-name tests
                // are cheap and have no side effects.
                if (ColName != SharedParametersFileDS.ParameterDataTable.NameColumnName & ColName != SharedParametersFileDS.ParameterDataTable.GroupIDColumnName)
                {
                    string Item1 = RowData1[i].ToString();
                    string Item2 = RowData2[i].ToString();
                    // Values are compared as their ToString forms with the culture-aware,
                    // case-sensitive CompareTo. So "Yes" and "yes" count as different.
                    if (Item1.CompareTo(Item2) != 0)
                    {
                        Comparison = Comparison + sourceDataRow.Table.Columns[i].ColumnName + ", ";
                    }
                }
            }

            if (Comparison.Length > 0)
            {
                // The trailing ", " is removed. For example, "GUID, DataType, " becomes "GUID,
                // DataType", and false is returned with that list.
                Comparison = Comparison.Substring(0, Comparison.Length - 2);
                return false;
            }

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private SharedParametersFileDS.GroupRow GetOrAddGroupRowFromSharedDS(SharedParametersFileDS.ParameterRow parameterRow, SharedParametersFileDS sourceDS, SharedParametersFileDS mergeToDs)
        {
            if (parameterRow == null) throw new ArgumentNullException("parameterRow");
            if (sourceDS == null) throw new ArgumentNullException("sourceDS");
            if (mergeToDs == null) throw new ArgumentNullException("mergeToDs");

            SharedParametersFileDS.GroupRow retRow = null;
            int NewGroupID = 0;

            // The source group is found by the parameter's numeric GroupID. If no group has that
            // ID, indexing the empty result throws IndexOutOfRangeException.
            DataRow[] GroupRows = sourceDS.Group.Select("ID=" + parameterRow.GroupID.ToString());

            SharedParametersFileDS.GroupRow FirstGroupRow = (SharedParametersFileDS.GroupRow)GroupRows[0];

            string NameToCompare = FirstGroupRow.Name;
            if (FirstGroupRow.Name.Contains("'"))
            {
                NameToCompare = FirstGroupRow.Name.Replace("'", "''");
            }


            // The target is searched by group name, not ID, with quotes escaped as in Merge. A
            // name match reuses that group whatever its ID.
            GroupRows = mergeToDs.Group.Select("Name='" + NameToCompare + "'");
            
            if (GroupRows.Length == 0)
            {
                // A new group gets one more than the target's highest ID. For example, target IDs
                // 1 and 4 give the new group ID 5, regardless of its ID in the source.
                NewGroupID = GetMaxGroupID(mergeToDs);
                SharedParametersFileDS.GroupRow newRow = mergeToDs.Group.NewGroupRow();
                // Copying ItemArray also copies the source ID, which the next line overwrites
                // before the row is added.
                newRow.ItemArray = FirstGroupRow.ItemArray;
                newRow.ID = NewGroupID + 1;
                mergeToDs.Group.AddGroupRow(newRow);

                retRow = newRow;
            }
            else
            {
                // Group Name already exists for sure, return that row. We already handled conflicts while importing parameters
                retRow = (SharedParametersFileDS.GroupRow)GroupRows[0];
            }
            
            return retRow;
        }

        #endregion
    }
}
