/*
 * An empty class with no state and a constructor that does nothing.
 */
namespace TELBEZO.SELTEVIA.SurveyTemplateManager.Classes
{
    class AeccSurveyFigureDatabase
    {
        public AeccSurveyFigureDatabase()
        {
        }
    }
}
