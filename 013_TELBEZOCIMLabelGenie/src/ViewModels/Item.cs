/*
 * Named value wrappers for lists: the abstract Item exposes a name and a boxed value, and Item<T>
 * keeps the typed value as well. The Create overloads infer T, and Create(name) uses the name as
 * its own value.
 */
using System;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    class Item<T> : Item
    {
        public Item(string name, T value)
        {
            this.Name = name;
            this.TypedValue = value;
        }

        public Item(Tuple<string, T> pair) : this(pair.Item1, pair.Item2)
        {
        }

        public override string Name { get; }
        public override object Value => TypedValue;
        public T TypedValue { get; }
    }

    abstract class Item
    {
        public static Item<T> Create<T>(string name, T value) => new Item<T>(name, value);
        public static Item<T> Create<T>(Tuple<string, T> pair) => new Item<T>(pair);
        public static Item<string> Create(string name) => new Item<string>(name, name);

        public abstract object Value { get; }
        public abstract string Name { get; }
    }
}
