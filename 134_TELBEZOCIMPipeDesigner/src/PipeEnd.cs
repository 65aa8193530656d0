/*
 * Internal enum naming a pipe's two ends; Start is the default value 0.
 */
namespace TELBEZO.CIM.PipeDesigner
{
	internal enum PipeEnd
	{
		Start,
		End
	}
}
