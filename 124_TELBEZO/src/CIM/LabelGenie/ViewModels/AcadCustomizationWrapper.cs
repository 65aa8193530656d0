/*
 * Wraps a deep copy of a field part's customization so a view can edit it. Separators, format,
 * precision, conversion factor, prefix, suffix and zero suppression are exposed as bindable
 * properties that write straight into that copy. The selected format is held as a
 * FieldFormattingOption: choosing one swaps its override set in and out of the copy, and
 * AfterUpdate re-selects a matching option after other edits. Preview and each PrecisionOption
 * build an AutoCAD field code and evaluate it to show sample text. RaisePropertyChanged is
 * overridden so CurrentPrecision, whose value depends on the format, refreshes with every named
 * change.
 */
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using AcadField = Autodesk.AutoCAD.DatabaseServices.Field;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    internal class AcadCustomizationWrapper : ViewModelBase
    {
        /// <summary>
        /// Sample number picked once at construction, from 100 up to just under 400.123456789, so
        /// the preview keeps showing the same number while settings change.
        /// </summary>
        private readonly double randomValue;
        /// <summary>
        /// Edits made through this wrapper change only this clone, never part.Customization
        /// directly; callers read the result through AcadFieldCustomization.
        /// </summary>
        private readonly AcadFieldCustomization customization;
        private readonly AcadFieldDefinition definition;
        private readonly AcadFieldCustomizationDefinition defCustomization;

        /// <summary>
        /// Each Item pairs a display label, with an example, with the Separator value it selects.
        /// </summary>
        private readonly ReadOnlyCollection<Item<Separator>> decimals = new List<Item<Separator>>()
        {
            new Item<Separator>("Decimal (123.456)", Separator.Decimal),
            new Item<Separator>("Comma (123,456)", Separator.Comma),
            new Item<Separator>("Space (123 456)", Separator.Space),
        }.AsReadOnly();

        private readonly ReadOnlyCollection<Item<Separator>> thousands = new List<Item<Separator>>()
        {
            new Item<Separator>("None (123456)", Separator.None),
            new Item<Separator>("Comma (123,456)", Separator.Comma),
            new Item<Separator>("Decimal (123.456)", Separator.Decimal),
            new Item<Separator>("Quote (123'456.789)", Separator.Quote),
        }.AsReadOnly();

        /// <summary>
        /// Stays null until the constructor's AfterUpdate picks an option.
        /// </summary>
        private AcadFieldCustomizationDefinition.FieldFormattingOption format;
        /// <summary>
        /// Nine options, values -1 to 7, where -1 shows as "Default" and matches CurrentPrecision's
        /// fallback for an unset precision. They are built with a null format, so the others have
        /// empty names until renamed.
        /// </summary>
        private readonly List<PrecisionOption> precisions = Enumerable.Range(-1, 9).Select(i => new PrecisionOption(i, null)).ToList();

        public AcadCustomizationWrapper(AcadFieldPart part)
        {
            customization = part.Customization.DeepClone();
            definition = (AcadFieldDefinition)part.Definition;
            defCustomization = ((AcadFieldDefinition)part.Definition).Customization;

            //Dummy value useful for previewing purposes only
            randomValue = new Random().NextDouble() * 300.123456789 + 100;
            // Must run before the loop below, because PrecisionOptions and CurrentPrecision read
            // Format, which is null until now. If FormatOptions is empty, First() inside
            // AfterUpdate throws.
            AfterUpdate();

            // Only the options that pass the PrecisionOptions filter are renamed. For Feet or
            // Inches, values 2 and 4 keep empty names until another format is chosen.
            foreach (var option in PrecisionOptions) { option.AfterFormatUpdate(AcadFieldCustomization.Format); }
        }


        private double RandomValue => randomValue;

        public AcadFieldCustomization AcadFieldCustomization => customization;
        public AcadFieldDefinition AcadFieldDefinition => definition;
        public AcadFieldCustomizationDefinition AcadFieldCustomizationDefinition => defCustomization;

        public bool HasAdditional => AcadFieldCustomizationDefinition.AllowAdditionalFormatting;

        public string Preview
        {
            get
            {
                string formatString;
                // Numeric example: a sample of 250.37 becomes "(250.4.{0})", and the formatting
                // string is then put in place of {0}. Non-numeric fields use "A" in place of the
                // number.
                if (AcadFieldCustomizationDefinition.Options.HasFlag(AcadCustomizationOptions.IsNumeric))
                {
                    var value = RandomValue;
                    // Wraps the sample into the range 0 to 2π, so 250.37 becomes about 5.33.
                    if (AcadFieldCustomizationDefinition.Options.HasFlag(AcadCustomizationOptions.NonScaleableNumeric)) { value %= Math.PI * 2; }
                    // The doubled braces escape the placeholder so {0} survives this first Format
                    // call for the second one.
                    formatString = string.Format("({0:0.0}.{{0}})", value);
                }
                else { formatString = "(A.{0})"; }
                formatString = string.Format(formatString, AcadFieldCustomization.GetFormattingString(AcadFieldDefinition));

                // The temporary field is disposed as soon as its evaluated text has been read.
                using (var field = new AcadField())
                {
                    field.SetFieldCode(formatString);
                    field.Evaluate();
                    return field.GetStringValue();
                }
            }
        }

        public ReadOnlyCollection<Item<Separator>> DecimalOptions => decimals;
        public ReadOnlyCollection<Item<Separator>> ThousandsOptions => thousands;

        public bool IsThousandsEnabled => !AcadFieldCustomizationDefinition.Options.HasFlag(AcadCustomizationOptions.DisableThousandsSeparator);

        public Separator ThousandsSeparator
        {
            // An unset separator reads as the enum's zero value, while an unset decimal separator
            // below falls back to Separator.Decimal.
            get => AcadFieldCustomization.ThousandsSeparator ?? default;
            set
            {
                AcadFieldCustomization.ThousandsSeparator = value;
                RaisePropertyChanged(nameof(ThousandsSeparator));
            }
        }


        public Separator DecimalSeparator
        {
            get => AcadFieldCustomization.DecimalSeparator ?? Separator.Decimal;
            set
            {
                AcadFieldCustomization.DecimalSeparator = value;
                RaisePropertyChanged(nameof(DecimalSeparator));
            }
        }

        public IEnumerable<AcadFieldCustomizationDefinition.FieldFormattingOption> FormatOptions => AcadFieldCustomizationDefinition.FieldFormattingOptions;
        public AcadFieldCustomizationDefinition.FieldFormattingOption Format
        {
            get => format;
            set
            {
                // The old option's overrides come off before the new option's go on, so they don't
                // stack. On the first selection format is null and nothing is removed. value must
                // not be null, because Format.Format is read next.
                if(format?.HasAdditionalOverrides ?? false) { format.RemoveOverrides(AcadFieldCustomization); }
                format = value;
                AcadFieldCustomization.Format = Format.Format;
                if(Format.HasAdditionalOverrides) { Format.ApplyOverrides(AcadFieldCustomization); }
                foreach (var option in PrecisionOptions) { option.AfterFormatUpdate(AcadFieldCustomization.Format); }

                // Writing the precision back through the setter refreshes the precision list after
                // its options change. The getter may coerce the value first: Feet with a stored 2
                // reads as -1, which is then saved.
                CurrentPrecision = CurrentPrecision;
                // A null name refreshes every binding, including EnablePrecision, the Allow flags
                // and the filtered PrecisionOptions.
                RaisePropertyChanged(null);
            }
        }

        public bool EnablePrecision => Format.AllowPrecision;
        /// <summary>
        /// Evaluated lazily on every read. For Feet or Inches it leaves -1, 0, 1, 3, 5, 6 and 7.
        /// </summary>
        public IEnumerable<PrecisionOption> PrecisionOptions => Precisions.Where(p =>
        {
            var noValues = new List<string>() { "Feet", "Inches" };
            return !(new[] { 2, 4 }.Contains(p.Value) && noValues.Contains(Format.Format));
        });

        private List<PrecisionOption> Precisions => precisions;

        public int CurrentPrecision
        {
            get
            {
                var limited = new List<string>() { "Feet", "Inches" };
                var value = AcadFieldCustomization.Precision ?? -1;
                // An unset precision reads as -1. Only for Feet and Inches is a stored value with
                // no listed option also reported as -1; other formats return it unchanged.
                if (limited.Contains(Format.Format) && !PrecisionOptions.Any(p => p.Value == value)) { return -1; }
                return value;
            }
            set
            {
                AcadFieldCustomization.Precision = value;
                // CallerMemberName supplies "CurrentPrecision" here, so the override below doesn't
                // raise it a second time.
                RaisePropertyChanged();
            }
        }

        public bool IsConversionFactorEnabled => !AcadFieldCustomizationDefinition.Options.HasFlag(AcadCustomizationOptions.DisableConversionFactor);
        public double ConversionFactor
        {
            // An unset factor reads as 1.
            get => AcadFieldCustomization.ConversionFactor ?? 1;
            set
            {
                AcadFieldCustomization.ConversionFactor = value;
                RaisePropertyChanged();
                // ConversionFactor, Prefix, Suffix and ZeroSuppression all call AfterUpdate, so
                // Format is re-resolved from the stored format string after each edit.
                AfterUpdate();
            }
        }

        public string Prefix
        {
            get => AcadFieldCustomization.Prefix;
            set
            {
                AcadFieldCustomization.Prefix = value;
                RaisePropertyChanged();
                AfterUpdate();
            }
        }

        public string Suffix
        {
            get => AcadFieldCustomization.Suffix;
            set
            {
                AcadFieldCustomization.Suffix = value;
                RaisePropertyChanged();
                AfterUpdate();
            }
        }

        public ZeroSuppression ZeroSuppression
        {
            get => AcadFieldCustomization.ZeroSuppression ?? default;
            set
            {
                AcadFieldCustomization.ZeroSuppression = value;
                RaisePropertyChanged();
                AfterUpdate();
            }
        }

        public bool LeadingZero
        {
            get => ZeroSuppression.HasFlag(ZeroSuppression.Leading);
            set
            {
                if (LeadingZero != value)
                {
                    // XOR flips only this bit, and only when the state actually differs. For
                    // example, Leading|Trailing with TrailingZero set to false leaves Leading.
                    // Assigning through ZeroSuppression also runs AfterUpdate.
                    ZeroSuppression ^= ZeroSuppression.Leading;
                    RaisePropertyChanged();
                }
            }
        }

        public bool TrailingZero
        {
            get => ZeroSuppression.HasFlag(ZeroSuppression.Trailing);
            set
            {
                if (TrailingZero != value)
                {
                    ZeroSuppression ^= ZeroSuppression.Trailing;
                    RaisePropertyChanged();
                }
            }
        }

        public bool ZeroFeet
        {
            get => ZeroSuppression.HasFlag(ZeroSuppression.ZeroFeet);
            set
            {
                if (ZeroFeet != value)
                {
                    ZeroSuppression ^= ZeroSuppression.ZeroFeet;
                    RaisePropertyChanged();
                }
            }
        }

        public bool ZeroInches
        {
            get => ZeroSuppression.HasFlag(ZeroSuppression.ZeroInches);
            set
            {
                if (ZeroInches != value)
                {
                    ZeroSuppression ^= ZeroSuppression.ZeroInches;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Each Allow flag reads the current format's permitted suppression bits, so these refresh
        /// whenever Format changes.
        /// </summary>
        public bool AllowLeadingZero => Format.AllowedZeroSuppression.HasFlag(ZeroSuppression.Leading);
        public bool AllowTrailingZero => Format.AllowedZeroSuppression.HasFlag(ZeroSuppression.Trailing);
        public bool AllowZeroFeet => Format.AllowedZeroSuppression.HasFlag(ZeroSuppression.ZeroFeet);
        public bool AllowZeroInches => Format.AllowedZeroSuppression.HasFlag(ZeroSuppression.ZeroInches);

        private void AfterUpdate()
        {
            // Picks the first option with the same format string and no extra overrides. If there
            // is none, it keeps the current option; if that is also null, it takes the first
            // option.
            format = FormatOptions.FirstOrDefault(a => a.Format == AcadFieldCustomization.Format && !a.HasAdditionalOverrides) ?? format ?? FormatOptions.First();
            RaisePropertyChanged(nameof(Format));
        }

        internal override void RaisePropertyChanged([CallerMemberName] string property = null)
        {
            // Every named change also announces CurrentPrecision first, since its coerced value
            // can depend on state changed elsewhere. A null name is passed straight through,
            // because it already refreshes everything.
            if (property != nameof(CurrentPrecision) && property != null) { base.RaisePropertyChanged(nameof(CurrentPrecision)); }
            base.RaisePropertyChanged(property);
        }

        /// <summary>
        /// One entry in the precision list. Value is fixed and Name is re-evaluated each time the
        /// format changes.
        /// </summary>
        public class PrecisionOption : ViewModelBase
        {
            private string name;
            private readonly int val;

            public PrecisionOption(int value, string format)
            {
                val = value;
                AfterFormatUpdate(format);
            }

            public void AfterFormatUpdate(string format)
            {
                // Negative values are named "Default" without evaluating a field. A blank format
                // gives an empty name.
                if (Value < 0) { Name = "Default"; return; }
                if (string.IsNullOrWhiteSpace(format)) { Name = string.Empty; return; }

                var factor = 0.0;
                // For DMS or Multi-Surveyor Feet, the sample is 1/2^Value, so Value 3 gives 0.125.
                // Inches uses π/√2, about 2.2214, and every other format uses 0.
                if (new List<string>() { "DMS", "Multi-Surveyor Feet" }.Contains(format) && Value > 0) { factor += 1.0 / (1 << Value); }
                else if (format == "Inches" && Value >= 0) { factor = Math.PI / Math.Sqrt(2.0); }

                using (var field = new AcadField())
                {
                    // For example, "(0.125 Precision DMS 3)"; the evaluated result becomes the
                    // option's display name.
                    field.SetFieldCode($"({factor} Precision {format} {Value})");
                    field.Evaluate();
                    Name = field.GetStringValue();
                }

                RaisePropertyChanged(null);
            }

            /// <summary>
            /// Two options are equal whenever their Value matches, whatever their names.
            /// </summary>
            public override bool Equals(object obj) => obj is PrecisionOption option && option.Value == Value;

            public string Name
            {
                get => name;
                private set
                {
                    name = value;
                    RaisePropertyChanged(nameof(Name));
                }
            }

            public int Value => val;
        }
    }
}
