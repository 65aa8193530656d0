/*
 * Segment kind flags; All (7) selects Line, Curve and Spiral together.
 */
using System;

namespace TELBEZO.CIM.LabelGenie.Enums
{
	[FlagsAttribute]
	internal enum SegmentOptions
	{
		None = 0,
		Line = 1,
		Curve = 2,
		Spiral = 4,
		All = 7
	}
}
