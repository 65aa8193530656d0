/*
 * Supplies a WPF markup extension that turns an enum type into an array of value/description pairs
 * for use as an item list. The constructor checks the type through the EnumType setter, and
 * ProvideValue then walks every value from Enum.GetValues. Each value is labelled with its
 * DescriptionAttribute text or, without one, its name.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Markup;

namespace TELBEZO.CIM.EarthworkProcessor.Extensions
{
    public class EnumerationExtension : MarkupExtension
    {
        private Type _enumType;

        /// <summary>
        /// A null type is rejected here, so the setter never sees null.
        /// </summary>
        public EnumerationExtension(Type enumType)
        {
            if (enumType == null)
                throw new ArgumentNullException("");

            EnumType = enumType;
        }

        public Type EnumType
        {
            get => _enumType;
            private set
            {
                if (_enumType == value)
                    return;

                // A Nullable<T> of an enum passes this check, but the stored type is the value
                // exactly as passed.
                var enumType = Nullable.GetUnderlyingType(value) ?? value;
                if (!enumType.IsEnum)
                    throw new ArgumentException("");

                _enumType = value;
            }
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Values come in the order Enum.GetValues returns them, and each becomes one
            // EnumerationMember.
            return Enum.GetValues(EnumType)
                .Cast<object>()
                .Select(e => new EnumerationMember
                {
                    Value = e,
                    Description = GetDescription(e)
                })
                .ToArray();
        }

        private string GetDescription(object enumValue)
        {
            // Looks up the field named after the value. For example, a member Cut marked
            // [Description("Cut area")] yields "Cut area", while an unmarked one yields "Cut".
            if (!(EnumType.GetField(enumValue.ToString())
                 .GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault() is DescriptionAttribute descriptionAttribute))
                return enumValue.ToString();

            return descriptionAttribute.Description;
        }

        public class EnumerationMember
        {
            public string Description { get; set; }
            public object Value { get; set; }
        }
    }
}
