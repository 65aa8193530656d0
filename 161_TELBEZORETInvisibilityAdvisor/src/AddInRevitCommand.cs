namespace TELBEZO.RET.InvisibilityAdvisor
{
	/// <summary>
	/// Each command has its own value, so a switch can tell them apart.
	/// </summary>
	internal enum AddInRevitCommand
	{
		None,
		PickSingleElement,
		SelectByCrossingWindow,
		SelectById = 7,
		FindElement = 3,
		Fix = 4,
		Show = 5,
		ReturnToMainForm = 6,
		PerformExtensiveTests = 99
	}
}
