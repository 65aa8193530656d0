// Part of the stand-in for Autodesk.AutoCAD.ApplicationServices.Core.Application: a system variable, or null when the
// host has none of that name.
namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static partial class Application
    {
        public static object TryGetSystemVariable(string name) => GetSystemVariable(name);
    }
}
