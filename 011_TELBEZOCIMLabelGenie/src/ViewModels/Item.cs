/*
 * Pairs a display name with a value of type T. The base Item gets it as an object through Value,
 * and callers get it typed through TypedValue.
 */
using TELBEZO.C3D.Shared.ViewModels;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    internal class Item<T> : Item
    {
        private readonly string _name;
        private readonly T _value;

        public Item(string name, T value)
        {
            _name = name;
            _value = value;
        }

        public override string Name => _name;

        public override object Value => TypedValue;

        public T TypedValue => _value;
    }
}
