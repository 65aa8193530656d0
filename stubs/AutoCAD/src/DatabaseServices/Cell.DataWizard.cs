// Stand-in for Autodesk.AutoCAD.DatabaseServices.Cell: the block a cell shows, its alignment, text height and margins.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Cell
    {
        public ObjectId BlockTableRecordId
        {
            get => Table.Format(TopRow, LeftColumn, false).BlockTableRecordId;
            set => Table.Format(TopRow, LeftColumn, true).BlockTableRecordId = value;
        }

        public CellAlignment? Alignment
        {
            get => Table.Format(TopRow, LeftColumn, false).Alignment;
            set => Table.Format(TopRow, LeftColumn, true).Alignment = value;
        }

        public double? TextHeight
        {
            get => Table.Format(TopRow, LeftColumn, false).TextHeight;
            set => Table.Format(TopRow, LeftColumn, true).TextHeight = value;
        }

        public CellBorders Borders => new CellBorders(this);

        internal Table.CellFormat Format(bool create) => Table.Format(TopRow, LeftColumn, create);
    }
}
