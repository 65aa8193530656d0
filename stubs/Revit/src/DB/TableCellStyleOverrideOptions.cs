// Stand-in for Revit's Autodesk.Revit.DB.TableCellStyleOverrideOptions: which of a cell style's settings override the
// schedule's.
namespace Autodesk.Revit.DB
{
    public class TableCellStyleOverrideOptions
    {
        public bool BackgroundColor { get; set; }
        public bool FontColor { get; set; }
        public bool Font { get; set; }
        public bool FontSize { get; set; }
        public bool Bold { get; set; }
        public bool Italics { get; set; }
        public bool Underline { get; set; }
        public bool HorizontalAlignment { get; set; }
        public bool VerticalAlignment { get; set; }
        public bool TextOrientation { get; set; }
        public bool BorderTopLineStyle { get; set; }
        public bool BorderBottomLineStyle { get; set; }
        public bool BorderLeftLineStyle { get; set; }
        public bool BorderRightLineStyle { get; set; }

        /// <summary>All four border line styles at once.</summary>
        public bool BorderLineStyle
        {
            get => BorderTopLineStyle && BorderBottomLineStyle && BorderLeftLineStyle && BorderRightLineStyle;
            set => BorderTopLineStyle = BorderBottomLineStyle = BorderLeftLineStyle = BorderRightLineStyle = value;
        }

        internal TableCellStyleOverrideOptions Copy() => (TableCellStyleOverrideOptions)MemberwiseClone();
    }
}
