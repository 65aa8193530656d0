/*
 * Offers factory methods that build AcadFieldDefinition objects by passing named arguments to its
 * constructor.
 */
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions
{
    /// <summary>
    /// Static class for accessing definition objects
    /// </summary>
    internal static class OverridePartDefinition
    {
        /// <summary>
        /// Passes no customization property name, so the definition's Property falls back to the
        /// label.
        /// </summary>
        public static AcadFieldDefinition AcadField(DataSourceProvider owner, string label, AcadFieldCustomizationDefinition customizationDefinition = null, string defaultValue = null)
        {
            return new AcadFieldDefinition(owner: owner, label: label, customizationDefinition: customizationDefinition, defaultValue: defaultValue);
        }
        /// <summary>
        /// Forwards every argument; a null customizationPropertyName likewise makes Property equal
        /// to the label.
        /// </summary>
        public static AcadFieldDefinition AcadField(DataSourceProvider owner, string label, string customizationPropertyName = null, AcadFieldCustomizationDefinition customizationDefinition = null, string defaultValue = null)
        {
            return new AcadFieldDefinition(
                owner: owner,
                label: label,
                customizationPropertyName: customizationPropertyName,
                customizationDefinition: customizationDefinition,
                defaultValue: defaultValue
            );
        }
    }
}
