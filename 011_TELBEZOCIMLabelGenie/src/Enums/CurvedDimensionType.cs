/*
 * Kinds of curved dimension, each with readable text in its Description attribute.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.LabelGenie.Enums
{
	internal enum CurvedDimensionType
	{
		[Description("Diametric")]
		Diametric,
		[Description("Arc Length")]
		ArcLength,
		[Description("Radial")]
		Radial
	}
}
