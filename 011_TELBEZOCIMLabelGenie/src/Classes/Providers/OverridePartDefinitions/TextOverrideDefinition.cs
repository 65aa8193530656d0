/*
 * Singleton definition for a free-text override part whose displayed value is the text stored on
 * the part itself. Each value getter casts the part to TextPart and returns its Text. Any other
 * part type gets null. IsApplicable uses the same type test.
 */
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions
{
    internal class TextOverrideDefinition : IOverridePartDefinition
    {
        #region Singleton Definition
        /// <summary>
        /// Created once when the class is initialized; the private constructor stops any other
        /// instance being made.
        /// </summary>
        private static readonly TextOverrideDefinition _Instance = new TextOverrideDefinition();

        public static TextOverrideDefinition Instance
        {
            get
            {
                return _Instance;
            }
        }

        private TextOverrideDefinition()
        {
        }
        #endregion
        #region IOverridePartDefinition Implementation
        /// <summary>
        /// Text edit behavior signals that the part's value is typed in directly.
        /// </summary>
        public EditBehavior EditBehavior => EditBehavior.Text;

        public string DisplayName => "Text to Display";

        public string GetCurrentValue(OverridePart overridePart)
        {
            TextPart textPart = overridePart as TextPart;
            // Returns null both when the part is not a TextPart and when its Text is null.
            return textPart?.Text;
        }

        public string GetTooltipValue(OverridePart overridePart)
        {
            TextPart textPart = overridePart as TextPart;
            return textPart?.Text;
        }

        /// <summary>
        /// The entity id is ignored because plain text does not depend on the labeled object.
        /// </summary>
        public string GetActualString(OverridePart overridePart, ObjectId entityId)
        {
            TextPart textPart = overridePart as TextPart;
            return textPart?.Text;
        }

        /// <inheritdoc />
        public bool IsApplicable(OverridePart overridePart)
        {
            return overridePart is TextPart;
        }

        /// <summary>
        /// Each call returns a fresh, separate TextPart; the label settings are not used.
        /// </summary>
        public OverridePart CreatePart(LabelSettings labelSettings)
        {
            return new TextPart();
        }
        #endregion
    }
}
