/*
 * Holds one named property of a piece of content together with the source it came from, and
 * compares two such properties by source plus a case-insensitive match of key and value.
 */
namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class ContentProperty
    {
        public ContentSource Source { get; set; }

        public string Key { get; set; }

        public string Value { get; set; }

        
        public ContentProperty()
        {

        }

        public ContentProperty(ContentSource source, string key, string value)
        {
            Source = source;
            Key = key;
            Value = value;
        }

        public override string ToString()
        {
            return Key + " : " + Value;
        }

        /// <summary>
        /// Source must match exactly, but Key and Value ignore case, so a property with key "Color"
        /// and value "Red" equals one with "color" and "RED" from the same source;
        /// non-ContentProperty arguments give false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if(obj is ContentProperty prop)
            {
                return prop.Source == Source && 
                    string.Equals(prop.Key, Key, System.StringComparison.OrdinalIgnoreCase) && 
                    string.Equals(prop.Value, Value, System.StringComparison.OrdinalIgnoreCase);
            }

            return false;
        }

        public override int GetHashCode()
        {
            int keyHash = Key == null ? 0 : System.StringComparer.OrdinalIgnoreCase.GetHashCode(Key);
            int valueHash = Value == null ? 0 : System.StringComparer.OrdinalIgnoreCase.GetHashCode(Value);
            // Multiplication binds tighter than XOR, so this is (keyHash * 397) ^ valueHash, with
            // unchecked letting overflow wrap; Source is left out, so properties differing only in
            // source share a hash but still compare unequal.
            return unchecked(keyHash * 397 ^ valueHash);
        }
    }
}
