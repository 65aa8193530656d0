/*
 * Flip choices with Description text; two of them are relative to a centroid.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.LabelGenie.Enums
{
	internal enum FlipState
	{
		[Description("None")]
		None,
		[Description("All")]
		All,
		[Description("Toward Centroid")]
		ToCentroid,
		[Description("Away from Centroid")]
		AwayCentroid
	}
}
