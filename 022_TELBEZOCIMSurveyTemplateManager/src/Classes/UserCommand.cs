/*
 * Lists numbered commands for working with description key sets and for extracting an empty
 * template.
 */
namespace TELBEZO.CIM.SurveyTemplateManager.Classes
{
  internal enum UserCommand
  {
    /// <summary>
    /// Zero is the default value of any unassigned field of this enum type.
    /// </summary>
    None = 0,
    ExtractDescriptionKeySet = 1,
    ImportDescriptionKeySet = 2,
    NewDescriptionKeySet = 3,
    ModifyDescriptionKeySet = 4,
    ConfirmDescriptionKeySetChanges = 5,
    ExitDescriptionKeySet = 6,
    ExtractEmptyTemplate = 7,
  }
}
