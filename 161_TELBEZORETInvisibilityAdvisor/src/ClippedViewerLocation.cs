/*
 * Distinct bits that can be combined; Unknown is zero, so HasFlag(Unknown) is always true.
 */
using System;

namespace TELBEZO.RET.InvisibilityAdvisor
{
	[Flags]
	internal enum ClippedViewerLocation
	{
		Unknown = 0x00,
		None = 0x01,
		InRange = 0x02,
		Beyond = 0x04,
		Behind = 0x08
	}
}
