// Stand-in for Revit's Autodesk.Revit.DB.InSessionPrintSetting: the print setting of the session, not saved.
namespace Autodesk.Revit.DB
{
    public class InSessionPrintSetting : IPrintSetting
    {
        public string Name => "<In-Session>";
    }
}
