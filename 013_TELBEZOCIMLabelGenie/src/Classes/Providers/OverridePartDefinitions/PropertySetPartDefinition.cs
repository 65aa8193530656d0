/*
 * Describes one property set value, identified by provider, table name and value name, and creates
 * PropertySetPart instances from itself. Equality over all three fields lets separately built
 * definitions count as the same.
 */
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using System.Collections.Generic;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions
{
    internal class PropertySetPartDefinition : IOverridePartDefinition
    {
        public PropertySetPartDefinition(DataSourceProvider provider, string tableName, string name)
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
        /// Uses the same "(P).(T: N)" shape as ODataPartDefinition, so the shown text alone does
        /// not tell the two kinds apart.
        /// </summary>
        public string DisplayName => $"({Provider.Name}).({TableName}: {Name})";

        public OverridePart CreatePart(LabelSettings settings)
        {
            return new PropertySetPart(this);
        }

        public override bool Equals(object obj)
        {
            // The type test is part of equality. A PropertySetPartDefinition never equals an
            // ODataPartDefinition, even when provider, table and name are the same.
            return obj is PropertySetPartDefinition def && Provider == def.Provider && Name == def.Name && TableName == def.TableName;
        }

        public override int GetHashCode()
        {
            // Like the OData version, only TableName and Name are hashed, so this stays consistent
            // with Equals while leaving Provider out.
            int hashCode = 1986498498;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(TableName);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Name);
            return hashCode;
        }
    }
}
