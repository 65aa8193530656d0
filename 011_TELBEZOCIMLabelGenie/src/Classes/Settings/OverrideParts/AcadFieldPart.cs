/*
 * Holds user overrides for how one AutoCAD field part of a label is formatted, and turns them into
 * field text. AcadFieldCustomization keeps optional format settings that go into the JSON only
 * when they differ from their default. GetFormattingString checks those settings against the field
 * definition's formatting options and joins the results into one format string. AcadFieldPart
 * stores a property name and its owning provider, resolves the provider and the definition lazily
 * on first use, and builds a field code from the data source's object id, the property name and
 * that formatting string. RemoveMatching and CopyFromTemplate let a customization be diffed
 * against a template or filled from one.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Utilities;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts
{
    /// <summary>
    /// Every setting is nullable, so null means "not overridden". With DefaultValueHandling.Ignore,
    /// null values are left out of the JSON, and so is a ConversionFactor of 1.
    /// </summary>
    [JsonObject]
    internal class AcadFieldCustomization : SettingsBase
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string Format { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int? Precision { get; set; }

        /// <summary>
        /// DefaultValue(1d) tells Newtonsoft to skip writing 1.0, and GetFormattingString also
        /// treats 1.0 as no conversion, so the two agree.
        /// </summary>
        [DefaultValue(1d), JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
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

        /// <summary>
        /// Builds the format part of the field code from the definition's unit name and the
        /// overrides that are set. Returns an empty string when nothing applies; otherwise it joins
        /// the parts with a fetched separator and wraps them in fetched opening and closing
        /// strings. Parts are added in this order: unit, format, precision, then the numeric ones.
        /// </summary>
        public string GetFormattingString(AcadFieldDefinition partDef)
        {
            AcadFieldCustomizationDefinition customizationDef = partDef.Customization;
            // Uses the option whose Format equals this override; if none matches, the first option
            // is used. First throws when FormattingOptions is empty.
            AcadFieldCustomizationDefinition.FieldFormattingOption formattingOption = (from f in customizationDef.FormattingOptions
            where f.Format == Format
            select f).FirstOrDefault<AcadFieldCustomizationDefinition.FieldFormattingOption>() ?? customizationDef.FormattingOptions.First<AcadFieldCustomizationDefinition.FieldFormattingOption>();
            List<string> formatParts = new List<string>();
            if (!string.IsNullOrWhiteSpace(partDef.UnitName))
            {
                formatParts.Add(partDef.UnitName);
            }
            if (!string.IsNullOrWhiteSpace(this.Format))
            {
                formatParts.Add(this.Format);
            }
            int? precision = this.Precision;
            if (precision != null)
            {
                int value = precision.GetValueOrDefault();
                // Precision is written only when it is non-negative and the chosen option uses
                // precision. It is then capped at 8, so 12 becomes 8 while 3 stays 3.
                if (value >= 0 && formattingOption.UsesPrecision)
                {
                    int p = Math.Min(Math.Max(value, 0), 8);
                    formatParts.Add(string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12116), p));
                }
            }
            // Conversion, prefix/suffix, separators and zero suppression are ignored entirely
            // unless the definition supports numeric customizations.
            if (customizationDef.NumericCustomizationsSupported)
            {
                // A factor of exactly 1.0 would not change the value, so it adds no part.
                if (ConversionFactor != null && ConversionFactor != 1.0)
                {
                    formatParts.Add(string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12130), ConversionFactor));
                }
                string prefix = null;
                if (!string.IsNullOrEmpty(Prefix))
                {
                    prefix = EscapeName(Prefix);
                }
                string suffix = null;
                if (!string.IsNullOrEmpty(Suffix))
                {
                    suffix = EscapeName(Suffix);
                }
                // Prefix and suffix share one part. When only one is set, the other concatenates
                // as null, which string concatenation treats as empty.
                if (!string.IsNullOrEmpty(prefix) || !string.IsNullOrEmpty(suffix))
                {
                    formatParts.Add(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12150) + prefix + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12160) + suffix + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12166));
                }
                // Separators are written as their enum integer. The defaults, Separator.Decimal
                // for decimal and Separator.None for thousands, add nothing.
                if (DecimalSeparator != null && DecimalSeparator != Separator.Decimal)
                {
                    formatParts.Add(string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12172), (int)DecimalSeparator.Value));
                }
                if (ThousandsSeparator != null && ThousandsSeparator != Separator.None)
                {
                    formatParts.Add(string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12186), (int)ThousandsSeparator.Value));
                }
                ZeroSuppression? zeroSuppression = this.ZeroSuppression;
                if (zeroSuppression != null)
                {
                    ZeroSuppression? zeroSuppression2 = this.ZeroSuppression;
                    ZeroSuppression zeroSuppression3 = ZeroSuppression.None;
                    // None adds nothing. Any other value is ANDed with the chosen option's
                    // BottomMostZeroSuppressionFlag, so bits missing from that mask are dropped:
                    // flags 0b0101 with mask 0b0011 give 0b0001.
                    if (!(zeroSuppression2.GetValueOrDefault() == zeroSuppression3 & zeroSuppression2 != null))
                    {
                        List<string> list = formatParts;
                        string format = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12200);
                        zeroSuppression2 = this.ZeroSuppression;
                        zeroSuppression3 = formattingOption.BottomMostZeroSuppressionFlag();
                        ZeroSuppression? zeroSuppression4 = (zeroSuppression2 != null) ? new ZeroSuppression?(zeroSuppression2.GetValueOrDefault() & zeroSuppression3) : null;
                        list.Add(string.Format(format, (int)zeroSuppression4.Value));
                    }
                }
            }
            if (formatParts.Count == 0)
            {
                return string.Empty;
            }
            return fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12214) + string.Join(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12228), formatParts) + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12234);
        }

        /// <summary>
        /// Passes a prefix or suffix through RepairSymbolName but keeps its leading and trailing
        /// whitespace untouched. Without this, spacing between prefix, value and suffix would
        /// depend on what the repair does to blanks.
        /// </summary>
        private static string EscapeName(string name)
        {
            // For "  ab " the leading "  " is kept here, the trailing " " is kept as lastChars,
            // and only "ab" is repaired. An empty char array makes TrimStart and TrimEnd trim
            // whitespace.
            string prefix = name.Substring(0, name.TakeWhile(new Func<char, bool>(char.IsWhiteSpace)).Count<char>());
            string trimmedValue = name.TrimStart(new char[0]);
            int lastCharCount = trimmedValue.Reverse<char>().TakeWhile(new Func<char, bool>(char.IsWhiteSpace)).Count<char>();
            string lastChars = trimmedValue.Substring(trimmedValue.Length - lastCharCount, lastCharCount);
            string safeName = SymbolUtilityServices.RepairSymbolName(trimmedValue.TrimEnd(new char[0]), true);
            return prefix + safeName + lastChars;
        }

        /// <summary>
        /// Clears each setting that equals the template's, so only the differences remain. Two
        /// nullable values match when both are null or both hold the same value. A setting that is
        /// set here but null in the template is kept, and one that is null here stays null.
        /// </summary>
        internal void RemoveMatching(AcadFieldCustomization template)
        {
            this.Format = ((template.Format == this.Format) ? null : this.Format);
            int? precision = template.Precision;
            int? precision2 = this.Precision;
            this.Precision = (((precision.GetValueOrDefault() == precision2.GetValueOrDefault()) & (precision != null == (precision2 != null))) ? null : this.Precision);
            double? conversionFactor = template.ConversionFactor;
            double? conversionFactor2 = this.ConversionFactor;
            this.ConversionFactor = (((conversionFactor.GetValueOrDefault() == conversionFactor2.GetValueOrDefault()) & (conversionFactor != null == (conversionFactor2 != null))) ? null : this.ConversionFactor);
            this.Prefix = ((template.Prefix == this.Prefix) ? null : this.Prefix);
            this.Suffix = ((template.Suffix == this.Suffix) ? null : this.Suffix);
            Separator? decimalSeparator = template.DecimalSeparator;
            Separator? decimalSeparator2 = this.DecimalSeparator;
            this.DecimalSeparator = ((decimalSeparator.GetValueOrDefault() == decimalSeparator2.GetValueOrDefault()) & (decimalSeparator != null == (decimalSeparator2 != null)) ? null : this.DecimalSeparator);
            decimalSeparator2 = template.ThousandsSeparator;
            decimalSeparator = this.ThousandsSeparator;
            this.ThousandsSeparator = ((decimalSeparator2.GetValueOrDefault() == decimalSeparator.GetValueOrDefault()) & (decimalSeparator2 != null == (decimalSeparator != null)) ? null : this.ThousandsSeparator);
            ZeroSuppression? zeroSuppression = template.ZeroSuppression;
            ZeroSuppression? zeroSuppression2 = this.ZeroSuppression;
            this.ZeroSuppression = (((zeroSuppression.GetValueOrDefault() == zeroSuppression2.GetValueOrDefault()) & (zeroSuppression != null == (zeroSuppression2 != null))) ? null : this.ZeroSuppression);
        }

        /// <summary>
        /// Takes each template setting that is non-null and leaves this one's value where the
        /// template's is null. ExtensionData is not touched.
        /// </summary>
        internal void CopyFromTemplate(AcadFieldCustomization template)
        {
            this.Format = (template.Format ?? this.Format);
            int? precision = template.Precision;
            Precision = (precision.HasValue ? precision : Precision);
            double? conversionFactor = template.ConversionFactor;
            ConversionFactor = (conversionFactor.HasValue ? conversionFactor : ConversionFactor);
            Prefix = (template.Prefix ?? Prefix);
            Suffix = (template.Suffix ?? Suffix);
            Separator? decimalSeparator = template.DecimalSeparator;
            DecimalSeparator = (decimalSeparator.HasValue ? decimalSeparator : DecimalSeparator);
            decimalSeparator = template.ThousandsSeparator;
            ThousandsSeparator = (decimalSeparator.HasValue ? decimalSeparator : ThousandsSeparator);
            ZeroSuppression? zeroSuppression = template.ZeroSuppression;
            ZeroSuppression = (zeroSuppression.HasValue ? zeroSuppression : ZeroSuppression);
        }

        /// <summary>
        /// Copies every declared setting into a new instance.
        /// </summary>
        public AcadFieldCustomization DeepClone()
        {
            AcadFieldCustomization acadFieldCustomization = new AcadFieldCustomization
            {
                Format = this.Format,
                ConversionFactor = this.ConversionFactor,
                DecimalSeparator = this.DecimalSeparator,
                Precision = this.Precision,
                Prefix = this.Prefix,
                Suffix = this.Suffix,
                ThousandsSeparator = this.ThousandsSeparator,
                ZeroSuppression = this.ZeroSuppression
            };
            // Each JToken is deep-cloned, so editing the clone's extension data leaves this
            // instance's tokens unchanged.
            foreach (KeyValuePair<string, Newtonsoft.Json.Linq.JToken> keyValuePair in this.ExtensionData)
            {
                acadFieldCustomization.ExtensionData[keyValuePair.Key] = keyValuePair.Value.DeepClone();
            }
            return acadFieldCustomization;
        }
    }

    /// <summary>
    /// Only Name, Owner and Customization are serialized. The provider, definition and display name
    /// are rebuilt lazily from Name and Owner after loading.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    internal class AcadFieldPart : OverridePart
    {
        [JsonProperty]
        public string Name { get; private set; }

        [JsonProperty]
        public string Owner { get; private set; }

        [JsonProperty]
        public AcadFieldCustomization Customization { get; private set; }

        [JsonIgnore]
        private readonly Lazy<string> _displayName;

        [JsonIgnore]
        private readonly Lazy<DataSourceProvider> _dataSourceProvider;

        /// <summary>
        /// Holds null once evaluated if the owner's provider lists no AcadFieldDefinition whose
        /// Property equals Name.
        /// </summary>
        [JsonIgnore]
        private readonly Lazy<AcadFieldDefinition> _definitionFactory;

        [JsonIgnore]
        private Lazy<string> DisplayName => this._displayName;

        [JsonIgnore]
        private Lazy<DataSourceProvider> DataSourceProvider => this._dataSourceProvider;

        [JsonIgnore]
        private Lazy<AcadFieldDefinition> DefinitionFactory => this._definitionFactory;

        [JsonIgnore]
        public override IOverridePartDefinition Definition => this._definitionFactory.Value;

        /// <summary>
        /// The lambdas read Owner and Name only when first evaluated, so they see the values that
        /// JSON deserialization assigns after this constructor runs.
        /// </summary>
        public AcadFieldPart()
        {
            this.Customization = new AcadFieldCustomization();
            this._dataSourceProvider = new Lazy<DataSourceProvider>(() => ProviderMapper.Map(this.Owner));
            this._definitionFactory = (DefinitionFactory ?? new Lazy<AcadFieldDefinition>(() => this._dataSourceProvider.Value.GetDataSourceDefinitions().OfType<AcadFieldDefinition>().FirstOrDefault<AcadFieldDefinition>(afd => afd.Property == this.Name)));
            this._displayName = new Lazy<string>(delegate ()
            {
                AcadFieldDefinition definitionFactory = this._definitionFactory.Value;
                // Falls back from the definition's DisplayName to Name, then to a fetched fixed
                // string when both are null.
                return ((definitionFactory != null) ? definitionFactory.DisplayName : null) ?? (this.Name ?? fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12388));
            });
        }

        /// <summary>
        /// Runs the parameterless constructor first, then replaces its lazy definition so the given
        /// def is returned without a provider lookup. The provider is still mapped from Owner on
        /// demand.
        /// </summary>
        public AcadFieldPart(AcadFieldDefinition def)
            : this()
        {
            this.Name = def.Property;
            this.Owner = def.DefiningProvider.Name;
            this._definitionFactory = new Lazy<AcadFieldDefinition>(() => def);
        }

        /// <summary>
        /// Evaluating the display name can trigger the provider lookup and the definition search.
        /// </summary>
        public override string GetDisplay()
        {
            return fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12240) + this.Owner + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12246) + this._displayName.Value + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12256);
        }

        /// <summary>
        /// Uses the object id recorded for this part's data source provider in references, or
        /// ObjectId.Null when the provider has no entry. The field code is formatted from that id's
        /// OldIdPtr as a 64-bit number, the property name and the formatting string.
        /// </summary>
        public override string GetFieldText(Database writeDb, ProcessingInfo processInfo, PartReferences references)
        {
            ObjectId databaseObjectId;
            DataSourceReferences dataSourceReferences;
            if (references.DataSources.TryGetValue(this.DataSourceProvider.Value, out dataSourceReferences))
            {
                databaseObjectId = dataSourceReferences.DatabaseObject;
            }
            else
            {
                databaseObjectId = ObjectId.Null;
            }
            ObjectId dbObject = databaseObjectId;
            string fieldText = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12262), dbObject.OldIdPtr.ToInt64(), this.Name, this.Customization.GetFormattingString(this.DefinitionFactory.Value));
            // The field code is returned as is only when raw creation is off, the object belongs
            // to writeDb and the provider supports fields. Otherwise a temporary Field is
            // evaluated and its current string is returned, so the caller gets evaluated text
            // rather than a field code.
            if (processInfo.LabelSettings.CreateFieldsRaw || !writeDb.Equals(dbObject.Database) || !processInfo.DataSourceProvider.SupportsFields)
            {
                string result;
                // The using block disposes the temporary Field once its value has been read.
                using (Autodesk.AutoCAD.DatabaseServices.Field field = new Autodesk.AutoCAD.DatabaseServices.Field(fieldText))
                {
                    field.Evaluate();
                    result = field.GetStringValue();
                }
                return result;
            }
            return fieldText;
        }

        /// <summary>
        /// Wraps the same text as GetDisplay in two fetched strings, so it triggers the same
        /// lookups.
        /// </summary>
        public override string GetPreview()
        {
            return fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12370) + this.GetDisplay() + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12380);
        }
    }
}
