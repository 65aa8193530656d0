/*
 * Three path selection choices with fixed values; All is zero and the default.
 */
namespace TELBEZO.RET.OccupantFlowAnalyzer
{
	public enum PathSelection
	{
		All = 0,
		LongestPerElement = 1,
		Longest = 2
	}
}
