/*
 * Provides Civil 3D COGO points as the "Points" source, rejecting points that are survey or
 * project points.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.Enums;
using RXObject = Autodesk.AutoCAD.Runtime.RXObject;

namespace TELBEZO.C3D.Shared.Classes.Providers.DataSources
{
    internal class CogoPointProvider
        : BasePointProvider
    {
        public override string Name => "Points";

        /// <summary>
        /// A point passes only when both IsSurveyPoint and IsProjectPoint are false.
        /// </summary>
        protected override bool IsValidPoint(CogoPoint cogoPoint)
        {
            return !cogoPoint.IsSurveyPoint && !cogoPoint.IsProjectPoint;
        }
    }
}
