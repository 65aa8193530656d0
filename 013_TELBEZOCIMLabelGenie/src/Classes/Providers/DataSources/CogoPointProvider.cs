/*
 * Supplies the base point provider with COGO points, accepting only points that are neither survey
 * points nor project points.
 */
using CogoPointBase = Autodesk.Civil.DatabaseServices.CogoPoint;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    internal class CogoPointProvider : BasePointProvider
    {
		#region Properties

		public override string Name => "Point (Cogo)";

		#endregion

		#region Hooked Methods

		protected override bool IsCorrectCogoPoint(CogoPointBase point)
		{
			return !point.IsSurveyPoint && !point.IsProjectPoint;
		}

		#endregion
	}
}
