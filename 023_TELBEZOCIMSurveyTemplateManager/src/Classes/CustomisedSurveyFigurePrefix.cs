/*
 * Holds the settings of one survey figure prefix as plain internal properties: a name, two flags,
 * and string names for the layer, style and site.
 */
namespace TELBEZO.CIM.SurveyTemplateManager.Classes
{
    class CustomisedSurveyFigurePrefix
    {
        internal string Name { get; set; }
        internal bool IsBreakline { get; set; }
        internal bool IsLotLine { get; set; }
        internal string Layer { get; set; }
        internal string Style { get; set; }
        internal string Site { get; set; }

    }
}
