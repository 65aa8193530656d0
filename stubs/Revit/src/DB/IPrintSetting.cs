// Stand-in for Revit's Autodesk.Revit.DB.IPrintSetting: a print setting, saved or in-session.
namespace Autodesk.Revit.DB
{
    public interface IPrintSetting
    {
        string Name { get; }
    }
}
