/*
 * Public enum with three options for the pipe reference: invert, crown or top.
 */
namespace TELBEZO.CIM.PipeDesigner
{
	public enum PipeMethod
	{
		PipeInvert,
		PipeCrown,
		PipeTop
	}
}
