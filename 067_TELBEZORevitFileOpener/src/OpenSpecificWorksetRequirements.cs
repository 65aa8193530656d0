namespace TELBEZO.Revit.FileOpener
{
	/// <summary>Workset requirement options for opening Workshared files.
	/// </summary>
	public enum OpenSpecificWorksetRequirements
	{
		/// <summary>Unknown value.
		/// </summary>
		Unknown = -1,

		/// <summary>All specified Worksets must exist.
		/// </summary>
		AllSpecifiedWorksetsMustExist,

		/// <summary>At least one specified Workset must exist.
		/// </summary>
		AtLeastOneSpecifiedWorksetMustExist,

		/// <summary>No specified Worksets must exist.
		/// </summary>
		NoSpecifiedWorksetsMustExist,
	}
}
