/*
 * Pairs a Revit element with a number, both kept in mutable fields set by the constructor.
 */
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
namespace TELBEZO.RET.OccupantFlowAnalyzer
{
	partial class SimpleStairs
	{
		internal double Value;

		internal Element Element;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal SimpleStairs(Element e, double f = default(double))
		{
			Element = e;
			// Value is 0 when the caller omits f.
			Value = f;
		}
	}
}
