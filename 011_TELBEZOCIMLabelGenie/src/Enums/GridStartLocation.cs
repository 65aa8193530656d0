/*
 * Where a grid starts, drawing origin or surface centroids, per Description text.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.LabelGenie.Enums
{
	internal enum GridStartLocation
	{
		[Description("Drawing Origin")]
		Origin,
		[Description("Surface Centroids")]
		Centroid
	}
}
