using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions
{
    internal static class OverridePartDefinition
    {
        /// <summary>
        /// Property falls back to prop, so the field and display names are the same.
        /// </summary>
        public static AcadFieldDefinition CreateField(DataSourceProvider provider, string prop, AcadFieldCustomizationDefinition customization = null, string requiredFormat = null)
        {
            return new AcadFieldDefinition(provider, prop, customization: customization, requiredFormatting: requiredFormat);
        }

        /// <summary>
        /// When fieldName is given it becomes the field property and prop is only shown. When
        /// fieldName is omitted, a call with only a provider and prop is ambiguous with the
        /// overload above, so callers must pass another argument.
        /// </summary>
        public static AcadFieldDefinition CreateField(DataSourceProvider provider, string prop, string fieldName = null, AcadFieldCustomizationDefinition customization = null, string requiredFormat = null)
        {
            return new AcadFieldDefinition(provider, prop, fieldName, customization, requiredFormat);
        }
    }
}
