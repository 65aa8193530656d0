// Stand-in for Autodesk.AutoCAD.DatabaseServices.CellBorder: the margin between a cell's border and its content.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class CellBorder
    {
        private readonly Cell _cell;

        internal CellBorder(Cell cell) { _cell = cell; }

        public double? Margin
        {
            get => _cell.Format(false).Margin;
            set => _cell.Format(true).Margin = value;
        }
    }
}
