/*
 * Holds one survey figure prefix's settings: a name, enabled and required flags reached through
 * get and set methods, and layer, style and site text.
 */
using System.Windows.Forms;
using TELBEZO.Products.Data;

namespace TELBEZO.CIM.SurveyTemplateManager.Classes
{
    class CustomisedSurveyFigurePrefix
    {
        /// <summary>
        /// Both flags default to false until their setters are called.
        /// </summary>
        private bool isEnabled;
        private bool isRequired;

        internal string Name { get; set; }

        internal bool GetIsEnabled()
        {
            return isEnabled;
        }

        internal void SetIsEnabled(bool value)
        {
            isEnabled = value;
        }

        internal bool GetIsRequired()
        {
            return isRequired;
        }

        internal void SetIsRequired(bool value)
        {
            isRequired = value;
        }

        /// <summary>
        /// No validation is done, so null or empty values are stored as given.
        /// </summary>
        internal string Layer { get; set; }
        internal string Style { get; set; }
        internal string Site { get; set; }
    }
}
