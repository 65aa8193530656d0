/*
 * Owner kinds: none, an anchor object or a label; None is 0.
 */
namespace TELBEZO.CIM.LabelGenie.Enums
{
	internal enum OwnerType
	{
		None,
		AnchorObj,
		Label
	}
}
