using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TELBEZO.Util.DataSetTools
{
    /// <summary>
    /// Helpers for data sets: constraint error reports, clearing tables with their child rows and
    /// comparing two versions of a data set.
    /// </summary>
    public class DataSetFunctions
    {
        // Callers hand in their own key text; nothing here depends on it.
        private readonly string key;

        public DataSetFunctions(string key)
        {
            this.key = key;
        }

        /// <summary>
        /// Lists one line for each row error of every table ("Table: error"), then one for each
        /// column in error ("Table.Column: error").
        /// </summary>
        public List<string> GetConstraintErrorsList(DataSet dataSet)
        {
            if (dataSet == null)
            {
                throw new ArgumentNullException(nameof(dataSet));
            }
            List<string> errors = new List<string>();
            foreach (DataTable table in dataSet.Tables)
            {
                if (!table.HasErrors)
                {
                    continue;
                }
                foreach (DataRow row in table.GetErrors())
                {
                    if (!string.IsNullOrEmpty(row.RowError))
                    {
                        errors.Add(string.Format("{0}: {1}", table.TableName, row.RowError));
                    }
                    foreach (DataColumn column in row.GetColumnsInError())
                    {
                        errors.Add(string.Format("{0}.{1}: {2}", table.TableName, column.ColumnName, row.GetColumnError(column)));
                    }
                }
            }
            return errors;
        }

        /// <summary>
        /// Deletes every row of the table, first deleting the rows of child tables that hang from them.
        /// </summary>
        /// <param name="acceptChanges">true to accept the deletions so the rows are gone from the tables.</param>
        public void DeleteAllRowsAndChildTableRows(DataTable table, bool acceptChanges)
        {
            if (table == null)
            {
                throw new ArgumentNullException(nameof(table));
            }
            List<DataTable> touched = new List<DataTable>();
            DeleteRows(table, table.Rows.Cast<DataRow>().ToList(), touched);
            if (acceptChanges)
            {
                foreach (DataTable t in touched)
                {
                    t.AcceptChanges();
                }
            }
        }

        private static void DeleteRows(DataTable table, List<DataRow> rows, List<DataTable> touched)
        {
            if (!touched.Contains(table))
            {
                touched.Add(table);
            }
            foreach (DataRelation relation in table.ChildRelations)
            {
                if (relation.ChildTable == table)
                {
                    continue;
                }
                List<DataRow> childRows = rows.Where(r => r.RowState != DataRowState.Deleted && r.RowState != DataRowState.Detached)
                    .SelectMany(r => r.GetChildRows(relation)).Where(c => c.RowState != DataRowState.Deleted).Distinct().ToList();
                if (childRows.Count > 0)
                {
                    DeleteRows(relation.ChildTable, childRows, touched);
                }
            }
            foreach (DataRow row in rows)
            {
                if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
                {
                    row.Delete();
                }
            }
        }

        /// <summary>
        /// Returns a copy of <paramref name="oldDataSet"/> (same type) whose rows carry, as row states, how
        /// <paramref name="newDataSet"/> differs from it: Added rows are only in the new set, Deleted rows
        /// only in the old one, Modified rows hold the old values as Original and the new ones as Current.
        /// Rows are matched by primary key (by all values in a table without one).
        /// </summary>
        /// <param name="removeUnchangedRows">true to leave rows equal in both sets out of the result.</param>
        /// <param name="constantsTableNames">Tables of constants: they take the new set's rows and report no differences.</param>
        public DataSet GetDifferences(DataSet oldDataSet, DataSet newDataSet, bool removeUnchangedRows, List<string> constantsTableNames)
        {
            if (oldDataSet == null)
            {
                throw new ArgumentNullException(nameof(oldDataSet));
            }
            if (newDataSet == null)
            {
                throw new ArgumentNullException(nameof(newDataSet));
            }
            constantsTableNames = constantsTableNames ?? new List<string>();
            DataSet result = oldDataSet.Copy();
            result.AcceptChanges();
            bool enforce = result.EnforceConstraints;
            result.EnforceConstraints = false;
            List<KeyValuePair<DataTable, List<DataRow>>> toDelete = new List<KeyValuePair<DataTable, List<DataRow>>>();
            foreach (DataTable table in result.Tables)
            {
                DataTable newTable = newDataSet.Tables[table.TableName];
                if (newTable == null)
                {
                    continue;
                }
                List<DataRow> unmatched = new List<DataRow>(table.Rows.Cast<DataRow>());
                foreach (DataRow newRow in newTable.Rows)
                {
                    if (newRow.RowState == DataRowState.Deleted)
                    {
                        continue;
                    }
                    DataRow row = FindRow(table, newRow, unmatched);
                    if (row == null)
                    {
                        table.Rows.Add(table.Columns.Cast<DataColumn>().Select(c => newTable.Columns.Contains(c.ColumnName) ? newRow[c.ColumnName] : c.DefaultValue).ToArray());
                        continue;
                    }
                    unmatched.Remove(row);
                    foreach (DataColumn column in table.Columns)
                    {
                        if (newTable.Columns.Contains(column.ColumnName) && !Equals(row[column], newRow[column.ColumnName]))
                        {
                            row[column] = newRow[column.ColumnName];
                        }
                    }
                }
                toDelete.Add(new KeyValuePair<DataTable, List<DataRow>>(table, unmatched));
            }
            // Deletions last, children before parents, so a cascade never removes a row still in the new set.
            toDelete.Reverse();
            foreach (KeyValuePair<DataTable, List<DataRow>> pair in toDelete)
            {
                foreach (DataRow row in pair.Value)
                {
                    if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
                    {
                        row.Delete();
                    }
                }
            }
            foreach (DataTable table in result.Tables)
            {
                if (constantsTableNames.Contains(table.TableName))
                {
                    table.AcceptChanges();
                }
                else if (removeUnchangedRows)
                {
                    foreach (DataRow row in table.Rows.Cast<DataRow>().Where(r => r.RowState == DataRowState.Unchanged).ToList())
                    {
                        table.Rows.Remove(row);
                    }
                }
            }
            if (enforce && !removeUnchangedRows)
            {
                result.EnforceConstraints = true;
            }
            return result;
        }

        private static DataRow FindRow(DataTable table, DataRow newRow, List<DataRow> candidates)
        {
            if (table.PrimaryKey.Length > 0)
            {
                return table.Rows.Find(table.PrimaryKey.Select(c => newRow[c.ColumnName]).ToArray());
            }
            return candidates.FirstOrDefault(r => table.Columns.Cast<DataColumn>().All(c => !newRow.Table.Columns.Contains(c.ColumnName) || Equals(r[c], newRow[c.ColumnName])));
        }
    }
}
