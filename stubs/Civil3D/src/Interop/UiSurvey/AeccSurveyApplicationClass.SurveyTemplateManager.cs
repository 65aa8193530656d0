// Stand-in for Autodesk.AECC.Interop.UiSurvey.AeccSurveyApplicationClass: the creatable class of the survey application.
namespace Autodesk.AECC.Interop.UiSurvey
{
    public partial class AeccSurveyApplicationClass : AeccSurveyApplication { }
}
