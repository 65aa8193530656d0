/*
 * Pairs a display name with a value for list binding. The abstract base exposes both as Name and
 * an untyped Value, so lists of mixed value types can be bound alike, while Item<T> keeps the
 * typed value in TypedValue. The static Create overloads infer T from their arguments.
 */
using System;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    internal abstract class Item
    {
        #region Methods

        public static Item<T> Create<T>(string name, T value)
        {
            return new Item<T>(name, value);
        }

        public static Item<T> Create<T>(Tuple<string, T> tuple)
        {
            return new Item<T>(tuple);
        }

        /// <summary>
        /// Uses the same string as both name and value.
        /// </summary>
        public static Item<string> Create(string itemName)
        {
            return new Item<string>(itemName, itemName);
        }

        #endregion

        #region Properties

        public abstract object Value { get; }
        public abstract string Name { get; }

        #endregion
    }

    internal partial class Item<T> : Item
    {
        #region Fields

        private readonly T _value;
        private readonly string _name;

        #endregion

        #region Constructors

        public Item(string name, T value)
        {
            _name = name;
            _value = value;
        }

        #endregion

        #region Properties

        public override string Name
        {
            get { return _name; }
        }

        public override object Value
        {
            // Boxes value types when read through the base class.
            get { return TypedValue; }
        }

        public T TypedValue
        {
            get { return _value; }
        }

        #endregion
    }
}
