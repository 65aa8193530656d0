/*
 * Contour kind flags; All (7) sets Major, Minor and User.
 */
using System;

namespace TELBEZO.CIM.LabelGenie.Enums
{
	[FlagsAttribute]
	internal enum ContourTypes
	{
		None = 0,
		Major = 1,
		Minor = 2,
		User = 4,
		All = 7
	}
}
