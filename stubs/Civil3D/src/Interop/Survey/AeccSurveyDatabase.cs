// Stand-in for Autodesk.AECC.Interop.Survey.AeccSurveyDatabase.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AECC.Interop.Survey
{
    public partial class AeccSurveyDatabase
    {
        internal AeccSurveyDatabase(Database db) { Projects = new AeccSurveyProjects(db); FigurePrefixDatabases = new AeccSurveyFigurePrefixDatabases(db); }

        public AeccSurveyProjects Projects { get; }
    }
}
