// Stand-in for Revit's Autodesk.Revit.DB.XYZJsonConverter: (stand-in only) reads a point of the document file as a new point, so a property's default point is replaced, not filled in.
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Autodesk.Revit.DB
{
    public class XYZJsonConverter : JsonConverter<XYZ>
    {
        public override XYZ ReadJson(JsonReader reader, Type objectType, XYZ existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null) return null;
            JObject point = JObject.Load(reader);
            return new XYZ((double?)point["X"] ?? 0, (double?)point["Y"] ?? 0, (double?)point["Z"] ?? 0);
        }

        public override void WriteJson(JsonWriter writer, XYZ value, JsonSerializer serializer)
        {
            writer.WriteStartObject();
            writer.WritePropertyName("X"); writer.WriteValue(value.X);
            writer.WritePropertyName("Y"); writer.WriteValue(value.Y);
            writer.WritePropertyName("Z"); writer.WriteValue(value.Z);
            writer.WriteEndObject();
        }
    }
}
