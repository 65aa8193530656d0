/*
 * Three redistribution choices with fixed values; None is zero, the enum's default.
 */
namespace TELBEZO.RET.OccupantFlowAnalyzer
{
	public enum RedistributionMethod
	{
		None = 0,
		Uniform = 1,
		Weighted = 2
	}
}
