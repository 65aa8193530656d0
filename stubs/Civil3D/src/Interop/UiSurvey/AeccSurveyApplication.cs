// Stand-in for Autodesk.AECC.Interop.UiSurvey.AeccSurveyApplication (the survey COM application).
using Autodesk.AECC.Interop.Survey;
using Autodesk.AutoCAD.Interop;

namespace Autodesk.AECC.Interop.UiSurvey
{
    public class AeccSurveyApplication
    {
        private AcadApplication _acad;

        public void Init(AcadApplication application) => _acad = application;

        /// <summary>The survey document of the active drawing; Init must come first.</summary>
        public AeccSurveyDocument ActiveDocument =>
            _acad == null ? throw new System.Runtime.InteropServices.COMException("Survey application not initialized.")
                          : new UiSurvey.AeccSurveyDocument(Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database);
    }
}
