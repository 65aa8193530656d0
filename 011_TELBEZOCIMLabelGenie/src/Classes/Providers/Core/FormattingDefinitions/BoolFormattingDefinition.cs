/*
 * Describes a boolean formatting option with a default value. DBCCPAEEJJMIOMIFLMHDKNKFFKDNJALBOPJO
 * turns the default into a property holding its text, Validate checks that text parses as a bool,
 * and GetValue reads the stored text back from the label settings.
 */
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using System.Linq;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions
{
    internal class BoolFormattingDefinition : FormattingDefinition
    {
        private readonly bool defaultValue;
        public static BoolFormattingDefinition Create(string name, string displayName, bool defaultValue = false) => new BoolFormattingDefinition(name, displayName, defaultValue);
        public static BoolFormattingDefinition Create(string name, bool defaultValue = false) => new BoolFormattingDefinition(name, name, defaultValue);
        public BoolFormattingDefinition(string name, string displayName, bool defaultValue) : base(name, displayName) { this.defaultValue = defaultValue; }
        public bool DefaultValue => defaultValue;
        public override string Validate(Autodesk.AutoCAD.DatabaseServices.Database database, string stringValue) => null;
        /// <summary>
        /// Returns null when the text parses, for example "True" or "false" in any letter case, and
        /// the fixed message string otherwise; the database overload accepts anything.
        /// </summary>
        public override string Validate(string stringValue) => bool.TryParse(stringValue, out var _) ? null : "CEFFBCGPHNINDGEGFNIBKIBKNDPOEKBIONDC";
        /// <summary>
        /// DefaultValue.ToString() gives "True" or "False", which bool.Parse in GetValue reads
        /// back.
        /// </summary>
        public override FormattingProperty DBCCPAEEJJMIOMIFLMHDKNKFFKDNJALBOPJO() => new FormattingProperty(DLFEANBNPHFFCIIABLNPBLGCEEDEHBAJEDGE(), DefaultValue.ToString());
        /// <summary>
        /// Requires the settings to hold a property whose Name matches
        /// DLFEANBNPHFFCIIABLNPBLGCEEDEHBAJEDGE() and whose Value is bool text; otherwise the
        /// lookup or bool.Parse throws.
        /// </summary>
        public bool GetValue(LabelSettings settings) => bool.Parse(settings.FormattingProperties.FirstOrDefault(f => f.Name == DLFEANBNPHFFCIIABLNPBLGCEEDEHBAJEDGE()).Value);
    }
}
