/*
 * Override part whose text is a value chosen by a provider name and a value name, and only those
 * two strings are stored in JSON. Its provider and UdpPartDefinition are created lazily: after
 * deserialization they are resolved from ProviderName and Name on first use, while the definition
 * constructor reuses the given objects. At field time the text is looked up in PartReferences,
 * first by provider, then by name.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Enums;
using Newtonsoft.Json;
using System;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts
{
    [JsonObject]
    internal class UdpPart : OverridePart
    {
        private string _name;
        private string _providerName;
        private readonly Lazy<DataSourceProvider> _dataSourceProviderFactor;
        private readonly Lazy<UdpPartDefinition> _definitionFactory;

        /// <summary>
        /// Used for deserialization; the lazy factories read ProviderName and Name on first access,
        /// so both must be filled before Provider or Definition is read.
        /// </summary>
        public UdpPart()
        {
            _dataSourceProviderFactor = new Lazy<DataSourceProvider>(() => ProviderMapper.GetProvider(ProviderName));
            _definitionFactory = new Lazy<UdpPartDefinition>(() => new UdpPartDefinition(Provider, Name));
        }

        /// <summary>
        /// Copies the names for serialization and captures the definition, so Provider and
        /// Definition need no ProviderMapper lookup.
        /// </summary>
        public UdpPart(UdpPartDefinition definition)
        {
            Name = definition.Name;
            ProviderName = definition.Provider.Name;

            _dataSourceProviderFactor = new Lazy<DataSourceProvider>(() => definition.Provider);
            _definitionFactory = new Lazy<UdpPartDefinition>(() => definition);
        }

        [JsonProperty]
        public string Name
        {
            get { return _name; }
            // The private setter still lets Json.NET set the value because of JsonProperty.
            private set { _name = value; }
        }

        [JsonProperty]
        public string ProviderName
        {
            get { return _providerName; }
            private set { _providerName = value; }
        }

        [JsonIgnore]
        private Lazy<DataSourceProvider> DataSourceProviderFactory
        {
            get { return _dataSourceProviderFactor; }
        }

        [JsonIgnore]
        public DataSourceProvider Provider
        {
            get { return DataSourceProviderFactory.Value; }
        }

        [JsonIgnore]
        private Lazy<UdpPartDefinition> DefinitionFactory
        {
            get { return _definitionFactory; }
        }

        [JsonIgnore]
        public override IOverridePartDefinition Definition
        {
            get { return DefinitionFactory.Value; }
        }

        public override string GetDisplay()
        {
            // Doubled braces are literal, so provider "P" and name "N" give {UDP(P[N])}.
            return $"{{UDP({ProviderName}[{Name}])}}";
        }

        public override string GetFieldText(Database writeDb, ProcessingInfo processInfo, PartReferences references)
        {
            DataSourceReferences providerReferences;

            // If the provider has no entry or its entry lacks this Name, the field text is an
            // empty string.
            if (references.Collection.TryGetValue(Provider, out providerReferences) && providerReferences.Collection.TryGetValue(Name, out string result))
            {
                return result;
            }

            return "";
        }

        public override string GetPreview()
        {
            return GetDisplay();
        }

        public override bool NeedsReferenceFrom(DataSourceProvider provider)
        {
            // Compares with the provider's Equals, so references are requested only from the
            // provider this part resolved.
            return provider.Equals(Provider);
        }

        [JsonIgnore]
        public override PreprocessOverrideParts Classification
        {
            get { return PreprocessOverrideParts.Udp; }
        }
    }
}
