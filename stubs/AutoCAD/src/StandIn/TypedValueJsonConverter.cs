// Part of the AutoCAD stand-in (no AutoCAD counterpart): writes a TypedValue as [code, value] and
// reads the value back in the type its DXF group code calls for.
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Autodesk.AutoCAD.StandIn
{
    public class TypedValueJsonConverter : JsonConverter<TypedValue>
    {
        public override void WriteJson(JsonWriter writer, TypedValue value, JsonSerializer serializer)
        {
            writer.WriteStartArray();
            writer.WriteValue(value.TypeCode);
            switch (value.Value)
            {
                case ObjectId id: writer.WriteValue(id.Handle.Value); break;
                case Point3d p: serializer.Serialize(writer, new[] { p.X, p.Y, p.Z }); break;
                default: serializer.Serialize(writer, value.Value); break;
            }
            writer.WriteEndArray();
        }

        public override TypedValue ReadJson(JsonReader reader, Type objectType, TypedValue existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            var array = JArray.Load(reader);
            int code = array[0].Value<int>();
            var token = array[1];
            return new TypedValue(code, ValueFor(code, token));
        }

        private static object ValueFor(int code, JToken token)
        {
            if (token.Type == JTokenType.Null) return null;
            if (token.Type == JTokenType.Array)
            {
                var xyz = token.ToObject<double[]>();
                return new Point3d(xyz);
            }
            if ((code >= 330 && code <= 369) || (code >= 390 && code <= 399))
                return new ObjectId(DrawingJson.ReadingDatabase, token.Value<long>());
            if ((code >= 60 && code <= 79) || (code >= 170 && code <= 179) || (code >= 270 && code <= 289) || code == 1070) return token.Value<short>();
            if ((code >= 90 && code <= 99) || (code >= 420 && code <= 429) || (code >= 440 && code <= 459) || code == 1071) return token.Value<int>();
            if (code >= 160 && code <= 169) return token.Value<long>();
            if ((code >= 10 && code <= 59) || (code >= 110 && code <= 149) || (code >= 210 && code <= 239) || (code >= 460 && code <= 469) || (code >= 1010 && code <= 1059))
                return token.Value<double>();
            if (code == 290 || (code >= 291 && code <= 299)) return token.Value<bool>();
            return token.Type == JTokenType.String ? token.Value<string>() : token.ToObject<object>();
        }
    }
}
