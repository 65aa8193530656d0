/*
 * Describes one AutoCAD database being processed: its sheet block definition, a translation
 * transform for the layout, its drawing file name and a layout name. A non-blank layout name marks
 * the database as the current drawing, and that decides both how keys match and whether a layout
 * URL is produced.
 */
using System;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace TELBEZO.CIM.SheetGenerator
{
    class DatabaseInfo
    {
        internal Database Database;
        internal ObjectId SheetBlockDefinition;
        internal Matrix3d LayoutTranslationTransform;
        internal string DrawingFileName;
        internal string LayoutNameWithoutSpecialCharacters;
        internal DatabaseInfo(Database database, ObjectId sheetBlockDefinition, string drawingFileName, string layoutName, 
            Matrix3d translationTransform) : this(database)
        {
            SheetBlockDefinition = sheetBlockDefinition;
            LayoutTranslationTransform = translationTransform;
            LayoutNameWithoutSpecialCharacters = layoutName;
            DrawingFileName = drawingFileName;
        }
        internal DatabaseInfo(Database database)
        {
            Database = database;
            SheetBlockDefinition = ObjectId.Null;
            LayoutTranslationTransform = Matrix3d.Identity;
            LayoutNameWithoutSpecialCharacters = string.Empty;
            DrawingFileName = "<<No External References or Tokens Resolved to a File Name>>";
        }

        /// <summary>
        /// "WHOLE FILE" matches every database, and "EXTREF" matches only databases that are not
        /// the current drawing. Any other key matches the current drawing only when it equals
        /// DrawingFileName exactly, with case counting.
        /// </summary>
        internal bool Matches(string key)
        {
            if ("WHOLE FILE" == key)
                return true;
            else if (("EXTREF" == key) && !IsCurrentDrawing())
                return true;
            else if (IsCurrentDrawing())
                return string.Equals(DrawingFileName, key);
            else
                return false;
        }

        internal bool IsCurrentDrawing()
        {
            return (!string.IsNullOrWhiteSpace(LayoutNameWithoutSpecialCharacters));
        }

        /// <summary>
        /// Gives the file name plus a LayoutName query, for example a.dwg?LayoutName=Sheet1, and an
        /// empty string for other databases. The layout name is appended unchanged.
        /// </summary>
        internal string UrlEncodedLayoutName
        {
            get
            {
                if (!IsCurrentDrawing())
                    return string.Empty;
                else
                    return DrawingFileName + @"?LayoutName=" + LayoutNameWithoutSpecialCharacters;
            }
        }
    }
}
