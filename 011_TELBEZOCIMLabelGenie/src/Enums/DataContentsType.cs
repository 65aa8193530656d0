/*
 * Content kinds; None is 0, the default for an unset value.
 */
namespace TELBEZO.CIM.LabelGenie.Enums
{
	internal enum DataContentsType
	{
		None,
		RequiredText,
		OverriddenText
	}
}
