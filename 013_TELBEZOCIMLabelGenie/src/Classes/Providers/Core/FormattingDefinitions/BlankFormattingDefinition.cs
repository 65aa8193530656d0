/*
 * A singleton formatting definition with no display or serialized name that offers no default
 * property and accepts every value, since both Validate overloads return null.
 */
using Autodesk.AutoCAD.DatabaseServices;

using TELBEZO.CIM.LabelGenie.Classes.Settings;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions
{
    internal class BlankFormattingDefinition : Providers.Base.FormattingDefinition
    {
        private BlankFormattingDefinition() : base(null, null) { }

        public static BlankFormattingDefinition Instance { get; } = new BlankFormattingDefinition();

        public override FormattingProperty GetDefaultProperty() => null;
        public override string Validate(Database db, string value) => null;
        public override string Validate(string value) => null;
    }
}
