using System;
using System.ComponentModel;
using System.Linq;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// The display text of an enum value: its Description attribute, else its name.
    /// </summary>
    public static class EnumHelperClass
    {
        public static string GetDescriptionValue(Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var description = field?.GetCustomAttributes(typeof(DescriptionAttribute), false).OfType<DescriptionAttribute>().FirstOrDefault();
            return description?.Description ?? value.ToString();
        }

        public static string GetDescription(this Enum value) => GetDescriptionValue(value);
    }
}
