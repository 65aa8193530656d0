/*
 * Where labeling applies: model space, all layouts or selected layouts.
 */
namespace TELBEZO.CIM.LabelGenie.Enums
{
	internal enum LabelingType
	{
		ModelSpace,
		AllLayouts,
		SelectedLayouts
	}
}
