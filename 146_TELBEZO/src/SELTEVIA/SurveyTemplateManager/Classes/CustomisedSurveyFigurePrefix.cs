/*
 * Holds one survey figure prefix's settings as plain properties, which code in the same assembly
 * can read and set.
 */
namespace TELBEZO.SELTEVIA.SurveyTemplateManager.Classes
{
    class CustomisedSurveyFigurePrefix
    {
        internal string Name { get; set; }

        /// <summary>
        /// This flag and IsLotLine are independent, and nothing here stops both from being true.
        /// </summary>
        internal bool IsBreakline { get; set; }

        internal bool IsLotLine { get; set; }

        internal string Layer { get; set; }

        internal string Style { get; set; }

        internal string Site { get; set; }

        public CustomisedSurveyFigurePrefix()
        {
        }
    }
}
