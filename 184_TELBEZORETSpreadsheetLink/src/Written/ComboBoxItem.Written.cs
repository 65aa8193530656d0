// ComboBoxItem's value under the other names the pieces read it by (Tag, GetTag, context and an obfuscated name).
namespace TELBEZO.RET.SpreadsheetLink
{
    partial class ComboBoxItem
    {
        internal object Tag { get => Value; set => Value = value; }
        internal object GetTag() => Value;
        internal object GetValue() => Value;
        internal object context => Value;
    }
}
