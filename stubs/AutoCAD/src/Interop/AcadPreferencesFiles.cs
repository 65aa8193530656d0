// Stand-in for Autodesk.AutoCAD.Interop.AcadPreferencesFiles: the host's search folders, as AutoCAD keeps them
// (support folders separated by ';'). The stand-in host has none until a run sets them.
namespace Autodesk.AutoCAD.Interop
{
    public class AcadPreferencesFiles
    {
        public string SupportPath { get; set; } = string.Empty;
        public string TemplateDwgPath { get; set; } = string.Empty;
    }
}
