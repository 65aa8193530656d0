/*
 * Tracks one layout in a site drawing together with its number and a recomputed name. The
 * constructor starts UpdatedName equal to the base Name and keeps the primary range key as the
 * print-area sheet number. SetNumberAndUpdateName later rebuilds the name from a template, checked
 * against existingNames.
 */
using System.Collections.Generic;
using System.IO;

namespace TELBEZO.CIM.SheetGenerator.Classes
{
    internal class SiteLayoutReference : AutoCADLayoutBase
    {
        internal string DrawingPath
        {
            get;
            private set;
        }

        internal string Number
        {
            get;
            private set;
        }

        internal string UpdatedName
        {
            get { return _UpdatedName; }
        }

        internal string ID = string.Empty;
        internal string SheetSetId = string.Empty;

        private readonly string _planGroupName;
        private readonly string _printAreaBlockSheetNumber;

        internal AdjacentSheetInfo PreviousSheetInfo;
        internal AdjacentSheetInfo SheetInfo;
        internal AdjacentSheetInfo NextSheetInfo;

        private string _UpdatedName;

        internal SiteLayoutReference(string drawingPath, string originalLayoutName, string layoutNumber, string planGroupName, string primaryRangeKey, string secondaryRangeKey = null) : base(originalLayoutName, primaryRangeKey, secondaryRangeKey)
        {
            DrawingPath = drawingPath;
            Number = layoutNumber;
            _planGroupName = planGroupName;
            _UpdatedName = Name;
            _printAreaBlockSheetNumber = primaryRangeKey;
        }

        /// <summary>
        /// Acts only when Name is blank or the number changes. The template gets "Layout" as the
        /// layout name and the drawing file name without its extension. The current Name is kept if
        /// it starts with the result and the next character is not a digit: with result "Site 2",
        /// "Site 2 rev" is kept but "Site 21" is not. Otherwise the result is made unique against
        /// existingNames, and a blank Name takes it.
        /// </summary>
        internal void SetNumberAndUpdateName(string number, string template, List<string> existingNames)
        {
            if (string.IsNullOrWhiteSpace(Name) || !string.Equals(number, Number))
            {
                Number = number;

                _UpdatedName = SiteLayouts.GetNameFromTemplate(template, _planGroupName, "Layout", Path.GetFileNameWithoutExtension(DrawingPath), Number, _printAreaBlockSheetNumber);

                if (!string.IsNullOrWhiteSpace(Name) && Name.StartsWith(_UpdatedName)
                    && (Name.Length == _UpdatedName.Length || !char.IsDigit(Name[_UpdatedName.Length])))
                {
                    _UpdatedName = Name;
                }
                else
                {
                    _UpdatedName = SheetGenerator.GetUniqueName(_UpdatedName, existingNames, true);

                    if (string.IsNullOrWhiteSpace(Name))
                    {
                        Name = _UpdatedName;
                    }
                }
            }
        }
    }
}
