/*
 * How an override combines with a field: replace, append or prepend.
 */
namespace TELBEZO.CIM.LabelGenie.Enums
{
	internal enum FieldOverrideMode
	{
		Replace,
		Append,
		Prepend
	}
}
