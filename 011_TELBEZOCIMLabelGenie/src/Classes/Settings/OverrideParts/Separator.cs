/*
 * Separator choices for an override part; None is 0.
 */
using System;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts
{
	internal enum Separator
	{
		None,
		Decimal = 46,
		Comma = 44,
		Space = 32,
		Quote = 39
	}
}
