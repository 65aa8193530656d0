/*
 * Generic checked item that also carries a typed, JSON-serialized value; when only a value is
 * given, its text becomes the name.
 */
using Newtonsoft.Json;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    [JsonObject]
    class CheckedItem<T> : CheckedItem
    {
        public CheckedItem(string name, T value) : base(name)
        {
            Value = value;
        }

        public CheckedItem(T value) : this(value?.ToString(), value)
        {
        }

        [JsonProperty]
        public T Value { get; private set; }
    }
}
