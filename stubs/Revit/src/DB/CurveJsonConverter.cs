// Stand-in for Revit's Autodesk.Revit.DB.CurveJsonConverter: (stand-in only) writes a straight curve in the document
// file as its two end points.
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Autodesk.Revit.DB
{
    public class CurveJsonConverter : JsonConverter<Curve>
    {
        public override Curve ReadJson(JsonReader reader, Type objectType, Curve existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null) return null;
            JObject line = JObject.Load(reader);
            return Line.CreateBound(line["Start"].ToObject<XYZ>(serializer), line["End"].ToObject<XYZ>(serializer));
        }

        public override void WriteJson(JsonWriter writer, Curve value, JsonSerializer serializer)
        {
            if (!(value is Line) || !value.IsBound) throw new JsonSerializationException("The stand-in's document file keeps bound lines only.");
            serializer.Serialize(writer, new { Start = value.GetEndPoint(0), End = value.GetEndPoint(1) });
        }
    }
}
