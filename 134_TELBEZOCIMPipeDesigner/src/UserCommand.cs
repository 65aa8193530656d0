/*
 * Internal enum of five command results; None is the default value 0.
 */
namespace TELBEZO.CIM.PipeDesigner
{
	internal enum UserCommand
	{
		None,
		PickObjects,
		ApplyChanges,
		InvalidSelection,
		Cancel
	}
}
