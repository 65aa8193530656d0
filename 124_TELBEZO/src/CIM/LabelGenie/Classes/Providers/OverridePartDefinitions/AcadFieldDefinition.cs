/*
 * Describes one label part whose value comes from a named property of a data source provider, and
 * creates and recognises the matching AcadFieldPart. The constructor fixes all state. CreatePart
 * hands the definition itself to each new part. CanRead later matches a stored part back to this
 * definition by comparing the part's Name with Property and its Owner with the provider's name.
 */
using System;
using System.Linq;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions
{
    internal sealed class AcadFieldDefinition : IOverridePartDefinition
    {
        private readonly AcadFieldCustomizationDefinition customizationDefinition;
        private readonly string customizationPropertyName;
        private readonly DataSourceProvider owner;
        private readonly string property;
        private readonly string defaultValue;

        public AcadFieldDefinition(DataSourceProvider owner, string label, string customizationPropertyName = null, AcadFieldCustomizationDefinition customizationDefinition = null, string defaultValue = null)
        {
            // When no customization property name is given, Property falls back to the label, so
            // for label "Layer" both Property and PropertyValue return "Layer".
            this.customizationPropertyName = customizationPropertyName ?? label;
            this.owner = owner;
            this.property = label;
            this.defaultValue = defaultValue;
            this.customizationDefinition = customizationDefinition;
        }

        public AcadFieldCustomizationDefinition CustomizationDefinition()
        {
            return this.customizationDefinition;
        }

        public EditBehavior EditBehavior()
        {
            // Editing through customization is offered only when a customization definition was
            // supplied to the constructor.
            if (this.CustomizationDefinition() != null) return Classes.Settings.OverrideParts.EditBehavior.Customization;
            return Classes.Settings.OverrideParts.EditBehavior.None;
        }

        /// <summary>
        /// This is the key that TryReadPart compares against a part's name, which can differ from
        /// the label returned by PropertyValue and shown in Description.
        /// </summary>
        public string Property
        {
            get { return this.customizationPropertyName; }
        }

        public DataSourceProvider Owner()
        {
            return this.owner;
        }

        public string PropertyValue()
        {
            return this.property;
        }

        public string Description()
        {
            return "Gets its value from the '" + this.Owner().Name + "' property '" + this.PropertyValue() + "'.";
        }

        public string DefaultValue()
        {
            return this.defaultValue;
        }

        public OverridePart CreatePart(Classes.Settings.LabelSettings labelSettings)
        {
            // The label settings are not used; the new part keeps a reference to this definition.
            return new AcadFieldPart(this);
        }

        private bool TryReadPart(OverridePart part, out AcadFieldPart acadFieldPart)
        {
            var fp = part as AcadFieldPart;
            // A part matches only if it is an AcadFieldPart whose name equals Property and whose
            // owner string equals the provider's Name; anything else, including a null part,
            // yields false and a null out value.
            if (fp != null && fp.Name.Equals(this.Property) && fp.Owner.Equals(this.Owner().Name))
            {
                acadFieldPart = fp;
                return true;
            }
            else
            {
                acadFieldPart = null;
                return false;
            }
        }

        public bool CanRead(OverridePart part)
        {
            AcadFieldPart partAcadField;
            return this.TryReadPart(part, out partAcadField);
        }
    }
}
