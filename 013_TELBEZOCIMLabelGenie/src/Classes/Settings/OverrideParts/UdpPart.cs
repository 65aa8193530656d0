/*
 * Label part that shows one user defined parameter value, identified by provider name and
 * parameter name. A deserialized part holds only those names and resolves its provider and
 * definition lazily on first access. A part built from a definition reuses that definition's
 * provider. At output time GetFieldText looks the value up in the references that preprocessing
 * collected for its provider.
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
    internal class UdpPart : OverridePart
    {
        /// <summary>
        /// Deserialization path: the serializer sets Name and ProviderName after construction, so
        /// the provider lookup and definition creation are deferred.
        /// </summary>
        public UdpPart()
        {
            DataSourceProviderFactory = new Lazy<Providers.Base.DataSourceProvider>(() => ProviderMapper.GetDataSourceProvider(ProviderName));
            DefinitionFactory = new Lazy<UdpPartDefinition>(() => new UdpPartDefinition(Provider, Name));
        }

        /// <summary>
        /// Copies the names so that the part serializes, and keeps the given objects so that no
        /// lookup by name happens.
        /// </summary>
        public UdpPart(UdpPartDefinition definition)
        {
            Name = definition.Name;
            ProviderName = definition.Provider.Name;
            DataSourceProviderFactory = new Lazy<Providers.Base.DataSourceProvider>(() => definition.Provider);
            DefinitionFactory = new Lazy<UdpPartDefinition>(() => definition);
        }
        [JsonProperty]
        public string Name { get; private set; }

        [JsonProperty]
        public string ProviderName { get; private set; }

        [JsonIgnore]
        private Lazy<Providers.Base.DataSourceProvider> DataSourceProviderFactory { get; }
        [JsonIgnore]
        public Providers.Base.DataSourceProvider Provider { get { return DataSourceProviderFactory.Value; } }

        [JsonIgnore]
        private Lazy<UdpPartDefinition> DefinitionFactory { get; }

        [JsonIgnore]
        public override IOverridePartDefinition Definition { get { return DefinitionFactory.Value; } }

        public override string GetDisplay()
        {
            return $"({ProviderName}).({Name})";
        }

        public override string GetFieldText(Database writeDb, ProcessingInfo processInfo, PartReferences references)
        {
            // Returns the placeholder when the provider has no entry or the parameter was not
            // collected.
            if (references.DataReferences.TryGetValue(Provider, out var providerReferences) &&
                providerReferences.UdpReferences.TryGetValue(Name, out var result))
            {
                return result;
            }

            return "######";
        }

        public override string GetPreview()
        {
            return GetDisplay();
        }

        public override bool NeedsReferenceFrom(Providers.Base.DataSourceProvider provider)
        {
            return provider.Equals(Provider);
        }

        /// <summary>
        /// Marks this part so that user defined parameter values get preprocessed.
        /// </summary>
        [JsonIgnore]
        public override PreprocessOverrideParts Classification
        {
            get { return PreprocessOverrideParts.Udp; }
        }
    }
}
