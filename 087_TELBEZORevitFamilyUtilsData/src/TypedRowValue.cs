// Read of a typed DataSet column value as the generated typed rows do: a DBNull value throws StrongTypingException.
using System;
using System.Data;

namespace TELBEZO.Revit.FamilyUtilsData
{
    internal static class TypedRowValue
    {
        internal static T Get<T>(DataRow row, DataColumn column)
        {
            try
            {
                return (T)row[column];
            }
            catch (InvalidCastException e)
            {
                throw new StrongTypingException("The value for column '" + column.ColumnName + "' in table '" + column.Table.TableName + "' is DBNull.", e);
            }
        }
    }
}
