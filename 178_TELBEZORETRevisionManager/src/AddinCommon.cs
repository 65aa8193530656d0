namespace TELBEZO.RET.RevisionManager
{
	/// <summary>
	/// Members start at 1, so a default or unset value of 0 matches no named member.
	/// </summary>
	public enum StartupCloudVisibilityRetrieval
	{
		/// <summary>
		/// Automatic determination on startup
		/// </summary>
		Automatic = 1,
		/// <summary>
		/// Always grab on startup
		/// </summary>
		Always,
		/// <summary>
		/// Never grab at startup 
		/// </summary>
		Never
	}


	/// <summary>
	/// Add In Revit Command
	/// </summary>
	internal enum AddInRevitCommand
	{
		/// <summary>
		/// None is 0, so an unassigned command field means no pending command.
		/// </summary>
		None = 0,
		GetRevisionsOnStartup = 1,
		UpdateCanBeFoundInViewStatusForAll = 2,
		Apply = 4,
		ApplyAndClose = 5
	}
}
