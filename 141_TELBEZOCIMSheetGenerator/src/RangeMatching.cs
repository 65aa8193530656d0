using System;

namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// Defines rules for matching a found range of stationing to a target.
    /// </summary>
    [Flags]
    internal enum RangeMatching
    {
		/// <summary>
		/// The found station range does not overlap the target at all.
		/// </summary>
	    None = 0,

		/// <summary>
		/// The beginning of the found range exactly matches the beginning of the target range (within a small tolerance).
		/// </summary>
        MinExact = 1,

		/// <summary>
		/// The end of the found range exactly matches the ending of the target range (within a small tolerance).
		/// </summary>
        MaxExact = 2,

		/// <summary>
		/// The center of the found range is within the range of the target, but not assumed to be an exact match to the center. (e.g. the found range might span from 5 to 15, while the target might span from 7 to 9.
		/// </summary>
        FoundCenterInTargetRange = 4,

		/// <summary>
		/// The center of the target is within the range of the found range, but it is not assumed to be an exact match to the center. (e.g. the target range might span from 5 to 15, while the found range might span from 7 to 9).
		/// </summary>
        TargetCenterInFoundRange = 8,

		/// <summary>
		/// The center of the found range exactly matches the center of the target range (within a small tolerance).
		/// </summary>
        CenterExact = 16,
        
		/// <summary>
		/// Both ends of the found range exactly match the ends of the target range.  This is the primary setting for matching ranges.
		/// </summary>
        BothEndsExact = MinExact | MaxExact
    }
}
