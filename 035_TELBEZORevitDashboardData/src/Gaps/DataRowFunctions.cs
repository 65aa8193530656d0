// Stands in, inside this assembly, for TELBEZO.Util.DataSetTools.DataRowFunctions, which the shared library does
// not hold yet (only the members called here). Remove this file once TELBEZO.Util.DataSetTools has it.
using System;
using System.Data;

namespace TELBEZO.Util.DataSetTools
{
    internal class DataRowFunctions
    {
        private readonly string key;
        private readonly DataSet dataSet;

        internal DataRowFunctions(string key)
        {
            this.key = key;
        }

        internal DataRowFunctions(DataSet dataSet)
        {
            this.dataSet = dataSet;
        }

        /// <summary>Puts a row in the given state, keeping its current values.</summary>
        internal void SetRowState(DataRow row, DataRowState state)
        {
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }
            switch (state)
            {
                case DataRowState.Added:
                    row.AcceptChanges();
                    row.SetAdded();
                    break;
                case DataRowState.Modified:
                    row.AcceptChanges();
                    row.SetModified();
                    break;
                case DataRowState.Unchanged:
                    row.AcceptChanges();
                    break;
                case DataRowState.Deleted:
                    row.Delete();
                    break;
                default:
                    throw new ArgumentOutOfRangeException("state");
            }
        }
    }
}
