/*
 * Public enum with two choices: a constant given as a drop or as a factor.
 */
namespace TELBEZO.CIM.PipeDesigner
{
	public enum ConstantMethod
	{
		DropConstant,
		FactorConstant
	}
}
