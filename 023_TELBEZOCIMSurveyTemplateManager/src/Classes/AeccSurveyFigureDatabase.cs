/*
 * Declares a class with no members beyond an empty parameterless constructor.
 */
namespace TELBEZO.CIM.SurveyTemplateManager.Classes
{
    class AeccSurveyFigureDatabase
    {
        public AeccSurveyFigureDatabase() { }
    }
}
