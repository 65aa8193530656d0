/*
 * A single shared definition for text typed by the user. It offers text editing, creates empty
 * TextPart instances and returns the part's own text as preview, display name and field text.
 */
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using System.ComponentModel;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions
{
    internal class TextOverrideDefinition : IOverridePartDefinition
    {
        public static TextOverrideDefinition Instance { get; } = new TextOverrideDefinition();

        /// <summary>
        /// Text editing lets the user type the content that the three text getters below return.
        /// </summary>
        public EditBehavior EditBehavior => EditBehavior.Text;

        public string DisplayName => "Custom Text";

        private TextOverrideDefinition() { }

        public string GetPreviewFor(OverridePart part)
        {
            // The "as" cast gives null for a null part or one of another type, instead of
            // throwing. The same holds for the two methods below.
            return (part as TextPart)?.Text;
        }

        public string GetDisplayNameFor(OverridePart part)
        {
            return (part as TextPart)?.Text;
        }

        public string GetFieldTextFor(OverridePart part, Autodesk.AutoCAD.DatabaseServices.ObjectId id)
        {
            return (part as TextPart)?.Text;
        }

        /// <summary>
        /// Matches on type alone, so every TextPart belongs to this shared definition.
        /// </summary>
        public bool IsMatchFor(OverridePart part)
        {
            return part is TextPart;
        }

        /// <summary>
        /// Settings are ignored. The new part starts without text until the user edits it.
        /// </summary>
        public OverridePart CreatePart(LabelSettings settings)
        {
            return new TextPart();
        }
    }
}
