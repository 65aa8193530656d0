/*
 * Describes a numeric formatting option with a default and optional bounds, and checks user text
 * against those bounds. Create builds instances, GetDefault yields the default as a named
 * property, Validate(string) screens input before it is stored, and ResolveValue later parses the
 * stored text for the property whose Name matches.
 */
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions
{
    #region Declaration
    internal class NumberFormattingDefinition : FormattingDefinition
    {
        /// <summary>
        /// Uses the label as the name too, so the stored property name equals the label shown.
        /// </summary>
        public static NumberFormattingDefinition Create(string label, double defaultValue = 0,
            double min = double.MinValue, double max = double.MaxValue,
            Inclusivity inclusivity = Inclusivity.Exclusive) =>
            new NumberFormattingDefinition(label, label, min, max, defaultValue, inclusivity);

        public static NumberFormattingDefinition Create(string name, string label, double defaultValue = 0,
            double min = double.MinValue, double max = double.MaxValue,
            Inclusivity inclusivity = Inclusivity.Exclusive) => new NumberFormattingDefinition(name, label, min, max, defaultValue, inclusivity);


        private readonly double min, max ;
        private readonly double defaultValue;
        private readonly Inclusivity inclusivity;

        public NumberFormattingDefinition(string name, string label, double min = double.MinValue,
            double max = double.MaxValue, double defaultValue = 0,
            Inclusivity inclusivity = Inclusivity.Exclusive)
            : base(name, label)
        {
            this.min = min;
            this.max = max;
            this.defaultValue = defaultValue;
            this.inclusivity = inclusivity;
        }

        public double Min => min;
        public double Max => max;
        public double Default => defaultValue;
        public Inclusivity Boundaries => inclusivity;

        public override FormattingProperty GetDefault() => 
            new FormattingProperty(Name, Default.ToString());

        /// <summary>
        /// Takes the first formatting property in the settings whose Name equals this definition's
        /// Name and parses its text as a double.
        /// </summary>
        public double ResolveValue(LabelSettings settings) =>
            double.Parse(settings.FormattingProperties.FirstOrDefault(x => x?.Name == Name).Value);

        public override string Validate(string value)
        {
            if(double.TryParse(value, out double i))
            {
                // A bound rejects a value unless its flag is set and the value sits exactly on it:
                // with Max 10 and the default Exclusive, 10 fails; with TopInclusive, 10 passes
                // while 10.5 still fails.
                if (i >= Max && (!Boundaries.HasFlag(Inclusivity.TopInclusive) || i != Max))
                    return $"Value cannot be larger than {Max}";

                if (i <= Min && (!Boundaries.HasFlag(Inclusivity.BottomInclusive) || i != Min))
                    return $"Value cannot be smaller than {Min}";

                return null;
            }

            return "Value must be a number";
        }

        /// <summary>
        /// Numbers have no checks that depend on a database, so this always reports no error.
        /// </summary>
        public override string Validate(Database database, string value) => null;
        #endregion
    }
}
