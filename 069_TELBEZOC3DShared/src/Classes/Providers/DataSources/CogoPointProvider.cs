/*
 * Lists only plain COGO points, leaving out those flagged as survey points or project points.
 */
using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.C3D.Shared.Classes.Providers.DataSources
{
    internal class CogoPointProvider : BasePointProvider
    {
        #region Properties

        public override string Name => Strings.COGO_POINTS;

        #endregion

        #region Base method overrides

        /// <summary>
        /// A point is kept only when both flags are false.
        /// </summary>
        protected override bool IsIncludedPoint(CogoPoint p)
        {
            return !p.IsSurveyPoint && !p.IsProjectPoint;
        }

        #endregion
    }
}
