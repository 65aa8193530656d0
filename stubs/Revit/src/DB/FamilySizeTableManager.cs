// Stand-in for Revit's Autodesk.Revit.DB.FamilySizeTableManager: the size tables (lookup tables) of a family, imported
// from and exported to CSV files. The first row holds the headers: the row-name column, then one "name##type##units"
// header for each column; each further row holds as many cells as the header row. The stand-in keeps the tables of a
// family document's own family, in the document.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class FamilySizeTableManager
    {
        private static readonly string[] HeaderTypes = { "LENGTH", "AREA", "VOLUME", "ANGLE", "NUMBER", "INTEGER", "OTHER", "YESNO" };

        private readonly Document family;

        private FamilySizeTableManager(Document family) { this.family = family; }

        /// <summary>The family's manager, or null while it has none.</summary>
        public static FamilySizeTableManager GetFamilySizeTableManager(Document document, ElementId familyId)
        {
            return OwnFamily(document, familyId).SizeTables != null ? new FamilySizeTableManager(document) : null;
        }

        public static bool CreateFamilySizeTableManager(Document document, ElementId familyId)
        {
            if (OwnFamily(document, familyId).SizeTables != null) return false;
            document.CheckModifiable();
            document.SizeTables = new Dictionary<string, List<List<string>>>();
            return true;
        }

        private static Document OwnFamily(Document document, ElementId familyId)
        {
            if (!document.IsFamilyDocument || familyId != document.OwnerFamily.Id)
            {
                throw new ArgumentException("The stand-in keeps size tables of a family document's own family only.", nameof(familyId));
            }
            return document;
        }

        public bool HasSizeTable(string tableName) => family.SizeTables.ContainsKey(tableName);

        public ICollection<string> GetAllSizeTableNames() => family.SizeTables.Keys.OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToList();

        public FamilySizeTable GetSizeTable(string tableName) => new FamilySizeTable(family.SizeTables[tableName]);

        public bool RemoveSizeTable(string tableName)
        {
            family.CheckModifiable();
            return family.SizeTables.Remove(tableName);
        }

        /// <summary>Imports the file as the table named after it (replacing one of that name); what is wrong with the file
        /// is given in the error info, and nothing is imported then.</summary>
        public bool ImportSizeTable(Document document, string filePath, FamilySizeTableErrorInfo errorInfo)
        {
            document.CheckModifiable();
            errorInfo.Set(FamilySizeTableErrorType.NoError);
            List<List<string>> rows;
            try
            {
                rows = File.ReadAllLines(filePath).Where(l => l.Trim().Length > 0)
                           .Select(l => l.Split(',').Select(c => c.Trim().Trim('"')).ToList()).ToList();
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
            {
                rows = new List<List<string>>();
            }
            if (rows.Count == 0)
            {
                errorInfo.Set(FamilySizeTableErrorType.InvalidFileReference);
                return false;
            }
            List<string> headers = rows[0];
            for (int column = 1; column < headers.Count; column++)
            {
                string[] parts = headers[column].Split(new[] { "##" }, StringSplitOptions.None);
                if (parts.Length != 3 || parts[0].Length == 0)
                {
                    errorInfo.Set(FamilySizeTableErrorType.InvalidHeaderText, headers[column], column);
                    return false;
                }
                if (!HeaderTypes.Contains(parts[1].ToUpperInvariant()))
                {
                    errorInfo.Set(FamilySizeTableErrorType.InvalidHeaderParameter, headers[column], column);
                    return false;
                }
            }
            for (int row = 1; row < rows.Count; row++)
            {
                if (rows[row].Count != headers.Count)
                {
                    errorInfo.Set(FamilySizeTableErrorType.InvalidRow, row: row);
                    return false;
                }
            }
            family.SizeTables[Path.GetFileNameWithoutExtension(filePath)] = rows;
            return true;
        }

        public bool ExportSizeTable(string tableName, string filePath)
        {
            if (!HasSizeTable(tableName)) return false;
            File.WriteAllLines(filePath, family.SizeTables[tableName].Select(r => string.Join(",", r)));
            return true;
        }
    }
}
