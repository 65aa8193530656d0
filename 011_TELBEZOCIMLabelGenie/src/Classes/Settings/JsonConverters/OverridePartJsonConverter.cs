/*
 * Turns JSON objects into concrete OverridePart subclasses and back, keyed by an "ObjectType"
 * property holding the class name. Reading maps old names through an alias table, finds the
 * matching non-abstract subclass in the executing assembly, creates it with its parameterless
 * constructor and fills it from the remaining JSON. Writing serializes the part and appends its
 * runtime class name as "ObjectType".
 */
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings.JsonConverters
{
    internal class OverridePartJsonConverter : JsonConverter<OverridePart>
    {
        /// <summary>
        /// Maps older ObjectType names to current class names, so "OverrideExpression" in saved
        /// JSON creates a CurveExpression.
        /// </summary>
        private static readonly ReadOnlyDictionary<string, string> ObjectTypeAliases = new ReadOnlyDictionary<string, string>(new Dictionary<string, string>
            {
                {"OverrideExpression" , "CurveExpression"},
                {"OverrideWithText", "WordWrapExpression"},
                {"TextExpression", "RichTextExpression"}
            });

        /// <summary>
        /// Built once by reflection; ToDictionary throws if two subclasses share a simple name,
        /// since only that name is written to JSON.
        /// </summary>
        private static readonly ReadOnlyDictionary<string, Type> OverridePartTypeMap = new ReadOnlyDictionary<string, Type>(Assembly
            .GetExecutingAssembly()
            .DefinedTypes
            .Where(t => !t.IsAbstract && t.IsClass && t.IsSubclassOf(typeof(OverridePart)))
            .ToDictionary(t => t.Name, t => t as Type));

        public override bool CanWrite { get { return _canWrite; } }

        public override OverridePart ReadJson(JsonReader reader, Type objectType, OverridePart existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            var obj = JObject.Load(reader);
            var target = CreateContainer(obj["ObjectType"]?.ToObject<string>(serializer));

            // Only the data properties are left for Populate to apply to the new part.
            obj.Remove("ObjectType");
            serializer.Populate(obj.CreateReader(), target);
            return target;
        }

        private static OverridePart CreateContainer(string objectType)
        {
            // A missing ObjectType yields a null name, which this dictionary lookup rejects by
            // throwing.
            if (ObjectTypeAliases.TryGetValue(objectType, out var aliasObjectType))
            {
                objectType = aliasObjectType;
            }

            if (OverridePartTypeMap.TryGetValue(objectType, out var overridePartType))
            {
                return (OverridePart)Activator.CreateInstance(overridePartType);
            }
            else
            {
                throw new Exception("Failed to get part type for json converter");
            }
        }

        private static string GetType(OverridePart value)
        {
            return value.GetType().Name;
        }

        private bool _canWrite;
        public override void WriteJson(JsonWriter writer, OverridePart value, JsonSerializer serializer)
        {
            // While CanWrite reports false, Json.NET skips this converter, so serializing the same
            // value inside FromObject does not reach WriteJson again.
            _canWrite = false;

            var jo = JObject.FromObject(value);
            var overrideType = GetType(value);
            jo.Add("ObjectType", overrideType);

            jo.WriteTo(writer);
            _canWrite = true;
        }

        public OverridePartJsonConverter()
        {
            _canWrite = true;
        }
    }
}
