/*
 * Tracks one layout in a site drawing: its drawing path, sheet number, title and description, up
 * to three adjacent-sheet links and the layout name it should get. UpdateNumber rebuilds that name
 * from the prefix, name format, drawing file name, number and discipline through
 * SiteLayouts.BuildLayoutName. It keeps the current name when that already fits, and otherwise
 * makes the name unique against existingNames.
 */
using System.Collections.Generic;
using System.IO;

namespace TELBEZO.CIM.SheetGenerator.Classes
{
    internal class SiteLayoutReference : AutoCADLayoutBase
    {
        private string drawingPath;
        internal string Number { get; private set; }
        internal string SheetTitle;
        internal string SheetDescription;
        readonly string nameFormat;
        readonly string discipline;
        internal AdjacentSheetInfo AdjacentSheet1;
        internal AdjacentSheetInfo AdjacentSheet2;
        internal AdjacentSheetInfo AdjacentSheet3;
        private string newLayoutName;

        internal string GetDrawingPath()
        {
            return drawingPath;
        }

        void SetDrawingPath(string value)
        {
            drawingPath = value;
        }

        internal string GetNewLayoutName()
        {
            return newLayoutName;
        }

        internal SiteLayoutReference(string drawingPath, string title, string number, string nameFormat, string discipline, string scale) : base(title, discipline, scale)
        {
            SheetTitle = string.Empty;
            SheetDescription = string.Empty;

            SetDrawingPath(drawingPath);
            Number = number;
            this.nameFormat = nameFormat;
            // Until UpdateNumber changes it, the new name is the layout's initial name from the
            // base class.
            newLayoutName = InitialLayoutName;
            this.discipline = discipline;
        }

        internal void UpdateNumber(string number, string prefix, List<string> existingNames)
        {
            // Does nothing when the layout already has an initial name and the number is
            // unchanged.
            if (string.IsNullOrWhiteSpace (InitialLayoutName) || (!string.Equals (number, Number)))
            {
                Number = number;

                newLayoutName = SiteLayouts.BuildLayoutName(prefix, nameFormat, "Sheets", Path.GetFileNameWithoutExtension(GetDrawingPath()), Number, discipline);

                // Keeps the initial name when it starts with the built name and either ends there
                // or continues with a non-digit. For example, with "S-1" built, "S-1" and "S-1a"
                // are kept but "S-12" is not, because that is a different number.
                if (!string.IsNullOrWhiteSpace (InitialLayoutName) && (InitialLayoutName.StartsWith(newLayoutName)) && (InitialLayoutName.Length == newLayoutName.Length || !char.IsDigit(InitialLayoutName[newLayoutName.Length])))
                {
                    newLayoutName = InitialLayoutName;
                    return;
                }

                // Otherwise the built name goes through SheetGenerator.GetUniqueName with
                // existingNames.
                newLayoutName = SheetGenerator.GetUniqueName(newLayoutName, existingNames, true);

                // A layout without an initial name takes the new name, so later calls compare
                // against it.
                if (string.IsNullOrWhiteSpace(InitialLayoutName))
                {
                    InitialLayoutName = newLayoutName;
                }
            }
        }
    }
}
