/*
 * Turns a named attribute from a data source provider into label text. It looks up the attribute's
 * object id among the references gathered for its provider and emits a field code that points at
 * that object, or the field's evaluated value when a live field cannot be kept. When the part is
 * read from JSON, the provider and definition are resolved from the stored ProviderName and Name
 * on first use.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Enums;
using Newtonsoft.Json;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts
{
    [JsonObject]
    internal class AttributePart : OverridePart
    {
        [JsonProperty]
        public string Name { get; private set; }

        [JsonProperty]
        public string ProviderName { get; private set; }
        /// <summary>
        /// The lookup is deferred so that it runs after the deserializer has filled ProviderName;
        /// doing it in the constructor would look up a name that is still unset.
        /// </summary>
        [JsonIgnore]
        private Lazy<DataSourceProvider> DataSourceProviderFactory { get; }

        [JsonIgnore]
        public DataSourceProvider Provider => DataSourceProviderFactory.Value;

        /// <summary>
        /// The definition is built from Provider and Name on first use, so reading Definition also
        /// forces the provider lookup.
        /// </summary>
        [JsonIgnore]
        private Lazy<AttributePartDefinition> DefinitionFactory { get; }

        [JsonIgnore]
        public override IOverridePartDefinition Definition => DefinitionFactory.Value;

        public AttributePart()
        {
            DataSourceProviderFactory = new Lazy<DataSourceProvider>(() => ProviderMapper.GetFromName(ProviderName));
            DefinitionFactory = new Lazy<AttributePartDefinition>(() => new AttributePartDefinition(Provider, Name));
        }
        /// <summary>
        /// ProviderName is copied so the part can be resolved again after a save and load, while
        /// both lazies hand back the given objects without any lookup.
        /// </summary>
        public AttributePart(AttributePartDefinition definition)
        {
            Name = definition.Name;
            ProviderName = definition.Provider.Name;
            DataSourceProviderFactory = new Lazy<DataSourceProvider>(() => definition.Provider);
            DefinitionFactory = new Lazy<AttributePartDefinition>(() => definition);
        }

        public override string GetDisplay()
        {
            return "<<%" + ProviderName + "%." + Name + ">>";
        }

        public override string GetFieldText(Database writeDb, ProcessingInfo processInfo, PartReferences references)
        {
            // The id stays ObjectId.Null when either the provider or the name has no entry in the
            // references.
            ObjectId id = ObjectId.Null;
            if (references.DataSourceReferences.TryGetValue(Provider, out DataSourceReferences dataSourceReferences))
            {
                dataSourceReferences.AttributeIds.TryGetValue(Name, out id);
            }

            // The object is addressed by its old id pointer written in hexadecimal, so a pointer
            // value of 255 gives %<\_ObjIdHex FF>%.
            string result = string.Format(@"%<\_ObjIdHex {0:X}>%", (long)id.OldIdPtr);
            // A live field cannot point into another database or sit in a label that cannot hold
            // fields, so in those cases, or when raw text is requested, the field is evaluated now
            // and only its current value is written.
            if (processInfo.LabelSettings.CreateFieldsRaw || !writeDb.Equals(id.Database) || !processInfo.LabelProvider.SupportsFields)
            {
                using (Field field = new Field(result))
                {
                    field.Evaluate();
                    return field.GetStringValue();
                }
            }

            return result;
        }

        public override string GetPreview()
        {
            return GetDisplay();
        }

        public override bool NeedsReferenceFrom(DataSourceProvider provider)
        {
            return provider.Equals(Provider);
        }

        [JsonIgnore]
        public override PreprocessOverrideParts Classification => PreprocessOverrideParts.Attribute;
    }
}
