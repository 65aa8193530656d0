/*
 * Describes one named value from a provider and creates UdpPart instances from itself. Value
 * equality on provider and name lets two separately built definitions count as the same.
 */
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using System.Collections.Generic;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions
{
    internal class UdpPartDefinition : IOverridePartDefinition
    {
        public UdpPartDefinition(DataSourceProvider provider, string name)
        {
            Provider = provider;
            Name = name;
        }

        public DataSourceProvider Provider { get; }
        public string Name { get; }

        public EditBehavior EditBehavior => EditBehavior.None;

        /// <summary>
        /// For provider "P" and name "N" this gives "(P).(N)".
        /// </summary>
        public string DisplayName => $"({Provider.Name}).({Name})";

        public OverridePart CreatePart(LabelSettings settings)
        {
            return new UdpPart(this);
        }

        public override bool Equals(object obj)
        {
            // Providers are compared with == and names as case-sensitive strings.
            return obj is UdpPartDefinition def && Provider == def.Provider && Name == def.Name;
        }

        public override int GetHashCode()
        {
            // Unlike the OData and property set versions, Provider is hashed here along with Name.
            // Both fields match what Equals compares, so equal definitions hash equally.
            int hashCode = -631543230;
            hashCode = hashCode * -1521134295 + EqualityComparer<DataSourceProvider>.Default.GetHashCode(Provider);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Name);
            return hashCode;
        }
    }
}
