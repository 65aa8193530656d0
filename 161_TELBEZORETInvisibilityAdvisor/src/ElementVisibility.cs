/*
 * Each member is a distinct power of two, so values can be OR-ed and tested bitwise.
 */
namespace TELBEZO.RET.InvisibilityAdvisor
{
	internal enum ElementVisibility
	{
		/// <summary>
		/// Undefined is a set bit, so the default value 0 has no name.
		/// </summary>
		Undefined = 0x001,
		IsModel = 0x002,
		IsShownInPlanRCPCut = 0x004,
		IsShownInTopBottom = 0x008,
		IsShownInFrontBack = 0x010,
		IsShownInLeftRight = 0x020,
		IsShownOnlyWhenCut = 0x040,
		IsShownInCoarse = 0x2000,
		IsShownInMedium = 0x4000,
		IsShownInFine = 0x8000
	}
}
