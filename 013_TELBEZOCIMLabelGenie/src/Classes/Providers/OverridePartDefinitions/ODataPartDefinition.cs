/*
 * Describes one value from a table, identified by provider, table name and value name, and creates
 * ODataPart instances from itself. Equality over all three fields lets separately built
 * definitions count as the same.
 */
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using System.Collections.Generic;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions
{
    internal class ODataPartDefinition : IOverridePartDefinition
    {
        public ODataPartDefinition(DataSourceProvider provider, string tableName, string name)
        {
            Provider = provider;
            TableName = tableName;
            Name = name;
        }

        public DataSourceProvider Provider { get; }
        public string TableName { get; }
        public string Name { get; }

        public EditBehavior EditBehavior => EditBehavior.None;

        /// <summary>
        /// For provider "P", table "T" and name "N" this gives "(P).(T: N)".
        /// </summary>
        public string DisplayName => $"({Provider.Name}).({TableName}: {Name})";

        public OverridePart CreatePart(LabelSettings settings)
        {
            return new ODataPart(this);
        }

        public override bool Equals(object obj)
        {
            // All three fields must agree. Providers are compared with == and names as
            // case-sensitive strings.
            return obj is ODataPartDefinition def && Provider == def.Provider && Name == def.Name && TableName == def.TableName;
        }

        public override int GetHashCode()
        {
            // Only TableName and Name are hashed, not Provider. Equal definitions still hash the
            // same, and same-named entries from different providers share a bucket, where Equals
            // tells them apart.
            int hashCode = 1986498498;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(TableName);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Name);
            return hashCode;
        }
    }
}
