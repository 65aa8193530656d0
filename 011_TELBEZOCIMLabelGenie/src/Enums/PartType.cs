/*
 * Four part kinds; Field is 0, the default value.
 */
using System;

namespace TELBEZO.CIM.LabelGenie.Enums
{
	internal enum PartType
	{
		Field,
		Attribute,
		Text,
		Constant
	}
}
