using System;
using System.Runtime.CompilerServices;
using TELBEZO.Util.WPF;

namespace TELBEZO.CIM.LinetypeManager
{
    // Summary:
    //     Represents the fields required for displaying information about a linetype
    //     segment and allows the data to be edited. A property is numeric if isNumeric
    //     is true. If the property is numeric, then the canBeZero and canBeNegative determines
    //     what numbers are valid.
    public class LinetypeSegmentProperty : ViewModelObject
    {
        private readonly string name;
        private readonly bool isNumeric;
        private readonly bool canBeZero;
        private readonly bool canBeNegative;
        private string value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal LinetypeSegmentProperty(string name,
            string value,
            bool isNumeric = false,
            bool canBeZero = true,
            bool canBeNegative = true)
        {
            // The constructor stores the value without the numeric checks that the Value setter
            // applies.
            this.name = name;
            this.value = value;
            this.isNumeric = isNumeric;
            this.canBeZero = canBeZero;
            this.canBeNegative = canBeNegative;
        }

        // Summary:
        //     Gets the name of the property.
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return name; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool IsNumeric() { return isNumeric; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool CanBeZero() { return canBeZero; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool CanBeNegative() { return canBeNegative; }

        // Returns:
        //     Gets and sets the value of the property.
        public string Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // A numeric property keeps its old value when the text does not parse as a double
                // or breaks the zero or sign rule, so the stored value stays parseable.
                if (IsNumeric())
                {
                    double l;
                    if (double.TryParse(value, out l) && (l > 0 || (l == 0 && CanBeZero()) || (l < 0 && CanBeNegative())))
                    {
                        this.value = value;
                    }
                }
                else
                {
                    this.value = value;
                }
                // The change is raised even when a value was rejected, so a bound editor reloads
                // and shows the kept value instead of the refused text.
                RaisePropertyChanged("Value");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal double GetNumericValue()
        {
            if (IsNumeric())
            {
                // Value can still be text that does not parse when it came from the constructor,
                // and then this throws.
                return double.Parse(Value);
            }
            else
            {
                // Only numeric properties have a number to return.
                throw new InvalidOperationException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5092));
            }
        }
    }
}
