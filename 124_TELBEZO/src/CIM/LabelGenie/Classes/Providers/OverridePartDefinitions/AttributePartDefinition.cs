/*
 * Defines a label part that takes its value from one property of a data source provider, and
 * produces AttributePart instances for it. Two definitions count as the same when they share the
 * very same provider object and property name. The hash code is built from those same two values,
 * so the type can serve as a dictionary or set key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions
{
    internal class AttributePartDefinition : IOverridePartDefinition
    {
        private readonly DataSourceProvider owner;
        private readonly string propertyName;

        public AttributePartDefinition(DataSourceProvider owner, string propertyName)
        {
            this.owner = owner;
            this.propertyName = propertyName;
        }

        public DataSourceProvider Owner()
        {
            return this.owner;
        }

        public string PropertyName()
        {
            return this.propertyName;
        }

        public EditBehavior EditBehavior()
        {
            return Classes.Settings.OverrideParts.EditBehavior.None;
        }

        public string Description()
        {
            return "Gets its value from the '" + this.Owner().Name + "' property '" + this.PropertyName() + "'.";
        }


        public OverridePart CreatePart(Classes.Settings.LabelSettings labelSettings)
        {
            return new AttributePart(this);
        }

        public override bool Equals(object obj)
        {
            AttributePartDefinition objAsAttributePartDef = obj as AttributePartDefinition;
            // The owner is compared by reference, not through Equals, while property names use
            // ordinal string equality.
            return (objAsAttributePartDef != null) &&
                Object.ReferenceEquals(this.Owner(), objAsAttributePartDef.Owner()) &&
                (this.PropertyName() == objAsAttributePartDef.PropertyName());
        }

        public override int GetHashCode()
        {
            // Combines both fields in the usual multiply-and-add way; a null owner or property
            // name contributes zero to the result.
            int hashCode = -545193496;
            hashCode = hashCode * -1521134295 + EqualityComparer<DataSourceProvider>.Default.GetHashCode(this.Owner());
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.PropertyName());
            return hashCode;
        }
    }
}
