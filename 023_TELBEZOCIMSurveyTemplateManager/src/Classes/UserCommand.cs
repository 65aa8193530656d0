/*
 * Lists the user actions on description key sets, with None as zero.
 */
namespace TELBEZO.CIM.SurveyTemplateManager.Classes
{
    enum UserCommand
    {
        None = 0,
        ExtractDescriptionKeySet,
        ImportDescriptionKeySet,
        NewDescriptionKeySet,
        ModifyDescriptionKeySet,
        ConfirmDescriptionKeySetChanges,
        ExitDescriptionKeySet,
        ExtractEmptyTemplate
    };
}
