/*
 * Describes a true/false formatting option: factories build it with a default, Validate checks
 * text with bool.TryParse, GetDefaultProperty writes the default as text, and Parse reads the
 * stored value back from label settings.
 */
using System.Linq;

using Autodesk.AutoCAD.DatabaseServices;

using TELBEZO.CIM.LabelGenie.Classes.Settings;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions
{
    internal class BoolFormattingDefinition : Providers.Base.FormattingDefinition
    {
        public static BoolFormattingDefinition Create(string displayName, string serializedName,
            bool defaultValue = false)
        {
            return new BoolFormattingDefinition(displayName, serializedName, defaultValue);
        }

        /// <summary>
        /// Uses the one name as both display and serialized name.
        /// </summary>
        public static BoolFormattingDefinition Create(string name, bool defaultValue = false)
        {
            return new BoolFormattingDefinition(name, name, defaultValue);
        }

        public BoolFormattingDefinition(string displayName, string serializedName, bool defaultValue) :
            base(displayName, serializedName)
        {
            DefaultValue = defaultValue;
        }

        public bool DefaultValue { get; }

        public override string Validate(Database a, string value) => null;

        public override string Validate(string value)
        {
            // bool.TryParse accepts "True" or "false" in any letter case, so "TRUE" passes while
            // "1" or "yes" return the error.
            return bool.TryParse(value, out _) ? null : "Invalid value";
        }

        /// <summary>
        /// bool.ToString yields "True" or "False", which Parse reads back.
        /// </summary>
        public override FormattingProperty GetDefaultProperty() => new(SerializedName, DefaultValue.ToString());

        public bool Parse(LabelSettings settings)
        {
            return bool.Parse(settings.FormattingProperties.FirstOrDefault(p => p.Name == SerializedName).Value);
        }
    }
}
