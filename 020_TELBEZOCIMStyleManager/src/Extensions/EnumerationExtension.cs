/*
 * Supplies XAML with a list of an enum's values, each paired with display text. The constructor
 * sets EnumType, whose setter accepts an enum or nullable enum type. ProvideValue walks
 * Enum.GetValues for that type and wraps each value through CreateMember, which asks
 * GetDescription for a DescriptionAttribute text or falls back to the value's name.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Markup;

namespace TELBEZO.CIM.StyleManager.Extensions
{
    public class EnumerationExtension : MarkupExtension
    {
        /// <summary>
        /// Written only by the EnumType setter, after its enum check.
        /// </summary>
        private Type _enumType;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EnumerationExtension(Type enumType)
        {
            XI7o9RRkw1I6Plj98o.aiaawKLbNOQOxRpMCf.IEIPMMKIFKEGGNDGLEBGCEEMFCEPDPCIBFDH();
            // Null is rejected here, so the setter, which only this constructor calls, never
            // receives null.
            EnumType = enumType ?? throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(39766));
        }

        public Type EnumType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _enumType; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set
            {
                if (_enumType == value)
                {
                    return;
                }

                // A nullable enum type is unwrapped only for this check; the original value is
                // what gets stored.
                var enumType = Nullable.GetUnderlyingType(value) ?? value;

                if (!enumType.IsEnum)
                {
                    throw new ArgumentException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(39786));
                }

                _enumType = value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Yields an array of EnumerationMember in the order Enum.GetValues returns the values.
            return Enum.GetValues(EnumType).Cast<object>().Select(CreateMember).ToArray();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetDescription(object value)
        {
            // Finds the field named by the value; for example, a member Solid marked with
            // Description "Solid line" gives that attribute, while an unmarked member leaves p
            // null.
            var p = EnumType.GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault() as DescriptionAttribute;

            // Continuing the example, Solid gives "Solid line" and an unmarked Dashed gives
            // "Dashed".
            return p == null ? value.ToString() : p.Description;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private EnumerationMember CreateMember(object value)
        {
            return new EnumerationMember
            {
                Value = value,
                Description = GetDescription(value)
            };
        }
		
		/// <summary>
		/// Each item carries the boxed enum value in Value and its display text in Description.
		/// </summary>
		public class EnumerationMember
		{
            public string Description { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set; }
            public object Value { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set; }
		}

    }
}
