// Stand-in for Autodesk.AutoCAD.Interop.AcadPreferencesProfiles: the options' profiles, which lead back to the
// application (and so to the current options).
namespace Autodesk.AutoCAD.Interop
{
    public class AcadPreferencesProfiles
    {
        public AcadApplication Application => (AcadApplication)ApplicationServices.Core.Application.AcadApplication;
    }
}
