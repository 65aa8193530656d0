/*
 * Describes one layout: its drawing path, number, alignment name, station range, adjacent-sheet
 * info and IDs. SetNumberAndUpdateName rebuilds the name from a template when the number changes.
 * It keeps the current Name if that name already starts with the generated one, and otherwise
 * makes the generated name unique against existingNames. UpdatedName holds the result, while Name
 * from the base class is overwritten only when it is blank.
 */
using System.Collections.Generic;
using System.IO;

namespace TELBEZO.CIM.SheetGenerator
{
    internal class LayoutReference : AutoCADLayoutBase
    {
        internal string DrawingPath { get; private set; }
        private readonly string AlignmentName;

        internal string Number { get; private set; }

        internal string StartStation { get; private set; }

        internal string EndStation { get; private set; }

        private string _UpdatedName;

        internal string UpdatedName
        {
            get
            {
                return _UpdatedName;
            }
        }

        internal AdjacentSheetInfo PreviousSheetInfo;
        internal AdjacentSheetInfo SheetInfo;
        internal AdjacentSheetInfo NextSheetInfo;

        internal string ID = string.Empty;
        internal string SheetSetId = string.Empty;
        internal LayoutReference(
            string drawingPath, 
            string originalLayoutName, 
            string layoutNumber, 
            string alignmentName, 
            string startStation, 
            string endStation,
            string primaryRangeKey,
            string secondaryRangeKey)
            : base(originalLayoutName, primaryRangeKey, secondaryRangeKey)
        {
            DrawingPath = drawingPath;
            Number = layoutNumber;
            AlignmentName = alignmentName;
            StartStation = startStation;
            EndStation = endStation;
            // UpdatedName starts equal to Name, so it has a value before any renumbering.
            _UpdatedName = Name;
        }

        internal void SetNumberAndUpdateName(string number, 
            string template, 
            List<string> existingNames)
        {
            // A named layout whose number has not changed keeps its UpdatedName; an unnamed layout
            // always continues and gets a name.
            if (!string.IsNullOrWhiteSpace(Name) 
                && string.Equals(number, Number))
            {
                return;
            }

            Number = number;
            _UpdatedName = Layouts.GetNameFromTemplate(template, AlignmentName, "Layout", Path.GetFileNameWithoutExtension(DrawingPath), StartStation, EndStation, Number);

            // The character after the prefix must not be a digit. For example, if the template
            // yields "Layout 1", an existing "Layout 1 (old)" is kept, but "Layout 12" is not, so
            // layout 12 is not taken for layout 1.
            if (!string.IsNullOrWhiteSpace(Name) 
                && Name.StartsWith(_UpdatedName)
                && (Name.Length == _UpdatedName.Length || !char.IsDigit(Name[_UpdatedName.Length])))
            {
                _UpdatedName = Name;
                return;
            }

            // The true argument is passed through to SheetGenerator.GetUniqueName as shown.
            _UpdatedName = SheetGenerator.GetUniqueName(_UpdatedName, existingNames, true);

            // A non-blank Name is left unchanged here, so only UpdatedName carries the new value.
            if (string.IsNullOrWhiteSpace(Name))
            {
                Name = _UpdatedName;
            }
        }
    }
}
