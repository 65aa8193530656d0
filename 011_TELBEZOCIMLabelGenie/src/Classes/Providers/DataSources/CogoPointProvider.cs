/*
 * Supplies the cogo point data source, with its display name looked up from a resource key.
 * Through the exclusion hook it keeps only survey points and project points, and it finishes
 * set-up through OnConstruction.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.DataSourceProviders.Labels;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.Forms;
using TELBEZO.CIM.LabelGenie.Utilities;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    internal class CogoPointProvider : BasePointProvider
    {
        public override string Name => SwitchIt.Resource1("TELBEZO.CIM.LabelGenie.Classes=Providers.DataSources.CogoPointProvider.Name");

		/// <summary>
		/// Returns true, so the point is excluded, only when both flags are false; a point that is
		/// a survey point, a project point or both is kept.
		/// </summary>
		protected override bool ShouldExcludeItem(CogoPoint cogoPoint)
		{
			return (!cogoPoint.IsSurveyPoint && !cogoPoint.IsProjectPoint);
		}

		/// <summary>
		/// Runs the base class's shared set-up step once the instance exists.
		/// </summary>
		public CogoPointProvider()
		{
			OnConstruction();
		}
	}
}
