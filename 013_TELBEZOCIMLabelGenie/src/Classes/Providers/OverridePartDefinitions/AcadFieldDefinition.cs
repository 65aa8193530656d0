/*
 * Describes one field taken from a property of a data source provider. It creates AcadFieldPart
 * instances from itself and recognises existing parts by property name and provider name. When a
 * customization definition is given, the part becomes editable through customization.
 */
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using System;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions
{
    internal sealed class AcadFieldDefinition : IOverridePartDefinition
    {
        public AcadFieldDefinition(DataSourceProvider provider, string displayProperty, string property = null,
                                   AcadFieldCustomizationDefinition customization = null,
                                   string requiredFormatting = null)
        {
            // When no separate property is passed, the shown name is also used as the field
            // property. For example, displayProperty "Length" with property null sets both to
            // "Length".
            Property = property ?? displayProperty;
            Provider = provider;
            DisplayProperty = displayProperty;
            RequiredFormatting = requiredFormatting;
            Customization = customization;
        }

        public AcadFieldCustomizationDefinition Customization { get; }

        /// <summary>
        /// Customization is only offered when a customization definition was supplied.
        /// </summary>
        public EditBehavior EditBehavior => Customization != null ? EditBehavior.Customization : EditBehavior.None;

        public string Property { get; }
        public DataSourceProvider Provider { get; }
        public string DisplayProperty { get; }

        /// <summary>
        /// For provider "P" and displayProperty "Length" this gives "(P).(Length)".
        /// </summary>
        public string DisplayName => $"({Provider.Name}).({DisplayProperty})";

        public string RequiredFormatting { get; }

        public OverridePart CreatePart(LabelSettings settings)
        {
            return new AcadFieldPart(this);
        }

        /// <summary>
        /// A part matches when it is an AcadFieldPart whose Name equals Property (not
        /// DisplayProperty) and whose Owner equals the provider's name. The comparison is by name,
        /// not by reference.
        /// </summary>
        private bool TryMatch(OverridePart part, out AcadFieldPart acadPart)
        {
            if (part is AcadFieldPart acad && acad.Name.Equals(Property) && acad.Owner.Equals(Provider.Name))
            {
                acadPart = acad;
                return true;
            }

            acadPart = null;
            return false;
        }

        public bool IsMatchFor(OverridePart part)
        {
            return TryMatch(part, out _);
        }
    }
}
