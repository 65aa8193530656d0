// Part of the stand-in for Autodesk.AutoCAD.ApplicationServices.Application: the host's options (the COM
// AcadPreferences object).
namespace Autodesk.AutoCAD.ApplicationServices
{
    public static partial class Application
    {
        public static object Preferences => ((Interop.AcadApplication)AcadApplication).Preferences;
    }
}
