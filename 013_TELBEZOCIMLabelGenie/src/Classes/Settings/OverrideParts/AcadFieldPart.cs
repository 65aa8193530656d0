/*
 * Represents a label part that shows one property of a data source object as an AutoCAD field. It
 * is saved as Owner and Name only; the provider, the matching field definition and the display
 * name are resolved lazily from those on first use. GetFieldText either returns a live field code
 * pointing at the source object or, when a live field cannot be kept, evaluates that code once and
 * returns the text. Formatting comes from Customization applied against the resolved definition.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Enums;


using Newtonsoft.Json;

using System;
using System.Linq;
using System.Reflection;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts
{
    [JsonObject(MemberSerialization.OptIn)]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    internal class AcadFieldPart : OverridePart
    {
        [JsonProperty]
        public AcadFieldCustomization Customization { get; private set; } = new AcadFieldCustomization();

        public AcadFieldPart()
        {
            // These lazies read Owner and Name when first used, so once JSON has filled those
            // properties they resolve to the saved provider and property.
            DataSourceProvider = new Lazy<DataSourceProvider>(() => ProviderMapper.GetDataSourceProvider(Owner));
            // ??= keeps a factory already set. The definition is the first of the provider's field
            // definitions whose Property equals Name, or null if none matches.
            DefinitionFactory ??= new Lazy<AcadFieldDefinition>(() =>
                DataSourceProvider.Value.FieldDefinitions.OfType<AcadFieldDefinition>().FirstOrDefault(afd => afd.Property == Name));
            // Falls back to Name, then to "$unknown$", when no definition is found.
            DisplayName = new Lazy<string>(() => DefinitionFactory.Value?.DisplayProperty ?? Name ?? "$unknown$");
        }

        public AcadFieldPart(AcadFieldDefinition def) : this()
        {
            Name = def.Property;
            Owner = def.Provider.Name;
            // Replaces the lookup set by the chained constructor with the given definition.
            DefinitionFactory = new Lazy<AcadFieldDefinition>(() => def);
        }

        [JsonProperty]
        public string Name { get; private set; }

        [JsonProperty]
        public string Owner { get; private set; }

        [JsonIgnore]
        private Lazy<string> DisplayName { get; }

        [JsonIgnore]
        private Lazy<DataSourceProvider> DataSourceProvider { get; }

        [JsonIgnore]
        private Lazy<AcadFieldDefinition> DefinitionFactory { get; }

        [JsonIgnore]
        public override IOverridePartDefinition Definition => DefinitionFactory.Value;

        public override string GetDisplay()
        {
            return $"({Owner}).({DisplayName.Value})";
        }

        public override string GetFieldText(Database writeDb, ProcessingInfo processInfo, PartReferences references)
        {
            // Without a reference for this part's provider the id is Null.
            ObjectId fieldSourceId = references.DataReferences.TryGetValue(DataSourceProvider.Value, out var sourceReference) ? sourceReference.Id : ObjectId.Null;
            var fieldText = $"%<\\AcObjProp.16.2 Object(%<\\_ObjId {(long)fieldSourceId.OldIdPtr} >%).{Name} {Customization.GetFormattingString(DefinitionFactory.Value)}>%"; //There's a space before the end on tag on purpose
            // The code is evaluated to text instead of kept as a field in three cases: raw fields
            // are requested, the source lives in a database other than the one written to, or the
            // label provider cannot hold fields.
            if (processInfo.LabelSettings.CreateFieldsRaw || !writeDb.Equals(fieldSourceId.Database) || !processInfo.LabelProvider.SupportsFields)
            {
                using var field = new Field(fieldText);
                field.Evaluate();
                var evaluatedValue = field.GetStringValue();
                // Only the text after the first '|' is kept, so "a|12.50" becomes "12.50".
                if (evaluatedValue.Contains('|'))
                    evaluatedValue = evaluatedValue.Remove(0, evaluatedValue.IndexOf('|') + 1);
                return evaluatedValue;
            }
            else
                return fieldText;
        }

        public override string GetPreview()
        {
            // Wraps the display, so "(Owner).(Slope)" becomes "%<\(Owner).(Slope)>%".
            return "%<\\" + GetDisplay() + ">%";
        }
    }
}
