/*
 * Copies the current rows of a DataTable into a typed list, either all rows or only those passing
 * a filter that BuildFilter makes from a column name and the given family file's ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TELBEZO.Revit.TypeCatalogData;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.TypeCatalogData
{
    internal static class Common
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<TRow> GetRows<TRow>(System.Data.DataTable table)
        {
            if (table == null)
            {
                throw new ArgumentNullException(ProtectedStrings.Get(0));
            }
            // An empty filter and sort string select every row in default order, and CurrentRows
            // leaves out deleted rows.
            DataRow[] rows = table.Select("", "", DataViewRowState.CurrentRows);
            List<TRow> result = new List<TRow>();
            foreach (object row in rows)
            {
                // Each row is cast to TRow, so a table whose rows are not TRow throws
                // InvalidCastException here.
                result.Add((TRow)row);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<TRow> GetRows<TRow>(System.Data.DataTable table, TypeCatalogDS.FamilyFileRow familyFile)
        {
            if (table == null)
            {
                throw new ArgumentNullException(ProtectedStrings.Get(0));
            }
            if (familyFile == null)
            {
                throw new ArgumentNullException(ProtectedStrings.Get(14));
            }
            string filter = BuildFilter(ProtectedStrings.Get(44), familyFile.ID);
            // Only rows passing the filter built from familyFile.ID are returned.
            DataRow[] rows = table.Select(filter, "", DataViewRowState.CurrentRows);
            List<TRow> result = new List<TRow>();
            foreach (object row in rows)
            {
                result.Add((TRow)row);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string BuildFilter(string column, Guid id)
        {
            // The Guid goes into the format string in its default hyphenated text form.
            return string.Format(ProtectedStrings.Get(72), column, id);
        }
    }
}
