/*
 * Reads and writes OverridePart subclasses as JSON objects tagged with a "$type" property that
 * holds the concrete class name. The static constructor builds a lookup of every non-abstract
 * OverridePart subclass in this assembly by class name, plus a map from older lowercase tags to
 * current names. ReadJson resolves the tag to a type, creates an empty instance and lets the
 * serializer populate it. WriteJson serializes the part and adds the tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Collections.ObjectModel;

using TELBEZO.C3D.Shared.Classes;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings.JsonConverters
{
    /// <summary>
	///  Responsible for converting the label overide parts settings
	/// </summary>
	internal class OverridePartJsonConverter : JsonConverter<OverridePart>
    {
        private static readonly ReadOnlyDictionary<string, string> LegacyNameConversions;
        private static readonly ReadOnlyDictionary<string, Type> OverridePartTypes;
        private const string TYPE_KEY = "$type";

        static OverridePartJsonConverter()
        {
            // Older settings stored short tags, so a tag such as "text" is rewritten to "TextPart"
            // before the type lookup.
            LegacyNameConversions = new ReadOnlyDictionary<string, string>(new Dictionary<string, string>
            {
                {"acadfield", "AcadFieldPart"},
                {"newline", "NewlinePart"},
                {"text", "TextPart"},
            });

            var overridePartType = typeof(OverridePart);
            // Keys are the simple class names that GetTag writes. Two subclasses sharing a name
            // would make ToDictionary throw here.
            OverridePartTypes = new ReadOnlyDictionary<string, Type>(
                    Assembly.GetExecutingAssembly().DefinedTypes
                        .Where(t => !t.IsAbstract && t.IsClass && t.IsSubclassOf(overridePartType))
                        .ToDictionary(t => t.Name, t => (Type) t));

        }

        public override OverridePart ReadJson(JsonReader reader, Type objectType, OverridePart existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            var jObject = JObject.Load(reader);
            var overridePart = GetObject(jObject[TYPE_KEY]?.ToObject<string>(serializer));
            // The tag is removed so that Populate sees only the part's own properties.
            jObject.Remove(TYPE_KEY);

            serializer.Populate(jObject.CreateReader(), overridePart);

            return overridePart;
        }

        private static OverridePart GetObject(string typeName)
        {
            if (LegacyNameConversions.TryGetValue(typeName, out var convertedName))
                typeName = convertedName;

            if (OverridePartTypes.TryGetValue(typeName, out var type))
                return (OverridePart)Activator.CreateInstance(type);

            throw new Exception("Invalid part type");
        }
        private static string GetTag(OverridePart value)
        {
            return value.GetType().Name;
        }

        #region Overrides

        private bool _CanWrite = true;

        public override bool CanWrite => _CanWrite;
        public override void WriteJson(JsonWriter writer, OverridePart value, JsonSerializer serializer)
        {
            // JObject.FromObject would otherwise meet the JsonConverter attribute on OverridePart
            // and call this method again. Turning CanWrite off lets it serialize the members
            // normally.
            _CanWrite = false;

            var jobject = JObject.FromObject(value);
            var typeName = GetTag(value);
            jobject.Add(TYPE_KEY, typeName);
            jobject.WriteTo(writer);

            _CanWrite = true;
        }

        #endregion
    }
}
