using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.Classes.Providers.Base;

namespace TELBEZO.C3D.Shared.Classes.Providers.DataSources
{
    /// <summary>
    /// Provider for the survey point type selection and filtering
    /// </summary>
    class SurveyPointProvider : BasePointProvider
    {
        /// <summary>
        /// Gets the display name.
        /// </summary>
        public override string Name { get { return "Survey points"; } }

        /// <summary>
        /// Returns true if the point fits the requirements to be stored.
        /// </summary>
        /// <returns></returns>
        protected override bool IsValidPoint(CogoPoint cogoPoint)
        {
            // Only COGO points flagged as survey points are kept; all other points are left to
            // other point providers.
            return cogoPoint.IsSurveyPoint;
        }
    }
}
