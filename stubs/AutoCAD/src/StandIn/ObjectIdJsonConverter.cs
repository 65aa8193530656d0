// Part of the AutoCAD stand-in (no AutoCAD counterpart): writes an ObjectId as its handle number and
// binds it, on reading, to the database being read.
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.StandIn
{
    public class ObjectIdJsonConverter : JsonConverter<ObjectId>
    {
        public override void WriteJson(JsonWriter writer, ObjectId value, JsonSerializer serializer) => writer.WriteValue(value.Handle.Value);

        public override ObjectId ReadJson(JsonReader reader, Type objectType, ObjectId existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null) return ObjectId.Null;
            return new ObjectId(DrawingJson.ReadingDatabase, Convert.ToInt64(reader.Value));
        }
    }
}
