/*
 * Turns enum values into display text by reading System.ComponentModel.DescriptionAttribute
 * through reflection, falling back to the member name when a member has none.
 * GetValuesAndDescriptions walks every value of an enum type and pairs each name with its
 * description via GetDescription, returning anonymous Id/Name objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TELBEZO.CIM.StyleManager.ViewModels.Windows
{
    public static class EnumHelperClass
    {

        public static Object[] GetValuesAndDescriptions(Type enumType)
        {

            List<KeyValuePair<string, string>> kvList = new List<KeyValuePair<string, string>>();

            Array Values = Enum.GetValues(enumType);

            for (int i = 0; i < Values.Length; i++)
            {
                Object val = Values.GetValue(i);
                Enum EnumVal = (Enum)Values.GetValue(i);
                kvList.Add(new KeyValuePair<string, string>(val.ToString(), GetDescription(EnumVal)));
            }

            // Id is the member name and Name its description; e.g. a member Foo marked
            // [Description("Bar")] yields Id "Foo", Name "Bar", while an unmarked Baz yields "Baz"
            // for both.
            var data = kvList.Select(kv => new { Id = kv.Key, Name = kv.Value }).ToArray();

            return data;
        }

        public static string GetDescription(this Enum value)
        {
            // Only the first DescriptionAttribute on the field is used, and inherited attributes
            // are not searched.
            var attributes = (System.ComponentModel.DescriptionAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
            return attributes.Length == 0 ? value.ToString() : attributes[0].Description;
        }


        public static string GetDescriptionValue(Enum value)
        {
            // Same lookup as GetDescription, but declared without the extension this, so it is
            // called only as a plain static method.
            var attributes = (System.ComponentModel.DescriptionAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
            return attributes.Length == 0 ? value.ToString() : attributes[0].Description;
        }

        public static string GetName(Type enumType, object value)
        {
            return Enum.GetName(enumType, value);
        }


    }
}
