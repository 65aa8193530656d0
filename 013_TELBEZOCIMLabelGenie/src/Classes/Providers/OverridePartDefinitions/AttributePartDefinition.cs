/*
 * Describes a block attribute read through a provider and creates AttributePart instances from
 * itself. Value equality on provider and attribute name lets two separately built definitions
 * count as the same.
 */
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using System.Collections.Generic;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions
{
    internal class AttributePartDefinition : IOverridePartDefinition
    {
        public AttributePartDefinition(DataSourceProvider provider, string attributeName)
        {
            Provider = provider;
            AttributeName = attributeName;
        }

        public DataSourceProvider Provider { get; }
        public string AttributeName { get; }

        public EditBehavior EditBehavior => EditBehavior.None;

        /// <summary>
        /// Wraps the name in %&lt; &gt;%. For provider "P" and attribute "TAG" this gives
        /// "%&lt;(P).(TAG)&gt;%".
        /// </summary>
        public string DisplayName => $"%<({Provider.Name}).({AttributeName})>%";

        public OverridePart CreatePart(LabelSettings settings)
        {
            return new AttributePart(this);
        }

        public override bool Equals(object obj)
        {
            // Providers are compared with == and attribute names as strings, so the name
            // comparison is case-sensitive.
            return obj is AttributePartDefinition def && Provider == def.Provider && AttributeName == def.AttributeName;
        }

        public override int GetHashCode()
        {
            // Hashes the same two fields Equals compares, so equal definitions always give equal
            // hash codes and work as dictionary or set keys.
            int hashCode = -545193496;
            hashCode = hashCode * -1521134295 + EqualityComparer<DataSourceProvider>.Default.GetHashCode(Provider);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(AttributeName);
            return hashCode;
        }
    }
}
