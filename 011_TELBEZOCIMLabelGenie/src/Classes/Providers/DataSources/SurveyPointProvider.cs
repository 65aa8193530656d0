using Autodesk.Civil.DatabaseServices;

using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Enums;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    /// <summary>
    /// Point data source that keeps only COGO points flagged as survey points.
    /// </summary>
    internal class SurveyPointProvider : BasePointProvider
    {
        /// <summary>
        /// User-visible name of the provider
        /// </summary>
        public override string Name => Strings.FeatureCategory_SurveyPoints;

        /// <summary>
        /// Validate a point to return true if it is a survey point
        /// </summary>
        /// <param name="point">Point to verify</param>
        /// <returns>True if the point should be returned</returns>
        protected override bool ValidatePoint(CogoPoint point)
        {
            // Non-survey COGO points are rejected here.
            return point.IsSurveyPoint;
        }
    }
}
