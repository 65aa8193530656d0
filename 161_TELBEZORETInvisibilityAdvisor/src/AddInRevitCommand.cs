namespace TELBEZO.RET.InvisibilityAdvisor
{
	/// <summary>
	/// SelectById and ReturnToMainForm share value 6, so a switch cannot tell them apart.
	/// </summary>
	internal enum AddInRevitCommand
	{
		None,
		PickSingleElement,
		SelectByCrossingWindow,
		SelectById = 6,
		FindElement = 3,
		Fix = 4,
		Show = 5,
		ReturnToMainForm = 6,
		PerformExtensiveTests = 99
	}
}
