// Stand-in for Autodesk.AECC.Interop.Survey.AeccSurveyDatabase: its figure prefix databases.
namespace Autodesk.AECC.Interop.Survey
{
    public partial class AeccSurveyDatabase
    {
        public AeccSurveyFigurePrefixDatabases FigurePrefixDatabases { get; internal set; }
    }
}
