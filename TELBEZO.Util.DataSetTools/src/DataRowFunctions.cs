using System;
using System.Data;

namespace TELBEZO.Util.DataSetTools
{
    /// <summary>
    /// Helpers for single data rows.
    /// </summary>
    public class DataRowFunctions
    {
        // Callers hand in their own key text or the data set the rows come from; nothing here depends on them.
        private readonly string key;
        private readonly DataSet dataSet;

        public DataRowFunctions(string key)
        {
            this.key = key;
        }

        public DataRowFunctions(DataSet dataSet)
        {
            this.dataSet = dataSet;
        }

        /// <summary>
        /// Puts a row in the given state, keeping its current values (an imported row keeps the state
        /// its source row had; this marks it Added or Modified so it is saved as such).
        /// </summary>
        public void SetRowState(DataRow row, DataRowState state)
        {
            if (row == null)
            {
                throw new ArgumentNullException(nameof(row));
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
                    throw new ArgumentOutOfRangeException(nameof(state));
            }
        }
    }
}
