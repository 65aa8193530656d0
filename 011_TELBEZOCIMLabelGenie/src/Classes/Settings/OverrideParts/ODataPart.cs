/*
 * Pulls a single value, addressed by provider, table and field name, out of the values already
 * gathered for the provider and writes it as plain text rather than as a field. When the part is
 * read from JSON, the provider and definition are resolved from the stored names only on first
 * use.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Enums;
using Newtonsoft.Json;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts
{
    [JsonObject]
    internal class ODataPart : OverridePart
    {
        [JsonProperty]
        public string Name { get; private set; }
        [JsonProperty]
        public string TableName { get; private set; }
        [JsonProperty]
        public string ProviderName { get; private set; }

        /// <summary>
        /// The lookup is deferred until after deserialization has set ProviderName. Reading
        /// Definition also triggers this lookup.
        /// </summary>
        [JsonIgnore]
        private Lazy<DataSourceProvider> DataSourceProviderFactory { get; }

        [JsonIgnore]
        public DataSourceProvider Provider => DataSourceProviderFactory.Value;

        [JsonIgnore]
        private Lazy<ODataPartDefinition> DefinitionFactory { get; }

        [JsonIgnore]
        public override IOverridePartDefinition Definition => DefinitionFactory.Value;
        
        public ODataPart()
        {
            DataSourceProviderFactory = new Lazy<DataSourceProvider>(() => ProviderMapper.GetFromName(ProviderName));
            DefinitionFactory = new Lazy<ODataPartDefinition>(() => new ODataPartDefinition(Provider, TableName, Name));
        }

        /// <summary>
        /// The names are copied for serialization, and the given provider and definition are kept,
        /// so no lookup by name happens.
        /// </summary>
        public ODataPart(ODataPartDefinition definition)
        {
            Name = definition.Name;
            TableName = definition.TableName;
            ProviderName = definition.Provider.Name;
            DataSourceProviderFactory = new Lazy<DataSourceProvider>(() => definition.Provider);
            DefinitionFactory = new Lazy<ODataPartDefinition>(() => definition);
        }

        public override string GetDisplay()
        {
            // Provider P, table T and field F display as <<%P%.T.F%%.
            return "<<%" + this.ProviderName + "%." + this.TableName + "." + this.Name + "%%";
        }

        public override string GetFieldText(Database writeDb, ProcessingInfo processInfo, PartReferences references)
        {
            // This is three nested lookups: provider, then table, then field. A miss at any level
            // falls through to the placeholder text.
            if (references.DataSourceReferences.TryGetValue(Provider, out DataSourceReferences dataSourceReferences))
            {
                if (dataSourceReferences.Values.TryGetValue(TableName, out Dictionary<string, string> values))
                {
                    if (values.TryGetValue(Name, out string value))
                    {
                        return value;
                    }
                }
            }

            string dataSourceReferenceNotSupported = "*\"Data Source References Not Supported\"*";

            return dataSourceReferenceNotSupported;
        }

        public override string GetPreview()
        {
            return GetDisplay();
        }

        /// <summary>
        /// References are requested only from this part's own provider; the check resolves Provider
        /// if that has not happened yet.
        /// </summary>
        public override bool NeedsReferenceFrom(DataSourceProvider provider)
        {
            return provider.Equals(Provider);
        }

        [JsonIgnore]
        public override PreprocessOverrideParts Classification => PreprocessOverrideParts.OData;
    }
}
