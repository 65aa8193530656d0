// Stand-in for Revit's Autodesk.Revit.DB.PrintSetting: a print setting saved in the document.
namespace Autodesk.Revit.DB
{
    public class PrintSetting : Element, IPrintSetting
    {
    }
}
