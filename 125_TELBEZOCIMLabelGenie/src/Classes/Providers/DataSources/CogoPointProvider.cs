/*
 * Supplies a point data source named from localized resources; all other behavior is inherited
 * from BasePointProvider.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.Resources;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    internal class CogoPointProvider : BasePointProvider
    {
        #region Properties
        public override string Name => Language.LGProvider_CogoPoints;
        #endregion

        #region Methods
        /// <summary>
        /// A point passes only when both flags are false, so survey points and project points are
        /// both excluded.
        /// </summary>
        protected override bool IsCorrectCogoPoint(CogoPoint cogoPoint) => !cogoPoint.IsSurveyPoint && !cogoPoint.IsProjectPoint;
        #endregion
    }
}
