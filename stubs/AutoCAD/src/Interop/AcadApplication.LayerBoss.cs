// Part of the stand-in for Autodesk.AutoCAD.Interop.AcadApplication: the host's options (Preferences).
namespace Autodesk.AutoCAD.Interop
{
    public partial class AcadApplication
    {
        public AcadPreferences Preferences { get; } = new AcadPreferences();
    }
}
