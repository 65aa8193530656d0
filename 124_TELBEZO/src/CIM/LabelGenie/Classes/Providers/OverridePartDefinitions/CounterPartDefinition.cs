/*
 * Supplies a single shared definition for the counter part, which is always editable through
 * customization and creates a new CounterPart on each call.
 */
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions
{
    internal class CounterPartDefinition : IOverridePartDefinition
    {
        /// <summary>
        /// Created once when the type initialises; the private constructor leaves Instance() as the
        /// only way to obtain it.
        /// </summary>
        private readonly static CounterPartDefinition instance = new CounterPartDefinition();

        public static CounterPartDefinition Instance()
        {
            return instance;
        }
        private CounterPartDefinition() { }
        private readonly DataSourceProvider owner;
        private readonly string propertyName;

        public DataSourceProvider Owner()
        {
            return owner;
        }

        public string PropertyName()
        {
            return this.propertyName;
        }

        public EditBehavior EditBehavior()
        {
            return Classes.Settings.OverrideParts.EditBehavior.Customization;
        }

        public string Description()
        {
            return "The only feature that guarantees unique values for new subject IDs.";
        }

        public OverridePart CreatePart(Classes.Settings.LabelSettings labelSettings)
        {
            // The label settings are not used, and every call returns a fresh part.
            return new CounterPart();
        }
    }
}
