// Stand-in for Revit's Autodesk.Revit.DB.LabelUtils (members the dashboard DAL calls): the label of a built-in parameter
// (the stand-in names its built-in parameters by their ids).
namespace Autodesk.Revit.DB
{
    public static partial class LabelUtils
    {
        public static string GetLabelFor(BuiltInParameter parameter) => parameter.ToString();
    }
}
