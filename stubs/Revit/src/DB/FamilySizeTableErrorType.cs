// Stand-in for Revit's Autodesk.Revit.DB.FamilySizeTableErrorType: the outcome of a size table import.
namespace Autodesk.Revit.DB
{
    public enum FamilySizeTableErrorType
    {
        NoError,
        InvalidFileReference,
        InvalidColumnIndex,
        InvalidHeaderText,
        InvalidHeaderParameter,
        InvalidHeaderColumnMismatch,
        InvalidRow
    }
}
