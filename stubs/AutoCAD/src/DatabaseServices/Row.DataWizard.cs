// Stand-in for Autodesk.AutoCAD.DatabaseServices.Row: the row's height.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Row
    {
        public double Height
        {
            get => Table.GetRowHeight(TopRow);
            set => Table.SetRowHeight(TopRow, value);
        }
    }
}
