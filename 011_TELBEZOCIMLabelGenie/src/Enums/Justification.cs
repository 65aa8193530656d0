/*
 * Nine alignments listed row by row, each with Description text.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.LabelGenie.Enums
{
	internal enum Justification
	{
		/// <summary>
		/// Values run 0 to 8, so value / 3 gives the row and value % 3 the column; MiddleRight is
		/// 5, which is row 1, column 2.
		/// </summary>
		[Description("Top Left")]
		TopLeft,
		[Description("Top Center")]
		TopCenter,
		[Description("Top Right")]
		TopRight,
		[Description("Middle Left")]
		MiddleLeft,
		[Description("Middle Center")]
		MiddleCenter,
		[Description("Middle Right")]
		MiddleRight,
		[Description("Bottom Left")]
		BottomLeft,
		[Description("Bottom Center")]
		BottomCenter,
		[Description("Bottom Right")]
		BottomRight
	}
}
