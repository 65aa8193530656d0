// Stand-in for Autodesk.AECC.Interop.Survey.AeccSurveyProjects.
using System.Linq;
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;

namespace Autodesk.AECC.Interop.Survey
{
    public class AeccSurveyProjects
    {
        private readonly Database _db;

        internal AeccSurveyProjects(Database db) { _db = db; }

        public AeccSurveyProject FindItem(string name)
        {
            var project = CivilApplication.SurveyProjects.FirstOrDefault(p => p.ProjectName == name)
                          ?? throw new COMException("Survey project not found: " + name);
            return new AeccSurveyProject(project);
        }
    }
}
