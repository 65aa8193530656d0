// Stand-in for Autodesk.AECC.Interop.Survey.AeccSurveyProjectSettings.
namespace Autodesk.AECC.Interop.Survey
{
    public class AeccSurveyProjectSettings
    {
        internal AeccSurveyProjectSettings(string projectName) { ProjectName = projectName; }

        public string ProjectName { get; }
    }
}
