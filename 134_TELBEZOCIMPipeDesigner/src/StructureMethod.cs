/*
 * Public enum with two options for the structure reference: invert or sump.
 */
namespace TELBEZO.CIM.PipeDesigner
{
	public enum StructureMethod
	{
		StructureInvert,
		StructureSump
	}
}
