/*
 * Implicitly numbered 0 to 2, so the default value is Visible.
 */
namespace TELBEZO.RET.InvisibilityAdvisor
{
	internal enum ElementStatusInView
	{
		Visible, Found, Linked
	}
}
