// Stand-in for Autodesk.AECC.Interop.Survey.AeccSurveyPoint.
namespace Autodesk.AECC.Interop.Survey
{
    public class AeccSurveyPoint
    {
        internal AeccSurveyPoint(int number) { Number = number; }

        public int Number { get; }
    }
}
