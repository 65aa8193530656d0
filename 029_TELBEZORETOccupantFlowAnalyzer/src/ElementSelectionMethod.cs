using System.Linq;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
	/// <summary>
	/// Values are fixed explicitly. Only View and Level restrict where the two elements may lie;
	/// All imposes neither restriction. OneByOne repeats from the first element until Esc.
	/// </summary>
	public enum ElementSelectionMethod
	{
		
		/// <summary>
		/// Find a path that connects two pre-selected elements.
		/// </summary>
		All = 0,
		
		/// <summary>
		/// Find a path that connects two pre-selected elements that must be in the same view.
		/// </summary>
		View = 1,
		
		/// <summary>
		/// Find a path that connects two pre-selected elements that must be on the same level.
		/// </summary>
		Level = 2,
		
		/// <summary>
		/// Find a path from the first pre-selected element to each impassable element that is clicked, one by one, until Esc is pressed.
		/// </summary>
		OneByOne = 3,
		
	}
}
