// Replacement for Infragistics.Shared.KeyedSubObjectBase: a sub-object with a key.
namespace Infragistics.Shared
{
    public abstract class KeyedSubObjectBase : SubObjectBase
    {
        public abstract string Key { get; set; }
    }
}
