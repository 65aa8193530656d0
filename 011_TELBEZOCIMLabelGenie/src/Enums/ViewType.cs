/*
 * View kind flags; All (7) covers Plan, Profile and Section.
 */
using System;

namespace TELBEZO.CIM.LabelGenie.Enums
{
	[FlagsAttribute]
	internal enum ViewType
	{
		None = 0,
		Plan = 1,
		Profile = 2,
		Section = 4,
		All = 7
	}
}
