/*
 * Flags that can be combined for customizing a value.
 */
using System;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions
{
	[FlagsAttribute]
	internal enum AcadCustomizationOptions
	{
		None = 0,
		IsNumeric = 1,
		AllowAdditionalFormatting = 2,
		DisableThousandsSeparator = 4,
		DisableConversionFactor = 8,
		/// <summary>
		/// Equals 1|2|4|8, so all four flags above are set.
		/// </summary>
		NonScaleableNumeric = 15
	}
}
