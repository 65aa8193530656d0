// Stand-in for Autodesk.AECC.Interop.Survey.AeccSurveyDatabase.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AECC.Interop.Survey
{
    public class AeccSurveyDatabase
    {
        internal AeccSurveyDatabase(Database db) { Projects = new AeccSurveyProjects(db); }

        public AeccSurveyProjects Projects { get; }
    }
}
