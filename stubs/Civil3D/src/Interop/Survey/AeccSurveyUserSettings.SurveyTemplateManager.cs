// Stand-in for Autodesk.AECC.Interop.Survey.AeccSurveyUserSettings: the survey settings of the user.
namespace Autodesk.AECC.Interop.Survey
{
    public partial class AeccSurveyUserSettings
    {
        public string FigurePrefixDatabasePath { get; set; } = string.Empty;
    }
}
