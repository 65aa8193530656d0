/*
 * Static factory helpers that build an AcadFieldDefinition from a data source provider and field
 * name, passing an optional customization definition and value straight to the constructor; one
 * overload also takes a module reference.
 */
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions
{
    internal static class OverridePartDefinition
    {
        public static AcadFieldDefinition AcadField(DataSourceProvider provider, string fieldName, AcadFieldCustomizationDefinition customizationDefinition = null, string customizationValue = null)
        {
            // The module reference is fixed to null here, so this overload builds a field
            // definition with no module reference.
            return new AcadFieldDefinition(provider, fieldName, null, customizationDefinition, customizationValue);
        }
        public static AcadFieldDefinition AcadField(DataSourceProvider provider, string fieldName, string moduleReference = null, AcadFieldCustomizationDefinition customizationDefinition = null, string customizationValue = null)
        {
            // Passes every argument through unchanged, including a module reference that may
            // itself be null.
            return new AcadFieldDefinition(provider, fieldName, moduleReference, customizationDefinition, customizationValue);
        }
    }
}
