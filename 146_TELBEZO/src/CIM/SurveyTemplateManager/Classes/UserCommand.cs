/*
 * Names the commands a user may issue; most act on description key sets.
 */
namespace TELBEZO.CIM.SurveyTemplateManager.Classes {
	internal enum UserCommand
	{
		/// <summary>
		/// Zero, so an unset command defaults to None.
		/// </summary>
		None,
		ExtractDescriptionKeySet,
		ImportDescriptionKeySet,
		NewDescriptionKeySet,
		ModifyDescriptionKeySet,
		ConfirmDescriptionKeySetChanges,
		ExitDescriptionKeySet,
		ExtractEmptyTemplate
	}
}
