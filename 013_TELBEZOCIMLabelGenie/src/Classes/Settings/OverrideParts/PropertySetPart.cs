/*
 * Label part that shows one property set value, named by provider, property set table and
 * property. After deserialization only the three names are set, so the provider and definition are
 * resolved lazily on first use. The constructor that takes a definition reuses its provider and
 * definition directly. GetFieldText reads the value from the references that preprocessing
 * gathered for this part's provider.
 */
using System;
using System.Reflection;

using Autodesk.AutoCAD.DatabaseServices;

using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Enums;
using Newtonsoft.Json;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts
{
    [JsonObject]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    internal class PropertySetPart : OverridePart
    {
        /// <summary>
        /// Used by deserialization. Populate fills ProviderName, TableName and Name after this
        /// runs, which is why the lookups wait inside Lazy.
        /// </summary>
        public PropertySetPart()
        {
            DataSourceProviderFactory = new Lazy<Providers.Base.DataSourceProvider>(() => ProviderMapper.GetDataSourceProvider(ProviderName));
            DefinitionFactory = new Lazy<PropertySetPartDefinition>(() => new PropertySetPartDefinition(Provider, TableName, Name));
        }

        public PropertySetPart(PropertySetPartDefinition definition)
        {
            Name = definition.Name;
            TableName = definition.TableName;
            ProviderName = definition.Provider.Name;
            DataSourceProviderFactory = new Lazy<Providers.Base.DataSourceProvider>(() => definition.Provider);
            DefinitionFactory = new Lazy<PropertySetPartDefinition>(() => definition);
        }
        [JsonProperty]
        public string Name { get; private set; }

        [JsonProperty]
        public string TableName { get; private set; }

        [JsonProperty]
        public string ProviderName { get; private set; }

        [JsonIgnore]
        private Lazy<Providers.Base.DataSourceProvider> DataSourceProviderFactory { get; }
        [JsonIgnore]
        public Providers.Base.DataSourceProvider Provider { get { return DataSourceProviderFactory.Value; } }

        [JsonIgnore]
        private Lazy<PropertySetPartDefinition> DefinitionFactory { get; }

        [JsonIgnore]
        public override IOverridePartDefinition Definition { get { return DefinitionFactory.Value; } }

        public override string GetDisplay()
        {
            return $"({ProviderName}).({TableName}: {Name})";
        }

        public override string GetFieldText(Database writeDb, ProcessingInfo processInfo, PartReferences references)
        {
            // The lookup goes provider, then table, then property name. If any level is missing,
            // the placeholder is returned instead of throwing.
            if (references.DataReferences.TryGetValue(Provider, out var providerReferences) &&
                providerReferences.PropertySetReferences.TryGetValue(TableName, out var psReferences) &&
                psReferences.TryGetValue(Name, out var result))
                return result;

            return "######";
        }


        public override string GetPreview()
        {
            return GetDisplay();
        }

        /// <summary>
        /// A reference is needed only when the given provider is the one this part reads from.
        /// </summary>
        public override bool NeedsReferenceFrom(Providers.Base.DataSourceProvider provider)
        {
            return provider.Equals(Provider);
        }

        /// <summary>
        /// Marks this part so that property set values get preprocessed.
        /// </summary>
        [JsonIgnore]
        public override PreprocessOverrideParts Classification
        {
            get { return PreprocessOverrideParts.PropertySet; }
        }
    }
}
