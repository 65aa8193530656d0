/*
 * Limits the shared COGO point source to survey points, accepting a point only when its
 * IsSurveyPoint flag is set.
 */
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Enums;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    internal class SurveyPointProvider : BasePointProvider
    {
        public override string Name => Resources.Strings.Survey;

        protected override bool IsCorrectCogoPoint(CogoPoint cogoPoint)
        {
            return cogoPoint.IsSurveyPoint;
        }
    }
}
