// Stand-in for Revit's Autodesk.Revit.DB.Parameter (SpreadsheetLink): a parameter is an API object; the document file
// may name its older parameter type (a Yes/No parameter stores a whole number), else its definition's type follows how it
// stores its value.
namespace Autodesk.Revit.DB
{
    public partial class Parameter : APIObject
    {
        public ParameterType ParameterType { get; set; } = ParameterType.Invalid;
    }
}
