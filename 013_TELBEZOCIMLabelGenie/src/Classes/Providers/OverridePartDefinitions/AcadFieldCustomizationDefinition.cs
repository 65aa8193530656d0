/*
 * Defines named field formats and groups them into ready-made sets for numeric, area, text and
 * angle values. FieldFormattingOption pairs a display name with a format code, says whether
 * precision and which zero suppression may be set, and can hold extra customization.
 * ApplyOverrides copies that customization into a target, and RemoveOverrides takes it out again.
 * The outer class keeps a fixed, ordered list of options plus option flags. The static Standard*
 * sets combine the options for each kind of value.
 */
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using System.Collections.ObjectModel;
using System.Linq;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions
{
    /// <summary>
    /// One set of format choices for a field, plus flags that say whether the value is numeric and
    /// whether more formatting may be added.
    /// </summary>
    internal class AcadFieldCustomizationDefinition
    {
        /// <summary>
        /// One selectable format. Instances are immutable, and the static presets are shared by
        /// every definition that lists them.
        /// </summary>
        public class FieldFormattingOption
        {
            /// <summary>
            /// The defaults give a plain option: precision off, ZeroSuppression.None and no extra
            /// overrides.
            /// </summary>
            public FieldFormattingOption(string name, string format, bool allowPrecision = false, ZeroSuppression allowedZeroSuppression = ZeroSuppression.None, AcadFieldCustomization overrides = null)
            {
                Name = name;
                Format = format;
                AllowPrecision = allowPrecision;
                AllowedZeroSuppression = allowedZeroSuppression;
                Overrides = overrides;
            }

            public string Name { get; }
            public string Format { get; }
            public bool AllowPrecision { get; }
            public ZeroSuppression AllowedZeroSuppression { get; }
            /// <summary>
            /// Private, so callers can only test it through HasAdditionalOverrides or use it
            /// through ApplyOverrides and RemoveOverrides.
            /// </summary>
            private AcadFieldCustomization Overrides { get; }
            public bool HasAdditionalOverrides => Overrides != null;

            public void ApplyOverrides(AcadFieldCustomization format)
            {
                // Without its own customization the option leaves the target unchanged, so
                // choosing a plain option never clears values the user set.
                if (Overrides == null)
                    return;

                format.CopyFromTemplate(Overrides);
            }

            internal void RemoveOverrides(AcadFieldCustomization format)
            {
                // Unlike ApplyOverrides, the guard here is on the target. Overrides is passed on
                // as it is, null included.
                if (format == null)
                    return;

                format.RemoveMatching(Overrides);
            }

            /// <summary>
            /// Usually the first entry in a list, for the case where no format code is applied.
            /// </summary>
            public static FieldFormattingOption None { get; } = new("(none)", string.Empty);

            public static FieldFormattingOption LengthCurrentUnits { get; } = new("Current units", "lu6");
            public static FieldFormattingOption LengthDecimal { get; } = new("Decimal", "lu2", true, ZeroSuppression.Both);
            public static FieldFormattingOption LengthArchitectural { get; } = new("Architectural", "lu4", true, ZeroSuppression.Trailing);
            public static FieldFormattingOption LengthEngineering { get; } = new("Engineering", "lu3", true, ZeroSuppression.All);
            public static FieldFormattingOption LengthFractional { get; } = new("Fractional", "lu5", true, ZeroSuppression.Both);
            public static FieldFormattingOption LengthScientific { get; } = new("Scientific", "lu1", true, ZeroSuppression.Both);

            /// <summary>
            /// Both area options use the same format code as LengthDecimal. They add a conversion
            /// factor of 1/144 (about 0.00694) and the suffix " SQ. FT.". These are the only
            /// presets where HasAdditionalOverrides is true.
            /// </summary>
            public static FieldFormattingOption AreaArchitectural { get; } = new("Architectural", "lu2", true, ZeroSuppression.Both, new AcadFieldCustomization() { ConversionFactor = 1.0 / 144.0, Suffix = " SQ. FT." });
            public static FieldFormattingOption AreaEngineering { get; } = new("Engineering", "lu2", true, ZeroSuppression.Both, new AcadFieldCustomization() { ConversionFactor = 1.0 / 144.0, Suffix = " SQ. FT." });

            /// <summary>
            /// These two keep the constructor defaults, so neither precision nor zero suppression
            /// can be adjusted.
            /// </summary>
            public static FieldFormattingOption LengthMillimeters { get; } = new("Millimeters", ".2fmm%lw1");
            public static FieldFormattingOption LengthInches { get; } = new("Inches", ".3f\\\"%lw2");

            public static FieldFormattingOption TextUppercase { get; } = new("Uppercase", "tc1");
            public static FieldFormattingOption TextLowercase { get; } = new("Lowercase", "tc2");
            public static FieldFormattingOption TextFirstCapital { get; } = new("First capital", "tc3");
            public static FieldFormattingOption TextTitleCase { get; } = new("Title case", "tc4");

            /// <summary>
            /// Precision is off here but zero suppression still allows Both, unlike the other angle
            /// options, which allow both settings.
            /// </summary>
            public static FieldFormattingOption AngleCurrentUnits { get; } = new("Current units", "au5", false, ZeroSuppression.Both);
            public static FieldFormattingOption AngleDecimalDegrees { get; } = new("Decimal degrees", "au0", true, ZeroSuppression.Both);
            public static FieldFormattingOption AngleDegMinSec { get; } = new("Deg/min/sec", "au1", true, ZeroSuppression.Both);
            public static FieldFormattingOption AngleGrads { get; } = new("Grads", "au2", true, ZeroSuppression.Both);
            public static FieldFormattingOption AngleRadians { get; } = new("Radians", "au3", true, ZeroSuppression.Both);
            public static FieldFormattingOption AngleSurveorsUnits { get; } = new("Surveor's units", "au4", true, ZeroSuppression.Both);
        }

        /// <summary>
        /// The params array is copied and then wrapped read-only, so later changes to the caller's
        /// array are not seen. Order and duplicates are kept. With no options the list is empty,
        /// and an explicit null array makes ToList throw.
        /// </summary>
        public AcadFieldCustomizationDefinition(AcadCustomizationOptions options, params FieldFormattingOption[] fieldFormattingOptions)
        {
            FieldFormattingOptions = fieldFormattingOptions.ToList().AsReadOnly();
            Options = options;
        }

        /// <summary>
        /// True only when the AllowAdditionalFormatting bit is set in Options. The bit test uses
        /// HasFlag.
        /// </summary>
        public bool AllowAdditionalFormatting => Options.HasFlag(AcadCustomizationOptions.AllowAdditionalFormatting);

        public AcadCustomizationOptions Options { get; }

        public ReadOnlyCollection<FieldFormattingOption> FieldFormattingOptions { get; }

        /// <summary>
        /// Lengths offer no formatting first, then current units and the five length styles. More
        /// formatting may be added.
        /// </summary>
        public static AcadFieldCustomizationDefinition StandardLength = new(AcadCustomizationOptions.IsNumeric | AcadCustomizationOptions.AllowAdditionalFormatting, FieldFormattingOption.None, FieldFormattingOption.LengthCurrentUnits,
                                                                           FieldFormattingOption.LengthDecimal, FieldFormattingOption.LengthArchitectural, FieldFormattingOption.LengthEngineering,
                                                                           FieldFormattingOption.LengthFractional, FieldFormattingOption.LengthScientific);

        /// <summary>
        /// Same as StandardLength, except that the architectural and engineering entries are
        /// swapped for the area variants that carry the square-feet overrides.
        /// </summary>
        public static AcadFieldCustomizationDefinition StandardArea = new(AcadCustomizationOptions.IsNumeric | AcadCustomizationOptions.AllowAdditionalFormatting, FieldFormattingOption.None,
                                                                          FieldFormattingOption.LengthCurrentUnits, FieldFormattingOption.LengthDecimal, FieldFormattingOption.AreaArchitectural, FieldFormattingOption.AreaEngineering,
                                                                          FieldFormattingOption.LengthFractional, FieldFormattingOption.LengthScientific);

        /// <summary>
        /// Short lengths have no "(none)" entry and no AllowAdditionalFormatting flag, so one of
        /// the two fixed formats must be picked.
        /// </summary>
        public static AcadFieldCustomizationDefinition StandardShortLength = new(AcadCustomizationOptions.IsNumeric, FieldFormattingOption.LengthMillimeters, FieldFormattingOption.LengthInches);

        /// <summary>
        /// AcadCustomizationOptions.None marks text as neither numeric nor open to extra
        /// formatting. The only choices are the case conversions.
        /// </summary>
        public static AcadFieldCustomizationDefinition StandardText = new(AcadCustomizationOptions.None, FieldFormattingOption.None, FieldFormattingOption.TextUppercase,
                                                                          FieldFormattingOption.TextLowercase, FieldFormattingOption.TextFirstCapital, FieldFormattingOption.TextTitleCase);

        /// <summary>
        /// Angles use NonScaleableNumeric and have no "(none)" entry, so an angle format is always
        /// chosen.
        /// </summary>
        public static AcadFieldCustomizationDefinition StandardAngle = new(AcadCustomizationOptions.NonScaleableNumeric,
                                                                       FieldFormattingOption.AngleCurrentUnits, FieldFormattingOption.AngleDecimalDegrees, FieldFormattingOption.AngleDegMinSec,
                                                                       FieldFormattingOption.AngleGrads, FieldFormattingOption.AngleRadians, FieldFormattingOption.AngleSurveorsUnits);
    }
}
