/*
 * Text case choices; each Description attribute holds readable text for that choice.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.LabelGenie.Enums
{
	internal enum Capitalization
	{
		[Description("UPPERCASE")]
		Uppercase,
		[Description("lowercase")]
		Lowercase,
		[Description("First capital")]
		FirstCapital,
		[Description("Title Case")]
		TitleCase
	}
}
