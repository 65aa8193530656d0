/*
 * Narrows BasePointProvider to COGO points whose IsSurveyPoint is true, under the source name
 * "Point (Survey)".
 */
using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    internal class SurveyPointProvider : BasePointProvider
    {
        public override string Name => "Point (Survey)";

        protected override bool IsCorrectCogoPoint(CogoPoint point)
        {
            return point.IsSurveyPoint;
        }
    }
}
