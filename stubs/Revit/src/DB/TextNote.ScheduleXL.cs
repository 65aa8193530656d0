// Stand-in for Revit's Autodesk.Revit.DB.TextNote (members ScheduleXL and OccupantFlowAnalyzer call): creating a note of a type in a view, its
// alignment, its formatted text (superscript and subscript characters) and its rotation.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class TextNote
    {
        public HorizontalTextAlignment HorizontalAlignment { get; set; } = HorizontalTextAlignment.Left;
        public VerticalTextAlignment VerticalAlignment { get; set; } = VerticalTextAlignment.Top;
        /// <summary>The rotation about the note's insertion point, in radians.</summary>
        public double Rotation { get; set; }
        public List<int> SuperscriptCharacters { get; set; } = new List<int>();
        public List<int> SubscriptCharacters { get; set; } = new List<int>();

        public static TextNote Create(Document document, ElementId viewId, XYZ position, string text, ElementId typeId)
        {
            document.CheckModifiable();
            TextNote note = new TextNote { Name = "Text Note", BuiltInCategory = BuiltInCategory.OST_TextNotes, Text = text ?? string.Empty, Coord = position, OwnerViewId = viewId, TypeId = typeId };
            if (document.GetElement(typeId) is TextNoteType type) note.Height = type.TextSize;
            return document.Add(note);
        }

        /// <summary>Revit's limit of a note's width: 60 inches on paper.</summary>
        public double GetMaximumAllowedWidth() => 5.0;

        public FormattedText GetFormattedText() => new FormattedText(Text) { Superscripts = new List<int>(SuperscriptCharacters), Subscripts = new List<int>(SubscriptCharacters) };

        public void SetFormattedText(FormattedText formattedText)
        {
            Text = formattedText.PlainText;
            SuperscriptCharacters = new List<int>(formattedText.Superscripts);
            SubscriptCharacters = new List<int>(formattedText.Subscripts);
        }
    }
}
