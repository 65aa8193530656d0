/*
 * Represents a label part that shows one value from a table, identified by ProviderName, TableName
 * and Name. The provider and an ODataPartDefinition are created lazily from those stored names.
 * GetFieldText reads the value already collected in the references and returns it as plain text
 * with no AutoCAD field, and NeedsReferenceFrom asks only its own provider to collect it.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Enums;

using Newtonsoft.Json;

using System;
using System.Reflection;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts
{
    [JsonObject]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    internal class ODataPart : OverridePart
    {
        public ODataPart()
        {
            DataSourceProviderFactory = new Lazy<DataSourceProvider>(() => ProviderMapper.GetDataSourceProvider(ProviderName));
            // Built on first access from the provider and the stored names, so those must be set
            // first.
            DefinitionFactory = new Lazy<ODataPartDefinition>(() => new ODataPartDefinition(Provider, TableName, Name));
        }

        public ODataPart(ODataPartDefinition definition)
        {
            Name = definition.Name;
            TableName = definition.TableName;
            ProviderName = definition.Provider.Name;
            // Reuses the given definition and its provider directly, with no lookup by name.
            DataSourceProviderFactory = new Lazy<DataSourceProvider>(() => definition.Provider);
            DefinitionFactory = new Lazy<ODataPartDefinition>(() => definition);
        }

        [JsonProperty]
        public string Name { get; private set; }

        [JsonProperty]
        public string TableName { get; private set; }

        [JsonProperty]
        public string ProviderName { get; private set; }

        [JsonIgnore]
        private Lazy<DataSourceProvider> DataSourceProviderFactory { get; }

        [JsonIgnore]
        public DataSourceProvider Provider => DataSourceProviderFactory.Value;

        [JsonIgnore]
        private Lazy<ODataPartDefinition> DefinitionFactory { get; }

        [JsonIgnore]
        public override IOverridePartDefinition Definition => DefinitionFactory.Value;

        public override string GetDisplay()
        {
            return $"({ProviderName}).({TableName}: {Name})";
        }

        public override string GetFieldText(Database writeDb, ProcessingInfo processInfo, PartReferences references)
        {
            // All three lookups must succeed: the provider reference, then the table by TableName,
            // then the value by Name. Any miss gives the placeholder.
            if (references.DataReferences.TryGetValue(Provider, out var source) &&
                source.ODataReferences.TryGetValue(TableName, out var table) &&
                table.TryGetValue(Name, out var value))
                return value;
            return "######";
        }

        public override string GetPreview()
        {
            return GetDisplay();
        }

        /// <summary>
        /// Only this part's own provider must supply its table values.
        /// </summary>
        public override bool NeedsReferenceFrom(DataSourceProvider provider) => provider.Equals(Provider);

        [JsonIgnore]
        public override PreprocessOverrideParts Classification { get; } = PreprocessOverrideParts.OData;
    }
}
