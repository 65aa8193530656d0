/*
 * Serializes Region subclasses polymorphically by writing the concrete class name under a type key
 * and reading it back to choose the class. A static constructor scans the executing assembly once
 * for non-abstract classes deriving from Region, keyed by simple name. ReadJson creates the named
 * class with its parameterless constructor and fills in the remaining properties.
 */
using TELBEZO.CIM.EarthworkProcessor.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;

namespace TELBEZO.CIM.EarthworkProcessor.Converters
{
    class OverrideRegionJsonConverter : JsonConverter<Region>
    {
        static readonly ReadOnlyDictionary<string, Type> _overrideRegionDictionary;
        static OverrideRegionJsonConverter()
        {
            Type overrideRegionType = typeof(Region);
            // Two subclasses sharing a simple name in different namespaces make ToDictionary
            // throw, so type initialization fails.
            _overrideRegionDictionary = new ReadOnlyDictionary<string, Type>(
                Assembly.GetExecutingAssembly().DefinedTypes.Where(t =>
                !t.IsAbstract && t.IsClass && t.IsSubclassOf(overrideRegionType)).ToDictionary(t => t.Name, t => (Type)t)
            );
        }

        public override Region ReadJson(JsonReader reader, Type objectType, Region existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            JObject jObjectOfRegion = JObject.Load(reader);
            Region region = GetRegionByTypeName(jObjectOfRegion[Constants.Converters.Type]?.ToObject<string>(serializer));

            // Removed so Populate does not try to map the type key onto a member of the region.
            jObjectOfRegion.Remove(Constants.Converters.Type);
            serializer.Populate(jObjectOfRegion.CreateReader(), region);
            return region;
        }

        static Region GetRegionByTypeName(string inputString)
        {
            // A missing type property gives a null name, and the lookup then throws
            // ArgumentNullException; an unknown name throws the exception below.
            if (_overrideRegionDictionary.TryGetValue(inputString, out Type result))
            {
                return (Region)Activator.CreateInstance(result);
            }
            else
            {
                throw new Exception(Constants.Converters.ExceptionWithType);
            }
        }
        static string GetTypeNameOfRegion(Region region) => region.GetType().Name;
        bool _canWrite = true;
        public override bool CanWrite => _canWrite;
        public override void WriteJson(JsonWriter writer, Region value, JsonSerializer serializer)
        {
            // While the flag is false, CanWrite reports false, so this instance is skipped if the
            // nested FromObject call reaches it, which prevents re-entering WriteJson.
            _canWrite = false;

            JObject jObject = JObject.FromObject(value);
            string name = GetTypeNameOfRegion(value);
            jObject.Add(Constants.Converters.Type, (JToken)name);
            jObject.WriteTo(writer);

            _canWrite = true;
        }
    }
}
