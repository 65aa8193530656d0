/*
 * One shared layer, or a layer per layout named by prefix or suffix.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.LabelGenie.Enums
{
	internal enum LayoutLayerNameAffix
	{
		[Description("One layer for all layouts")]
		All,
		[Description("Layer per layout (prefix)")]
		Prefix,
		[Description("Layer per layout (suffix)")]
		Suffix
	}
}
