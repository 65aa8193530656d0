/*
 * Codes naming each add-in command; None is zero, so a default value selects no command.
 */
namespace TELBEZO.RET.OccupantFlowAnalyzer
{
	internal enum AddInRevitCommand
	{
		None = 0,
		FindPath = 1,
		FindPaths = 2,
		CalculateLoads = 3,	//Occupant flow.
		DeletePaths = 4,
		FindExits = 5,

		GetFirstPoint = 6,
		GetSecondPoint = 7,
		AddParameter = 8,

		/// <summary>
		/// The quick-select codes sit at 90 and 91, apart from the 0–8 run.
		/// </summary>
		SelectImpassableElementsUsingQuickSelect = 90,
		SelectTargetElementsUsingQuickSelect = 91
	}
}
