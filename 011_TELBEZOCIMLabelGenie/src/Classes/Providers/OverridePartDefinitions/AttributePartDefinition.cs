/*
 * Describes a plain attribute label part, identified by a data source and a property name, that is
 * never editable. ToOverridePart wraps the definition in a new AttributePart. Equals and
 * GetHashCode give value equality over the same two members, so two separately built definitions
 * for one source and property compare equal and hash alike.
 */
using System;
using System.Collections.Generic;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions
{
    internal class AttributePartDefinition : IOverridePartDefinition
    {
        private readonly DataSourceProvider _dataSource;
        private readonly string _property;

        public AttributePartDefinition(DataSourceProvider dataSource, string property)
        {
            _dataSource = dataSource;
            _property = property;
        }

        public DataSourceProvider DataSource => _dataSource;
        public string Property => _property;
        public EditBehavior EditBehavior => EditBehavior.None;

        public string DisplayName
        {
            get 
            {
                return $"Database: {DataSource.Name} / Attribute Name: {Property}";
            }
        }

        public OverridePart ToOverridePart(Settings.LabelSettings settings)
        {
            return new AttributePart(this);
        }

        public override bool Equals(object rawThat)
        {
            AttributePartDefinition that = rawThat as AttributePartDefinition;
            // Both the DataSource (compared with ==) and the Property string must match. Any
            // non-AttributePartDefinition, including null, yields false.
            return that != null 
                && DataSource == that.DataSource
                && Property == that.Property;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The hash folds in the same two members that Equals compares, so equal
                // definitions always hash alike. unchecked lets the multiplications wrap on
                // overflow instead of throwing, and EqualityComparer turns a null member into 0.
                int hash = -545193496;
                hash = (hash * -1521134295) + EqualityComparer<DataSourceProvider>.Default.GetHashCode(DataSource);
                hash = (hash * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Property);
                return hash;
            }
        }
    }
}
