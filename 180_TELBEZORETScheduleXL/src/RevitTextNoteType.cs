/*
 * Captures a snapshot of a Revit TextNoteType's formatting at construction and tests whether it
 * fits a CellInteriorStyle. The constructor reads each value once from the type's built-in
 * parameters, and the get-only properties never change afterwards, so later edits to the Revit
 * type are not seen by an existing instance. Matches compares these stored values with the cell
 * style's size, font, emphasis and interior colour, and also applies fixed requirements on tab
 * size, line spacing, border and background.
 */
using System;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.ScheduleXL {
    [System.Reflection.Obfuscation( Feature = "renaming", Exclude = true )]
    internal partial class RevitTextNoteType {
        // Summary:
        //      This is a Revit text note type, specifically for our project
        // Store the properties we are interested in
        internal string Name { get; }
        internal ElementId Id { get; }

        internal double TextSize { get; }

        internal string Font { get; }

        internal double TabSize { get; }

        internal bool Bold { get; }
        internal bool Italic { get; }

        internal bool Underline { get; }

        internal bool ShowBorder { get; }

        internal System.Drawing.Color BackgroundColor { get; }

        internal double LineSpace { get; }

        internal RevitTextNoteType( TextNoteType t ) {
            Name = t.Name;
            Id = t.Id;

            var prm = t.get_Parameter( BuiltInParameter.TEXT_TAB_SIZE );
            TabSize = prm.AsDouble();

            prm = (t.get_Parameter( BuiltInParameter.TEXT_FONT ));
            Font = prm.AsString();

            prm = t.get_Parameter( BuiltInParameter.TEXT_SIZE );
            TextSize = prm.AsDouble();

            // Each flag parameter holds an integer, and only the value 1 becomes true; any other
            // integer reads as false.
            prm = t.get_Parameter( BuiltInParameter.TEXT_STYLE_BOLD );
            Bold = (prm.AsInteger() == 1);

            prm = t.get_Parameter( BuiltInParameter.TEXT_STYLE_ITALIC );
            Italic = (prm.AsInteger() == 1);

            prm = t.get_Parameter( BuiltInParameter.TEXT_STYLE_UNDERLINE );
            Underline = (prm.AsInteger() == 1);

            prm = t.get_Parameter( BuiltInParameter.TEXT_BOX_VISIBILITY );
            ShowBorder = (prm.AsInteger() == 1);

            prm = t.get_Parameter( BuiltInParameter.TEXT_BACKGROUND );
            // FromArgb splits the integer into bytes with the lowest as B and the highest as A, so
            // any value below 2^24 gives alpha 0, which Matches requires.
            BackgroundColor = System.Drawing.Color.FromArgb( prm.AsInteger() );

            // Line spacing is fetched through Common.GetParameter, which may return null; in that
            // case LineSpace stays at 0.
            var linespacingparam = Common.GetParameter( t, BuiltInParameter.TEXT_LINE_SPACING );

            LineSpace = 0.0f;

            if( linespacingparam != null ) {
                LineSpace = linespacingparam.AsDouble();
            }

            // there's another paramter, text line feed, but it appears to always be 0, and not settable at this time		
        }

        // given a CellInteriorStyle, is this the corresponding Revit text note type ?
        internal bool Matches( CellInteriorStyle s, bool fontColor ) {
            // Text size must agree within 1e-06 after conversion, and the font name is compared
            // ignoring case, while tab size and line spacing must be exactly equal. With fontColor
            // true, the stored R and B bytes are compared crosswise against the style's Blue and
            // Red. For example, a Revit integer of 0x0000FF gives B 255, which matches
            // InteriorColor.Red 255. With fontColor false, all four background bytes must be zero.
            return (
                Math.Abs( ScheduleXL.AcadToCustomSize( s.DesiredTextSize ) - TextSize ) < 1e-06
                && String.Equals( s.FontName, Font, StringComparison.InvariantCultureIgnoreCase )
                && TabSize == ScheduleXL.FNTabSize
                && LineSpace == 0.0f
                && Bold == s.Bold
                && Italic == s.Italic
                && Underline == s.Underline
                && ShowBorder
                && BackgroundColor.A == 0
                && ((fontColor && BackgroundColor.R == s.InteriorColor.Blue && BackgroundColor.G == s.InteriorColor.Green && BackgroundColor.B == s.InteriorColor.Red)
                    || (!fontColor && BackgroundColor.A == 0 && BackgroundColor.R == 0 && BackgroundColor.G == 0 && BackgroundColor.B == 0) )
                );
        }
    }
}
