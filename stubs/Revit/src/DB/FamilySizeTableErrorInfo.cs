// Stand-in for Revit's Autodesk.Revit.DB.FamilySizeTableErrorInfo: what an import of a size table found wrong.
namespace Autodesk.Revit.DB
{
    public class FamilySizeTableErrorInfo
    {
        public FamilySizeTableErrorType FamilySizeTableErrorType { get; private set; }

        public string InvalidHeaderText { get; private set; } = string.Empty;

        public int InvalidColumnIndex { get; private set; } = -1;

        public int InvalidRowIndex { get; private set; } = -1;

        internal void Set(FamilySizeTableErrorType type, string header = "", int column = -1, int row = -1)
        {
            FamilySizeTableErrorType = type;
            InvalidHeaderText = header;
            InvalidColumnIndex = column;
            InvalidRowIndex = row;
        }
    }
}
