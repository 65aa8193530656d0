// Stand-in for Revit's Autodesk.Revit.DB.ElementIdJsonConverter: (stand-in only) writes an ElementId as its number in the document file.
using System;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public class ElementIdJsonConverter : JsonConverter<ElementId>
    {
        public override ElementId ReadJson(JsonReader reader, Type objectType, ElementId existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null) return null;
            return new ElementId(Convert.ToInt64(reader.Value));
        }

        public override void WriteJson(JsonWriter writer, ElementId value, JsonSerializer serializer)
        {
            writer.WriteValue(value.Value);
        }
    }
}
