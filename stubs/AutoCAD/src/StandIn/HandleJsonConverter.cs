// Part of the AutoCAD stand-in (no AutoCAD counterpart): writes a Handle as its number.
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.StandIn
{
    public class HandleJsonConverter : JsonConverter<Handle>
    {
        public override void WriteJson(JsonWriter writer, Handle value, JsonSerializer serializer) => writer.WriteValue(value.Value);

        public override Handle ReadJson(JsonReader reader, Type objectType, Handle existingValue, bool hasExistingValue, JsonSerializer serializer)
            => reader.TokenType == JsonToken.Null ? default(Handle) : new Handle(Convert.ToInt64(reader.Value));
    }
}
