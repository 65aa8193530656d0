using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using TELBEZO.Forge.Model.DataManagement.Converters;

namespace TELBEZO.Forge.Model.DataManagement
{
    /// <summary>
    /// The kinds of resource a data-management answer holds, by their "type" member.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum JsonApiResourceType
    {
        [EnumMember(Value = "hubs")]
        Hub,
        [EnumMember(Value = "folders")]
        Folder,
        [EnumMember(Value = "items")]
        Item,
        [EnumMember(Value = "versions")]
        Version
    }

    /// <summary>
    /// A resource of a data-management answer; read as the Hub, Folder, Item or Version its "type" names.
    /// </summary>
    [JsonConverter(typeof(JsonApiResourceConverter))]
    public abstract class JsonApiResource
    {
        [JsonProperty("id")]
        public string Id { get; set; }
    }

    /// <summary>
    /// The "attributes" member of a resource.
    /// </summary>
    public class JsonApiAttributes
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("displayName")]
        public string DisplayName { get; set; }

        [JsonProperty("extension")]
        public JsonApiExtension Extension { get; set; }
    }

    public class JsonApiExtension
    {
        [JsonProperty("data")]
        public JsonApiExtensionData Data { get; set; }
    }

    /// <summary>
    /// Free-form extension values; as text they are their JSON on one line.
    /// </summary>
    public class JsonApiExtensionData : Dictionary<string, object>
    {
        public override string ToString()
        {
            return JsonConvert.SerializeObject(this, Formatting.None);
        }
    }

    public class Hub : JsonApiResource
    {
        [JsonProperty("attributes")]
        public JsonApiAttributes Attributes { get; set; }
    }

    public class Folder : JsonApiResource
    {
        [JsonProperty("attributes")]
        public JsonApiAttributes Attributes { get; set; }
    }

    public class Item : JsonApiResource
    {
        [JsonProperty("attributes")]
        public JsonApiAttributes Attributes { get; set; }
    }

    public class Version : JsonApiResource
    {
        [JsonProperty("attributes")]
        public JsonApiAttributes Attributes { get; set; }
    }

    /// <summary>
    /// A project of a hub (not one of the resources the resource converter reads).
    /// </summary>
    public class Project
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("attributes")]
        public JsonApiAttributes Attributes { get; set; }
    }
}
