/*
 * Describes a label part that reads a column of a data source under an OData name. ToOverridePart
 * wraps the definition in a new ODataPart. Equals and GetHashCode give value equality, so
 * separately built definitions with the same source, column and name are interchangeable in
 * comparisons and hashed collections.
 */
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using System;
using System.Collections.Generic;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions
{
    internal class ODataPartDefinition : IOverridePartDefinition
    {
        private readonly DataSourceProvider _dataSource;
        private readonly string _column;
        private readonly string _name;

        public ODataPartDefinition(DataSourceProvider dataSource, string column, string name)
        {
            _dataSource = dataSource;
            _column = column;
            _name = name;
        }

        public DataSourceProvider DataSource => _dataSource;
        public string Column => _column;
        public string Name => _name;
        public EditBehavior EditBehavior => EditBehavior.None;

        public string DisplayName
        {
            get
            {
                // For example, source "Pipes", column "Dia" and name "x" give "Database: Pipes /
                // Attribute Name: Dia / OData:x", with no space after "OData:".
                return $"Database: {DataSource.Name} / Attribute Name: {Column} / OData:{Name}";
            }
        }

        public OverridePart ToOverridePart(Settings.LabelSettings settings)
        {
            return new ODataPart(this);
        }

        public override bool Equals(object rawThat)
        {
            ODataPartDefinition that = rawThat as ODataPartDefinition;
            // All three members must match: the DataSource by ==, and the Name and Column strings.
            return that != null
                && DataSource == that.DataSource
                && Name == that.Name
                && Column == that.Column;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Only Column and Name feed the hash, not DataSource. Equal definitions still hash
                // alike because they share both strings. Definitions from different sources with
                // the same column and name land in one bucket, and Equals tells them apart.
                int hash = 1986498498;
                hash = (hash * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Column);
                hash = (hash * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Name);
                return hash;
            }
        }
    }
}
