/*
 * Exposes a generic enum type as a formatting option whose choices are the enum members carrying a
 * DescriptionAttribute. The constructor builds those choices once; Validate and Parse work on
 * member names stored in label settings, and GetDefaultProperty writes the default member's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using Autodesk.AutoCAD.DatabaseServices;

using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.ViewModels;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions
{
    internal class
        EnumFormattingDefinition<T> : EnumFormattingDefinition where T : struct, Enum
    {
        public EnumFormattingDefinition(string displayName, string serializedName, T defaultValue) : base(displayName,
            serializedName)
        {
            TypedDefaultValue = defaultValue;

            // ToItem yields null for members without a description, and OfType drops those nulls,
            // so undescribed members never appear as choices.
            TypedValues = Enum.GetValues(typeof(T)).Cast<T>().Select(ToItem).OfType<Item<T>>().ToList();
        }

        private static Item<T> ToItem(T value)
        {
            var type = typeof(T);
            var name = Enum.GetName(type, value);

            if (name is not null && type.GetField(name) is { } memInfo &&
                memInfo.GetCustomAttribute<System.ComponentModel.DescriptionAttribute>() is
                    { } descriptionAttribute)
                return Item.Create(descriptionAttribute.Description, value);

            return null;
        }

        public IEnumerable<Item<T>> TypedValues { get; }
        public override IEnumerable<Item> Values => TypedValues;

        public T TypedDefaultValue { get; }
        public override Enum DefaultValue => TypedDefaultValue;

        public override string Validate(Database a, string stringValue)
        {
            return null;
        }

        public override string Validate(string stringValue)
        {
            // Enum.TryParse also accepts numeric text such as "2", so the extra check against
            // TypedValues is what rejects undescribed or undefined values.
            return Enum.TryParse(stringValue, out T value) &&
                   TypedValues.Any(item => item.TypedValue.Equals(value)) ? null : "Invalid value";
        }

        public override FormattingProperty GetDefaultProperty()
        {
            // Stores the member name rather than the number, matching what Parse expects.
            return new FormattingProperty(SerializedName, Enum.GetName(typeof(T), TypedDefaultValue));
        }

        public T Parse(LabelSettings settings)
        {
            var item =
                settings.FormattingProperties.FirstOrDefault(p => p?.Name == SerializedName);

            // Enum.Parse here is case-sensitive.
            return (T)Enum.Parse(typeof(T), item.Value);
        }
    }
}
