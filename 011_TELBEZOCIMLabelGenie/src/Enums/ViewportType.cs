/*
 * Whether to use every viewport or only those on a given layer.
 */
namespace TELBEZO.CIM.LabelGenie.Enums
{
	internal enum ViewportType
	{
		AllViewports,
		ViewportsOnLayer
	}
}
