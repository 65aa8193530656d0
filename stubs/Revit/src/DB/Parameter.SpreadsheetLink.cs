// Stand-in for Revit's Autodesk.Revit.DB.Parameter (SpreadsheetLink): a parameter is an API object.
namespace Autodesk.Revit.DB
{
    public partial class Parameter : APIObject
    {
    }
}
