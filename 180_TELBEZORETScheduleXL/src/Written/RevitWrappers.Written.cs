using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace TELBEZO.RET.ScheduleXL
{
    /// <summary>The names the pieces give RevitLineStyle's lookups, and the document's line styles (no piece reads them).</summary>
    internal partial class RevitLineStyle
    {
        /// <summary>The document's line styles: each graphics style, by its name, category and id.</summary>
        internal static List<RevitLineStyle> GetAllRevitLineStyles(Document doc) =>
            new FilteredElementCollector(doc).OfClass(typeof(GraphicsStyle)).Cast<GraphicsStyle>()
                .Select(g => new RevitLineStyle(g.Name, g.GraphicsStyleCategory?.Id ?? g.Id, g.Id)).ToList();

        internal static ElementId GetLineStyle(List<RevitLineStyle> styles, string styleName) => GetElementIDforBorderStyle(styles, styleName);
        internal static string FromSpreadsheetGearBorder(SpreadsheetGear.IBorder border) => GetBorderStyleNameForSpreadsheetGearBorder(border);

        /// <summary>A border's style name as the cell keeps it (the styles are the document's; none is made here).</summary>
        internal static string AddStyle(List<RevitLineStyle> styles, string styleName) => styleName ?? string.Empty;
    }

    /// <summary>The names the pieces give RevitFilledRegion's members, joined here.</summary>
    internal partial class RevitFilledRegion
    {
        internal static FilledRegion CreateRectangle(ViewDrafting view, Schema schema, XYZ corner, double width, double height, Color color) =>
            DrawFilledRegion(view, schema, corner, width, height, color);
        internal static void ResetOutliningStyles(Document doc) => InitializeFilledRegionTypeStatics(doc);
        internal static ElementId GetOutliningStyle(Document doc) => GetMissingGraphicsStyleElementId(doc);
    }

    /// <summary>The names the pieces give RevitTextNote's members, joined here.</summary>
    partial class RevitTextNote
    {
        internal TextNote Create(View view, TableCell cell, XYZ origin, bool ignoreWidth, bool applyFontColors) =>
            CreateTextNote(view, cell, origin, ignoreWidth, applyFontColors);
        internal static RevitTextNoteType FindType(List<RevitTextNoteType> types, string name) => FindTextNoteTypeWithName(types, name);
        internal ElementId GetDefaultTextNoteTypeID() => textNoteTypeDefault.Id;
    }

    /// <summary>The names the pieces give RevitTextNoteType's members, joined here.</summary>
    internal partial class RevitTextNoteType
    {
        internal ElementId ElementId => Id;
        internal string FontName => Font;
        /// <summary>The colour the type's record holds (read from its background parameter).</summary>
        internal System.Drawing.Color Color => BackgroundColor;
        internal bool MatchesTextNoteFormat(CellInteriorStyle format, bool fontColor) => Matches(format, fontColor);
    }
}
