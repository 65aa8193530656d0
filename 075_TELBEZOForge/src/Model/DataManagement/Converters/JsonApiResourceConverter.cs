/*
 * Reads a JSON:API resource object into the concrete subclass (Hub, Folder, Item or Version) named
 * by its "type" value. The whole object is loaded first so "type" can be read wherever it appears.
 * It is then removed, and the calling serializer fills the remaining properties into the new
 * instance.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TELBEZO.Forge.Model.DataManagement.Converters
{
	internal class JsonApiResourceConverter
		: JsonConverter<JsonApiResource>
	{
		public override JsonApiResource ReadJson(JsonReader reader, Type objectType, JsonApiResource existingValue, bool hasExistingValue, JsonSerializer serializer)
		{
			JObject jObject = JObject.Load(reader);
			JToken typeToken;

			// An object with no "type" property skips this block and reaches the JsonException at
			// the end.
			if (jObject.TryGetValue("type", out typeToken))
			{
				var type = typeToken.ToObject<JsonApiResourceType>();
				JsonApiResource resource;

				switch (type)
				{
					case JsonApiResourceType.Hub:
						resource = new Hub();
						break;
					case JsonApiResourceType.Folder:
						resource = new Folder();
						break;
					case JsonApiResourceType.Item:
						resource = new Item();
						break;
					case JsonApiResourceType.Version:
						resource = new Version();
						break;
					default:
						throw new JsonException("Unable to determine the correct resource type");
				}

				// prepare a reader for the object
				jObject.Remove("type");

				var objReader = jObject.CreateReader();
				serializer.Populate(objReader, resource);
				return resource;
			}

			throw new JsonException("Unable to determine the correct resource type");

		}

		/// <summary>
		/// Because CanWrite is false, the serializer writes JsonApiResource values itself and never
		/// calls WriteJson.
		/// </summary>
		public override bool CanWrite => false;

		public override void WriteJson(JsonWriter writer, JsonApiResource value, JsonSerializer serializer)
		{
			throw new NotSupportedException();
		}
	}
}
