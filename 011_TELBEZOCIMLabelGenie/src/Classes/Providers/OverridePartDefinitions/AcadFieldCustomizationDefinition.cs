/*
 * Holds a fixed set of field customization definitions. Each one pairs an AcadCustomizationOptions
 * flag value with an ordered, read-only list of FieldFormattingOption entries. A
 * FieldFormattingOption carries a display name, a raw format string, a flag for whether that
 * string includes numeric formatting, a ZeroSuppression value and an optional
 * AcadFieldCustomization template. Callers pick a definition, read its flags and option list, and
 * for a chosen option can copy its template into a target customization with
 * ApplyToNumericCustomization or strip it again with RemoveFromNumericCustomization. The same
 * option instances are shared across definitions; for example, None appears in FullNumericField,
 * NumericField and NullField.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions
{
    /// <summary>
    /// Both fields are set once in the constructor, and the option list is exposed only through a
    /// ReadOnlyCollection, so callers cannot add, remove or reorder entries.
    /// </summary>
    internal class AcadFieldCustomizationDefinition
    {
        /// <summary>
        /// The None initializer never survives, because the only constructor always assigns
        /// options.
        /// </summary>
        private readonly AcadCustomizationOptions options = AcadCustomizationOptions.None;
        /// <summary>
        /// Keeps the entries in the order they were passed, duplicates included, so consumers see
        /// them in the order listed below.
        /// </summary>
        private readonly ReadOnlyCollection<FieldFormattingOption> fieldFormattingOptions;
        
        // Numbers, all options
        public static AcadFieldCustomizationDefinition FullNumericField = new AcadFieldCustomizationDefinition(
            AcadCustomizationOptions.IsNumeric | AcadCustomizationOptions.AllowAdditionalFormatting,
            FieldFormattingOption.None,
            FieldFormattingOption.Light,
            FieldFormattingOption.Bold,
            FieldFormattingOption.Gothic,
            FieldFormattingOption.Adobe,
            FieldFormattingOption.ColumnBased,
            FieldFormattingOption.LightStackEdge
        );

        /// <summary>
        /// Differs from FullNumericField only in the middle entries. Gothic and Adobe are replaced
        /// by AdditionalStyle and DcCentral, the two options that carry a numeric customization
        /// template (ConversionFactor 1.0 / 144, Suffix "ft").
        /// </summary>
        public static AcadFieldCustomizationDefinition NumericField = new AcadFieldCustomizationDefinition(
            AcadCustomizationOptions.IsNumeric | AcadCustomizationOptions.AllowAdditionalFormatting,
            FieldFormattingOption.None,
            FieldFormattingOption.Light,
            FieldFormattingOption.Bold,
            FieldFormattingOption.AdditionalStyle,
            FieldFormattingOption.DcCentral,
            FieldFormattingOption.ColumnBased,
            FieldFormattingOption.LightStackEdge
        );

        /// <summary>
        /// Lacks AllowAdditionalFormatting, so AdditionalFormattingPossible is false here. Unlike
        /// the first three definitions, its list has no None entry.
        /// </summary>
        public static AcadFieldCustomizationDefinition BasicNumericField = new AcadFieldCustomizationDefinition(
            AcadCustomizationOptions.IsNumeric,
            FieldFormattingOption.XYPlane,
            FieldFormattingOption.Uppercase
        );

        /// <summary>
        /// Every entry in this list uses the default numeric settings: IncludesNumericFormatting
        /// false, ZeroSuppression.None and no template.
        /// </summary>
        public static AcadFieldCustomizationDefinition NullField = new AcadFieldCustomizationDefinition(
            AcadCustomizationOptions.None,
            FieldFormattingOption.None,
            FieldFormattingOption.Supertext,
            FieldFormattingOption.Subtext,
            FieldFormattingOption.OverlineOff,
            FieldFormattingOption.OverlineOn
        );

        /// <summary>
        /// The only definition built on NonScaleableNumeric. All of its entries suppress ZeroFeet
        /// and ZeroInches.
        /// </summary>
        public static AcadFieldCustomizationDefinition SizeField = new AcadFieldCustomizationDefinition(
            AcadCustomizationOptions.NonScaleableNumeric,
            FieldFormattingOption.LineField,
            FieldFormattingOption.Line2,
            FieldFormattingOption.LineSurfaceProfile,
            FieldFormattingOption.LineReverseSurfaceProfile,
            FieldFormattingOption.Size45,
            FieldFormattingOption.Size45Elevation
        );

        /// <summary>
        /// The attribute stops the JIT from inlining this constructor into the static initializers
        /// above or into any other caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AcadFieldCustomizationDefinition(AcadCustomizationOptions options,
            params FieldFormattingOption[] fieldFormattingOptions)
        {
            // ToList copies the params array, so later changes to an array that a caller passed
            // explicitly do not reach the stored list. Passing no options gives an empty list,
            // while an explicit null array makes ToList throw.
            this.fieldFormattingOptions = fieldFormattingOptions.ToList().AsReadOnly();
            this.options = options;
        }

        public AcadCustomizationOptions Options => options;
        /// <summary>
        /// HasFlag is true only when every bit of AllowAdditionalFormatting is set in Options. For
        /// example, FullNumericField yields true and BasicNumericField yields false.
        /// </summary>
        public bool AdditionalFormattingPossible => Options.HasFlag(AcadCustomizationOptions.AllowAdditionalFormatting);

        public ReadOnlyCollection<FieldFormattingOption> FieldFormattingOptions => fieldFormattingOptions;

        /// <summary>
        /// A value holder whose fields are all readonly and set in the constructor. The static
        /// instances below are the shared catalogue that the definitions draw from.
        /// </summary>
        public class FieldFormattingOption
        {
            private readonly string name;
            private readonly string format;
            private readonly bool includesNumericFormat;
            private readonly ZeroSuppression zeroSuppression = ZeroSuppression.None;
            private readonly AcadFieldCustomization numericCustomization;

            /// <summary>
            /// Uses an empty format and all constructor defaults: not numeric, ZeroSuppression.None
            /// and no template.
            /// </summary>
            public static FieldFormattingOption
                None { get; } = new FieldFormattingOption("None", string.Empty);

            public static FieldFormattingOption
                Light { get; } = new FieldFormattingOption("Light Font", @"%fArial|c1|p34;%lutqu1w75xq97q");

            /// <summary>
            /// Passes true for includesNumericFormat and combines two ZeroSuppression flags with a
            /// bitwise OR.
            /// </summary>
            public static FieldFormattingOption
                Bold { get; } = new FieldFormattingOption("Bold Font", @"%fArial|b1|c1|p34;%lu2%qu1w75xq97q", true
                , ZeroSuppression.ZeroFeet | ZeroSuppression.ZeroInches);

            public static FieldFormattingOption
                Gothic { get; } = new FieldFormattingOption("Gothic", @"%fGOTHICE.SHX;%lu2%qu1", true
                , ZeroSuppression.Leading | ZeroSuppression.Trailing);

            public static FieldFormattingOption
                Adobe { get; } = new FieldFormattingOption("Adobe", @"%fAdobe Garamond Pro Regular|c1|p34;%lutqu1w75xq97q", true
                , ZeroSuppression.All);

            public static FieldFormattingOption
                ColumnBased { get; } = new FieldFormattingOption("ColumnBased", @"%lu2%qu1%po3!BCC 0+.00;BCC 0+.00!%po4 !CC >0+.00;CC >0+.00!%po5!FC 0+.00;FC 0+.00!", true
                , ZeroSuppression.ZeroFeet | ZeroSuppression.ZeroInches);

            public static FieldFormattingOption
                LightStackEdge { get; } = new FieldFormattingOption("Light Font w/ StackEdgeFix", @"%fArial|c1|p34;%lu2%qu1w75xq97q%po3!BCC 0+.00;BCC 0+.00!%po4 !CC >0+.00;CC >0+.00!%po5!FC 0+.00;FC 0+.00!", true
                , ZeroSuppression.ZeroFeet | ZeroSuppression.ZeroInches);

            /// <summary>
            /// AdditionalStyle and DcCentral are the only options given a numeric customization, so
            /// HasNumericCustomization is true for these two alone.
            /// </summary>
            public static FieldFormattingOption
                AdditionalStyle { get; } = new FieldFormattingOption("Gothic", @"%fArial|b1|c1|p34;%lu2%qu1w75xq97q", true
                , ZeroSuppression.ZeroFeet | ZeroSuppression.ZeroInches
                , new AcadFieldCustomization { ConversionFactor = 1.0 / 144, Suffix = "ft" });

            public static FieldFormattingOption
                DcCentral { get; } = new FieldFormattingOption("Adobe", @"%fArial|b1|c1|p34;%lu2%qu1w75xq97q", true
                , ZeroSuppression.ZeroFeet | ZeroSuppression.ZeroInches
                , new AcadFieldCustomization { ConversionFactor = 1.0 / 144, Suffix = "ft" });

            /// <summary>
            /// This option and the five after it take the constructor defaults beyond name and
            /// format, so none of them counts as numeric or suppresses zeros.
            /// </summary>
            public static FieldFormattingOption
                XYPlane { get; } = new FieldFormattingOption("XY Plane", @"%fARIBL.shx;%lu0xt144qu2%f");

            public static FieldFormattingOption
                Uppercase { get; } = new FieldFormattingOption("Nearest Interval", @"%lu2%qu1");

            public static FieldFormattingOption
                Supertext { get; } = new FieldFormattingOption("Supertext", @"C:\Windows\Fonts\arialn.ttf%H\H1.6%Q%h300xA.045+.045\P.045-.045;");

            public static FieldFormattingOption
                Subtext { get; } = new FieldFormattingOption("Subtext", @"%fC:\Windows\Fonts\arialn.ttf|i1|c1|p34;%h50!SI$!0!%f");

            public static FieldFormattingOption
                OverlineOff { get; } = new FieldFormattingOption("Overline Off", @"%H1.6+%Q%L");

            public static FieldFormattingOption
                OverlineOn { get; } = new FieldFormattingOption("Overline On", @"%H1.6+%Q%O");

            /// <summary>
            /// Passes false for includesNumericFormat but still sets zero suppression, so
            /// ZeroSuppression is stored independently of IncludesNumericFormatting.
            /// </summary>
            public static FieldFormattingOption
                LineField { get; } = new FieldFormattingOption("Light Font", @"{\LWS}", false
                , ZeroSuppression.ZeroFeet | ZeroSuppression.ZeroInches);
            
            public static FieldFormattingOption
                Line2 { get; } = new FieldFormattingOption("Line2 Field", @"C:\Windows\Fonts\arial.ttf%H\H3n", true
                , ZeroSuppression.ZeroFeet | ZeroSuppression.ZeroInches);

            public static FieldFormattingOption
                LineSurfaceProfile { get; } = new FieldFormattingOption("Line/Surface Profile", @"%fC:\Windows/Fonts/isplr.ttf|q20|i0|c1|p0|p0+%qsPlot Profile Landscape Lwst,\P%fC:\Windows/Fonts/isocpbtt.ttf|c1|p16;", true
                , ZeroSuppression.ZeroFeet | ZeroSuppression.ZeroInches);

            public static FieldFormattingOption
                LineReverseSurfaceProfile { get; } = new FieldFormattingOption("Line/Reverse Surface Profile", @"%fC:\Windows/Fonts/isplr.ttf|q20|i0|c1|p0|p0+%qrPlot Profile Reverse Lwst,\P%fC:\Windows/Fonts/isocpbtt.ttf|c1|p16;", true
                , ZeroSuppression.ZeroFeet | ZeroSuppression.ZeroInches);

            public static FieldFormattingOption
                Size45 { get; } = new FieldFormattingOption("Size 45", @"%H1.6%qDiag Line Size 45 Lft,\P15.93!.001>.000!\P9.9!.1>.9!\P21.9!.1>.9!\P33.0!.1>.9!\P44.1!.1>.9!\P47.0!.1>.9!", true
                , ZeroSuppression.ZeroFeet | ZeroSuppression.ZeroInches);

            public static FieldFormattingOption
                Size45Elevation { get; } = new FieldFormattingOption("Size 45 Elevation", @"%H1.6%qDiag Line Size 45 Elevations Lft,\P15.93!.001FFF>.000!\P9.9!.0GGG>.9!\P21.9!.0GGG>.9!\P33.0!.0HHH>.9!\P44.1!.1III>.9!\P47.0!.1III>.9!", true
                , ZeroSuppression.ZeroFeet | ZeroSuppression.ZeroInches);

            /// <summary>
            /// Only name and format are required. The defaults give a non-numeric option with
            /// ZeroSuppression.None and a null template.
            /// </summary>
            public FieldFormattingOption(string name, string format, bool includesNumericFormat = false, ZeroSuppression zeroSuppression = ZeroSuppression.None, AcadFieldCustomization numericCustomization = null)
            {
                this.name = name;
                this.format = format;
                this.includesNumericFormat = includesNumericFormat;
                this.zeroSuppression = zeroSuppression;
                this.numericCustomization = numericCustomization;
            }

            public string Name => name;
            public string Format => format;

            public bool IncludesNumericFormatting => includesNumericFormat;

            public ZeroSuppression ZeroSuppression => zeroSuppression;

            /// <summary>
            /// Kept private so the template object is never handed out. Callers test for it through
            /// HasNumericCustomization and use it only through the two methods below.
            /// </summary>
            private AcadFieldCustomization NumericCustomization => numericCustomization;

            public bool HasNumericCustomization => NumericCustomization != null;

            public void ApplyToNumericCustomization(AcadFieldCustomization target)
            {
                // Without a template this method does nothing. With one, target must not be null,
                // because CopyFromTemplate is called on it directly.
                if (NumericCustomization == null) 
                    return;
                target.CopyFromTemplate(NumericCustomization);
            }

            internal void RemoveFromNumericCustomization(AcadFieldCustomization target)
            {
                // Only the target is checked here.
                if (target == null)
                    return;
                // NumericCustomization is passed as is, which is null for every option except
                // AdditionalStyle and DcCentral.
                target.RemoveMatching(NumericCustomization);
            }
        }
    }
}
