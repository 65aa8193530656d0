/*
 * Single-bit filter flags, one per field, combinable with bitwise OR; None selects no field.
 */
using System;

namespace TELBEZO.CIM.LabelGenie.Enums
{
	[FlagsAttribute]
	internal enum FilterFields
	{
		None = 0,
		Layer = 1,
		LayerDesc = 2,
		RawDesc = 4,
		FullDesc = 8,
		PointGroup = 16,
		ObjectName = 32,
		ObjectDesc = 64,
		ObjectStyle = 128,
		HatchPattern = 256,
		Site = 512,
		Network = 1024
	}
}
