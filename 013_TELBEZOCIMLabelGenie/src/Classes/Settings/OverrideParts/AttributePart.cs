/*
 * Represents a label part that shows the text of one block attribute, named by Name, from a
 * provider's source object. It is stored as ProviderName and Name; the provider and an
 * AttributePartDefinition are created lazily from those. GetFieldText finds the attribute
 * reference through the provider's data reference and builds a field on its TextString, evaluating
 * it when a live field can't be kept. NeedsReferenceFrom ties the part to its own provider, and
 * Classification returns PreprocessOverrideParts.Attribute.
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
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    [JsonObject]
    internal class AttributePart : OverridePart
    {
        public AttributePart()
        {
            // Resolved on first use from ProviderName, which must be set before then, as
            // deserialization does.
            DataSourceProviderFactory = new Lazy<DataSourceProvider>(() => ProviderMapper.GetDataSourceProvider(ProviderName));
            // Builds a new definition from the provider and Name on first access, which also
            // resolves the provider.
            DefinitionFactory = new Lazy<AttributePartDefinition>(() => new AttributePartDefinition(Provider, Name));
        }

        public AttributePart(AttributePartDefinition definition)
        {
            Name = definition.AttributeName;
            ProviderName = definition.Provider.Name;
            // The given definition's provider and the definition itself are reused as they are,
            // with no lookup by name.
            DataSourceProviderFactory = new Lazy<DataSourceProvider>(()=>definition.Provider);
            DefinitionFactory = new Lazy<AttributePartDefinition>(() => definition);
        }

        [JsonProperty]
        public string Name { get; private set; }

        [JsonProperty]
        public string ProviderName { get; private set; }

        [JsonIgnore]
        private Lazy<DataSourceProvider> DataSourceProviderFactory { get; }

        [JsonIgnore]
        public DataSourceProvider Provider => DataSourceProviderFactory.Value;

        [JsonIgnore]
        private Lazy<AttributePartDefinition> DefinitionFactory { get; }

        [JsonIgnore]
        public override IOverridePartDefinition Definition => DefinitionFactory.Value;

        public override string GetDisplay()
        {
            return $"%<({ProviderName}).({Name})>%";
        }

        public override string GetFieldText(Database writeDb, ProcessingInfo processInfo, PartReferences references)
        {
            ObjectId fieldSourceId = ObjectId.Null;
            // The id stays Null if either the provider reference or the attribute named Name is
            // missing.
            if (references.DataReferences.TryGetValue(Provider, out var dataSourceReference))
            {
                dataSourceReference.AttributeReferences.TryGetValue(Name, out fieldSourceId);
            }
            string fieldText = $"%<\\AcObjProp.16.2 Object(%<\\_ObjId {(long)fieldSourceId.OldIdPtr} >%).TextString>%"; //Have a space before the closing tag
            // Like the property field, a label provider that cannot hold fields gets the evaluated
            // text, which is returned without trimming.
            if (processInfo.LabelSettings.CreateFieldsRaw || !writeDb.Equals(fieldSourceId.Database) || !processInfo.LabelProvider.SupportsFields)
            {
                using var field = new Field(fieldText);
                field.Evaluate();
                var evaluatedValue = field.GetStringValue();
                return evaluatedValue;
            }
            else
                return fieldText;
        }

        public override string GetPreview()
        {
            return GetDisplay();
        }

        /// <summary>
        /// Only this part's own provider needs to supply references for it.
        /// </summary>
        public override bool NeedsReferenceFrom(DataSourceProvider provider) => provider.Equals(Provider);

        [JsonIgnore]
        public override PreprocessOverrideParts Classification { get; } = PreprocessOverrideParts.Attribute;
    }
}
