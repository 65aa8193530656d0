/*
 * Explicit values, not declaration order, set the numbering; the default value is Invisible.
 */
namespace TELBEZO.RET.InvisibilityAdvisor
{
	internal enum VisibilityEvaluationResult
	{
		Invisible = 0,
		Visible = 2,
		Unknown = 1,
		CannotBeEvaluated = 3,
		NotApplicable = 0x04
	}
}
