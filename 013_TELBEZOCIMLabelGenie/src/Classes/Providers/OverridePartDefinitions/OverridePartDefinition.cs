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
        /// fieldName becomes the field property and prop is only shown. A call with only a provider
        /// and prop takes the overload above.
        /// </summary>
        public static AcadFieldDefinition CreateField(DataSourceProvider provider, string prop, string fieldName, AcadFieldCustomizationDefinition customization = null, string requiredFormat = null)
        {
            return new AcadFieldDefinition(provider, prop, fieldName, customization, requiredFormat);
        }
    }
}
