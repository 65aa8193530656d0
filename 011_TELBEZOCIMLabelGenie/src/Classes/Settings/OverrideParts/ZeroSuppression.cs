/*
 * Zero suppression choices held as bits that can be combined.
 */
namespace TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts
{
	internal enum ZeroSuppression
	{
		None,
		/// <summary>
		/// Implicitly 1, so All (15) sets every bit.
		/// </summary>
		ZeroFeet,
		ZeroInches = 2,
		Leading = 4,
		Trailing = 8,
		All = 15,
		Both = Leading | Trailing
	}
}
