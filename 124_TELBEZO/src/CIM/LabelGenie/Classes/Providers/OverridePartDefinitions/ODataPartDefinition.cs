/*
 * Defines a label part whose value is one property read from a named data source of a provider,
 * and creates ODataPart instances from it. Equality depends on the provider object, the data
 * source name and the property name. Two definitions naming the same property in different sources
 * therefore stay distinct.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions
{
    internal class ODataPartDefinition : IOverridePartDefinition
    {
        private readonly DataSourceProvider owner;
        private readonly string propertyName;
        private readonly string name;

        public ODataPartDefinition(DataSourceProvider owner, string propertyName, string name)
        {
            this.owner = owner;
            this.propertyName = propertyName;
            this.name = name;
        }

        public DataSourceProvider Owner()
        {
            return owner;
        }

        public string PropertyName()
        {
            return this.propertyName;
        }

        public string Name
        {
            get { return this.name; }
        }

        public EditBehavior EditBehavior()
        {
            return Classes.Settings.OverrideParts.EditBehavior.None;
        }

        public string Description()
        {
            return "Gets its value from the '" + this.Owner().Name + "' property '" + this.PropertyName() + "' from data source '" + this.Name + "'.";
        }

        public OverridePart CreatePart(Classes.Settings.LabelSettings labelSettings)
        {
            return new ODataPart(this);
        }

        public override bool Equals(object obj)
        {
            ODataPartDefinition objAsAttributePartDef = obj as ODataPartDefinition;
            // The provider must be the same object, while the source name and property name are
            // compared with ordinal string equality.
            return (objAsAttributePartDef != null) &&
                Object.ReferenceEquals(this.Owner(), objAsAttributePartDef.Owner()) &&
                (this.Name == objAsAttributePartDef.Name) &&
                (this.PropertyName() == objAsAttributePartDef.PropertyName());
        }

        public override int GetHashCode()
        {
            // Only the two strings feed the hash. Definitions from different providers with equal
            // names get the same hash but still compare unequal through Equals, which keeps the
            // hash consistent with equality.
            int hashCode = 1986498498;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.PropertyName());
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Name);
            return hashCode;
        }
    }
}
