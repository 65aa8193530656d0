/*
 * Rotation reference: object, view or WCS, each with Description text.
 */
using System;
using System.ComponentModel;

namespace TELBEZO.CIM.LabelGenie.Enums
{
	internal enum Orientation
	{
		[Description("To Object")]
		Object,
		[Description("To View")]
		View,
		[Description("To WCS")]
		WCS
	}
}
