/*
 * Single-bit flags for preprocessing sources; combine them to process several kinds.
 */
using System;

namespace TELBEZO.CIM.LabelGenie.Enums
{
	[FlagsAttribute]
	internal enum PreprocessOverrideParts
	{
		None = 0,
		Udp = 1,
		PropertySet = 2,
		OData = 4,
		Attribute = 8
	}
}
