/*
 * Holds the optional formatting choices for one AutoCAD property field and turns them into the
 * format switch appended to the field code. GetFormattingString reads which options the part
 * definition allows and emits only those codes, joined by '%'. RemoveMatching lets a settings
 * object keep only its differences from a template, CopyFromTemplate merges template values back
 * in, and DeepClone gives an independent copy that includes extra JSON data. Null properties are
 * left out of the JSON, so null means "not set" throughout.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;

using Newtonsoft.Json;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts
{
    [JsonObject]
    [Obfuscation(ApplyToMembers = true, Exclude = true)]
    internal class AcadFieldCustomization : SettingsBase
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string Format { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int? Precision { get; set; }

        /// <summary>
        /// A factor of 1 is treated as the default and is not written to JSON; GetFormattingString
        /// also skips it.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        [DefaultValue(1d)]
        public double? ConversionFactor { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string Prefix { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string Suffix { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Separator? DecimalSeparator { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Separator? ThousandsSeparator { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public ZeroSuppression? ZeroSuppression { get; set; }

        public string GetFormattingString(AcadFieldDefinition partDef)
        {
            var definition = partDef.Customization;
            // The option whose Format matches this one governs precision and zero suppression.
            // With no match the first option is used, and an empty option list makes First throw.
            var selectedOption = definition.FieldFormattingOptions.FirstOrDefault(f => f.Format == Format) ?? definition.FieldFormattingOptions.First();
            List<string> options = [];
            // RequiredFormatting from the definition always comes first, before any user choice.
            if (!string.IsNullOrWhiteSpace(partDef.RequiredFormatting))
                options.Add(partDef.RequiredFormatting);
            if (!string.IsNullOrWhiteSpace(Format))
                options.Add(Format);
            // Negative precision is ignored and larger values are capped at 8, so a Precision of
            // 12 yields "pr8".
            if (Precision is int precision && precision >= 0 && selectedOption.AllowPrecision)
            {
                precision = Math.Min(Math.Max(precision, 0), 8);
                options.Add($"pr{precision}");
            }
            // Conversion, prefix/suffix, separators and zero suppression are emitted only when the
            // definition allows additional formatting; otherwise they are dropped without notice.
            if (definition.AllowAdditionalFormatting)
            {
                if (ConversionFactor is double && ConversionFactor != 1)
                    options.Add($"ct8[{ConversionFactor}]");
                string prefix = null;
                if (!string.IsNullOrEmpty(Prefix))
                    prefix = EscapeName(Prefix);
                string suffix = null;
                if (!string.IsNullOrEmpty(Suffix))
                    suffix = EscapeName(Suffix);
                // Either side may be empty: a Prefix with no Suffix gives "ps[<prefix>,]".
                if (!string.IsNullOrEmpty(prefix) || !string.IsNullOrEmpty(suffix))
                    options.Add($"ps[{prefix},{suffix}]");
                // Only values that differ from the default are written, as their integer enum
                // value. The default is Separator.Decimal for decimals and Separator.None for
                // thousands.
                if (DecimalSeparator is not null && DecimalSeparator != Separator.Decimal)
                    options.Add($"ds{(int)DecimalSeparator.Value}");
                if (ThousandsSeparator is not null && ThousandsSeparator != Separator.None)
                    options.Add($"th{(int)ThousandsSeparator.Value}");
                // The requested flags are masked with the ones the selected option allows. If none
                // survive, the mask is 0 and "zs0" is still written.
                if (ZeroSuppression is not null && ZeroSuppression != TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts.ZeroSuppression.None)
                    options.Add($"zs{(int)(ZeroSuppression & selectedOption.AllowedZeroSuppression)}");
            }
            // Example: Format "X", Precision 3 and factor 2.5 give \f "%X%pr3%ct8[2.5]". With no
            // options the result is empty, so no switch is added.
            return options.Count > 0 ? "\\f \"%" + string.Join("%", options) + "\"" : string.Empty;
        }

        /// <summary>
        /// Keeps leading and trailing whitespace verbatim and runs only the trimmed core through
        /// RepairSymbolName. For example, "  ft " comes back as "  " + repaired "ft" + " ".
        /// </summary>
        private static string EscapeName(string name)
        {
            var leadingWhiteSpace = name.Substring(0, name.TakeWhile(char.IsWhiteSpace).Count());
            var trimmedName = name.TrimStart();
            var trailingWhiteSpace = trimmedName.Reverse().TakeWhile(char.IsWhiteSpace).Count();
            var trailingWhiteSpaceStr = trimmedName.Substring(trimmedName.Length - trailingWhiteSpace, trailingWhiteSpace);
            var symbolName = trimmedName.TrimEnd();
            var escaped = SymbolUtilityServices.RepairSymbolName(symbolName, true);
            return leadingWhiteSpace + escaped + trailingWhiteSpaceStr;
        }

        /// <summary>
        /// Clears every property equal to the template's, leaving only the differences, which
        /// null-ignoring serialization then omits.
        /// </summary>
        internal void RemoveMatching(AcadFieldCustomization template)
        {
            Format = template.Format == Format ? null : Format;
            Precision = template.Precision == Precision ? null : Precision;
            ConversionFactor = template.ConversionFactor == ConversionFactor ? null : ConversionFactor;
            Prefix = template.Prefix == Prefix ? null : Prefix;
            Suffix = template.Suffix == Suffix ? null : Suffix;
            DecimalSeparator = template.DecimalSeparator == DecimalSeparator ? null : DecimalSeparator;
            ThousandsSeparator = template.ThousandsSeparator == ThousandsSeparator ? null : ThousandsSeparator;
            ZeroSuppression = template.ZeroSuppression == ZeroSuppression ? null : ZeroSuppression;
        }

        /// <summary>
        /// Any non-null template value overwrites this object's value; a null template value leaves
        /// it unchanged.
        /// </summary>
        internal void CopyFromTemplate(AcadFieldCustomization template)
        {
            Format = template.Format ?? Format;
            Precision = template.Precision ?? Precision;
            ConversionFactor = template.ConversionFactor ?? ConversionFactor;
            Prefix = template.Prefix ?? Prefix;
            Suffix = template.Suffix ?? Suffix;
            DecimalSeparator = template.DecimalSeparator ?? DecimalSeparator;
            ThousandsSeparator = template.ThousandsSeparator ?? ThousandsSeparator;
            ZeroSuppression = template.ZeroSuppression ?? ZeroSuppression;
        }

        public AcadFieldCustomization DeepClone()
        {
            var clone = new AcadFieldCustomization
            {
                Format = Format,
                ConversionFactor = ConversionFactor,
                DecimalSeparator = DecimalSeparator,
                Precision = Precision,
                Prefix = Prefix,
                Suffix = Suffix,
                ThousandsSeparator = ThousandsSeparator,
                ZeroSuppression = ZeroSuppression
            };

            // Each extension entry is cloned separately so edits to the copy don't reach this
            // instance.
            foreach (var property in ExtensionData)
            {
                clone.ExtensionData[property.Key] = property.Value.DeepClone();
            }
            return clone;
        }
    }
}
