// Stand-in for Autodesk.Civil.ApplicationServices.CivilApplication: Civil 3D on the active drawing.
using Autodesk.Civil.DatabaseServices;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Autodesk.Civil.ApplicationServices
{
    public static class CivilApplication
    {
        public static CivilDocument ActiveDocument =>
            AcadApp.DocumentManager.MdiActiveDocument == null ? null : CivilDocument.GetCivilDocument(AcadApp.DocumentManager.MdiActiveDocument.Database);

        public static SurveyProjectCollection SurveyProjects =>
            new SurveyProjectCollection(AcadApp.DocumentManager.MdiActiveDocument?.Database);
    }
}
