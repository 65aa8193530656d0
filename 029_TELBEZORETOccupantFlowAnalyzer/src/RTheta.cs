/*
 * Mutable value type that pairs an R double with a Theta double.
 */
namespace TELBEZO.RET.OccupantFlowAnalyzer
{
	internal struct RTheta
	{
		internal double R;
		internal double Theta;
	}
}
