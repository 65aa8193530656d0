/*
 * Viewport shape kinds; Rectangular is 0, the default value.
 */
namespace TELBEZO.CIM.LabelGenie.Enums
{
	internal enum LayoutViewportType
	{
		Rectangular,
		Polyline,
		Ellipse,
		Spline,
		Region,
		Circle
	}
}
