/*
 * A numeric formatting option with bounds: Validate parses text as a double and checks it against
 * Min and Max, where the Inclusivity flags decide whether each bound itself is allowed.
 * GetDefaultProperty writes the default as text and Parse reads the stored value back as a double.
 */
using System.Linq;

using Autodesk.AutoCAD.DatabaseServices;

using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions
{
    internal class NumberFormattingDefinition : Providers.Base.FormattingDefinition
    {
        public static NumberFormattingDefinition Create(string name, double defaultValue = 0,
            double min = double.MinValue, double max = double.MaxValue,
            Inclusivity inclusivity = Inclusivity.Exclusive)
        {
            // The constructor takes min and max before the default, so the arguments are reordered
            // here.
            return new NumberFormattingDefinition(name, name, min, max, defaultValue, inclusivity);
        }

        public static NumberFormattingDefinition Create(string displayName, string serializedName,
            double defaultValue = 0,
            double min = double.MinValue, double max = double.MaxValue, Inclusivity inclusivity = Inclusivity.Exclusive)
        {
            return new NumberFormattingDefinition(displayName, serializedName, min, max, defaultValue, inclusivity);
        }

        public NumberFormattingDefinition(string displayName, string serializedName, double min = double.MinValue,
            double max = double.MaxValue,
            double defaultValue = 0, Inclusivity inclusivity = Inclusivity.Exclusive) : base(displayName,
            serializedName)
        {
            Min = min;
            Max = max;
            DefaultValue = defaultValue;
            Inclusive = inclusivity;
        }

        public double Min { get; }
        public double Max { get; }
        public double DefaultValue { get; }
        public Inclusivity Inclusive { get; }

        /// <summary>
        /// double.ToString and double.Parse both use the current culture, so the stored text
        /// follows it.
        /// </summary>
        public override FormattingProperty GetDefaultProperty() => new(SerializedName, DefaultValue.ToString());

        public double Parse(LabelSettings settings)
        {
            return double.Parse(settings.FormattingProperties.FirstOrDefault(p => p?.Name == SerializedName)
                .Value);
        }

        public override string Validate(string rawValue)
        {
            if (double.TryParse(rawValue, out var intVal))
            {
                // Values at or above Max fail unless TopInclusive is set, in which case only Max
                // itself passes; e.g. with Max 10, exclusive rejects 10, while top-inclusive
                // accepts 10 but rejects 10.5.
                if (intVal >= Max)
                    if (Inclusive.HasFlag(Inclusivity.TopInclusive))
                    {
                        if (intVal != Max)
                            return $"Must be less than or equal to {Max}";
                    }
                    else
                    {
                        return $"Must be less than {Max}";
                    }

                // Same rule for Min with BottomInclusive; e.g. with Min 0, exclusive rejects 0,
                // while bottom-inclusive accepts 0 but rejects -1.
                if (intVal <= Min)
                    if (Inclusive.HasFlag(Inclusivity.BottomInclusive))
                    {
                        if (intVal != Min)
                            return $"Must be greater than or equal to {Min}";
                    }
                    else
                    {
                        return $"Must be greater than {Min}";
                    }

                return null;
            }

            // Reached only when the text does not parse as a double.
            return "Not a number";
        }

        /// <summary>
        /// Bounds need no drawing data, so the database overload accepts everything.
        /// </summary>
        public override string Validate(Database a, string rawValue)
        {
            return null;
        }
    }
}
