using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace TELBEZO.CIM.AutoGrader
{
    public static class EnumHelper
    {
        /// <summary>
        /// Gets a description for the specified enum.
        /// If the enum has no description attribute, generates one by title-casing the name of the enum.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Description(this Enum value)
        {
            // value must be a single named member, because ToString of a combination or unnamed
            // value finds no field.
            var descriptionAttributes = value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (descriptionAttributes.Any())
            {
                return (descriptionAttributes.First() as DescriptionAttribute).Description;
            }

            // not found description attribute, fake one
            var textInfo = System.Globalization.CultureInfo.CurrentCulture.TextInfo;
            // Lowering the text first matters because ToTitleCase leaves all-capital words alone.
            // For example, MY_VALUE becomes "my value" and then "My Value", using the current
            // culture.
            return textInfo.ToTitleCase(textInfo.ToLower(value.ToString().Replace("_", " ")));
        }

        /// <summary>
        /// Gets a list of value/description pairs for the specified enum
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        /// <example>
        /// Enum MyEnum 
        /// {
        ///     Item1,
        ///     [Description("This item has a description")]
        ///     Item2
        /// }
        /// 
        /// returns
        /// { 
        ///     { MyEnum.Item1, "Item1" },
        ///     { MyEnum.Item2, "This item has a description" }
        /// }
        /// </example>
        public static IEnumerable<ValueDescription> GetAllValuesAndDescriptions(Type t)
        {
            if (!t.IsEnum)
                throw new ArgumentException("t must be an enum type");

            // Values come in Enum.GetValues order and are collected into a list, so descriptions
            // are computed once.
            return Enum.GetValues(t).Cast<Enum>().Select((e) => new ValueDescription() { Value = e, Description = e.Description() }).ToList();
        }
    }
}
