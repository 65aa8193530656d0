/*
 * Label part that shows one property-set field value taken from a provider's related table
 * references. Provider and definition are resolved lazily. With the parameterless constructor,
 * they are built from ProviderName, TableName and Name on first use, so those names must be set
 * before Provider or Definition is first read. Reading Definition also forces Provider, because
 * the definition is created from it.
 */
using System;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Enums;
using Newtonsoft.Json;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts
{
    [JsonObject]
    internal class PropertySetPart : OverridePart
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PropertySetPart()
        {
            // Nothing is resolved yet; both lazies read the string properties only when first
            // accessed.
            DataSourceProviderFactory
                = new Lazy<DataSourceProvider>(GetDefaultDataSourceProvider);
            DefinitionFactory
                = new Lazy<PropertySetPartDefinition>(CreateDefinition);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PropertySetPart(PropertySetPartDefinition definition)
        {
            // Copies the names so that the JSON properties match the supplied definition, while
            // the provider and definition objects are taken directly from it.
            Name = definition.Name;
            TableName = definition.GetTableName();
            ProviderName = definition.GetProvider().Name;
            DataSourceProviderFactory
                = new Lazy<DataSourceProvider>(() => definition.GetProvider());
            DefinitionFactory = new Lazy<PropertySetPartDefinition>(() => definition);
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
        private Lazy<PropertySetPartDefinition> DefinitionFactory { get; }

        [JsonIgnore]
        public override IOverridePartDefinition Definition => DefinitionFactory.Value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetDisplay()
        {
            return $"PS: {ProviderName}.{TableName}.{Name}";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string
            GetFieldText(Database writeDb, ProcessingInfo processInfo, PartReferences references)
        {
            // All three lookups must succeed, for example provider entry, then table "Pipes", then
            // field "Diameter". A miss at any step falls through to the error text.
            if (references.GetDataSourceReferences().TryGetValue(Provider, out var reference)
                && reference.GetRelatedTableReferences().TryGetValue(TableName, out var recordValues)
                && recordValues.TryGetValue(Name,
                    out var value))
            {
                return value;
            }

            return "#Err";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetPreview()
        {
            return GetDisplay();
        }

        /// <summary>
        /// True only when the given provider equals this part's provider, which also forces the
        /// Provider lazy to resolve.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool NeedsReferenceFrom(DataSourceProvider provider)
        {
            return provider.Equals(Provider);
        }

        [JsonIgnore]
        public override PreprocessOverrideParts Classification => PreprocessOverrideParts.PropertySet;

        /// <summary>
        /// Lookup is by the serialized provider name; the mapper decides what an unknown name
        /// yields.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataSourceProvider GetDefaultDataSourceProvider()
        {
            return ProviderMapper.GetProvider(ProviderName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private PropertySetPartDefinition CreateDefinition()
        {
            // Builds the definition from the resolved Provider plus the serialized table and field
            // names.
            return new PropertySetPartDefinition(Provider, TableName, Name);
        }
    }
}
