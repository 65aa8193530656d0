/*
 * Range end flags; FullInclusive (3) is TopInclusive and BottomInclusive together.
 */
using System;

namespace TELBEZO.CIM.LabelGenie.Enums
{
	[FlagsAttribute]
	internal enum Inclusivity
	{
		Exclusive = 0,
		TopInclusive = 1,
		BottomInclusive = 2,
		FullInclusive = 3
	}
}
