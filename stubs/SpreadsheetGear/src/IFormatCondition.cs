// Stands in for SpreadsheetGear.IFormatCondition and the interfaces, collection and enums of conditional formatting:
// a rule read from the ClosedXML worksheet's conditional formats (its kind, operator and formulas, text test, date
// period, colour scale, top/bottom, above-average and unique/duplicate settings, and the fill and font it applies).
using System.Collections.Generic;
using System.Linq;
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    public enum FormatConditionType { CellValue, Expression, ColorScale, Databar, Top10, IconSets, UniqueValues, TextString, BlanksCondition, TimePeriod, AboveAverageCondition, NoBlanksCondition, ErrorsCondition, NoErrorsCondition }
    public enum FormatConditionOperator { None, Between, NotBetween, Equal, NotEqual, Greater, Less, GreaterEqual, LessEqual }
    public enum ContainsOperator { None, Contains, DoesNotContain, BeginsWith, EndsWith }
    public enum TimePeriods { None, Today, Yesterday, Tomorrow, Last7Days, ThisWeek, LastWeek, NextWeek, ThisMonth, LastMonth, NextMonth }
    public enum ConditionValueTypes { None, Number, LowestValue, HighestValue, Percent, Formula, Percentile, AutomaticMin, AutomaticMax }
    public enum AboveBelow { AboveAverage, BelowAverage, EqualAboveAverage, EqualBelowAverage, AboveStdDev, BelowStdDev }
    public enum TopBottom { Top, Bottom }
    public enum DupeUnique { Unique, Duplicate }

    public interface IFormatConditions
    {
        int Count { get; }
        IFormatCondition this[int index] { get; }
    }

    public interface IFormatCondition
    {
        FormatConditionType Type { get; }
        FormatConditionOperator Operator { get; }
        string Formula1 { get; }
        string Formula2 { get; }
        string Text { get; }
        ContainsOperator TextOperator { get; }
        TimePeriods DateOperator { get; }
        bool StopIfTrue { get; }
        IRange AppliesTo { get; }
        IFormatConditionInterior Interior { get; }
        IFormatConditionFont Font { get; }
        IFormatConditionBorders Borders { get; }
        IAboveAverage AboveAverage { get; }
        IColorScale ColorScale { get; }
        ITop10 Top10 { get; }
        IUniqueValues UniqueValues { get; }
    }

    public interface IFormatConditionInterior { Color Color { get; } bool ColorDefined { get; } }

    public interface IFormatConditionFont
    {
        bool Bold { get; } bool BoldDefined { get; }
        bool Italic { get; } bool ItalicDefined { get; }
        bool Strikethrough { get; } bool StrikethroughDefined { get; }
        UnderlineStyle Underline { get; } bool UnderlineDefined { get; }
        Color Color { get; } bool ColorDefined { get; }
    }

    /// <summary>Rules read from a workbook file carry no borders here (ClosedXML keeps none apart from the style).</summary>
    public interface IFormatConditionBorders
    {
        bool ColorDefined { get; }
        bool LineStyleDefined { get; }
        bool WeightDefined { get; }
        IBorder this[BordersIndex index] { get; }
    }

    public interface IAboveAverage { AboveBelow AboveBelow { get; } int NumStdDev { get; } }
    public interface IColorScale { IList<IColorScaleCriterion> ColorScaleCriteria { get; } }
    public interface IColorScaleCriterion { ConditionValueTypes Type { get; } object Value { get; } IFormatColor FormatColor { get; } }
    public interface IFormatColor { Color Color { get; } }
    public interface ITop10 { int Rank { get; } bool Percent { get; } TopBottom TopBottom { get; } }
    public interface IUniqueValues { DupeUnique DupeUnique { get; } }

    internal class FormatConditions : IFormatConditions
    {
        private readonly List<IFormatCondition> rules;

        /// <summary>The worksheet's rules whose ranges hold the cell, in the file's order of priority.</summary>
        internal FormatConditions(IXLWorksheet sheet, IXLCell cell)
        {
            rules = sheet.ConditionalFormats.Where(cf => cf.Ranges.Any(r => r.Contains(cell)))
                .Select(cf => (IFormatCondition)new FormatCondition(sheet, cf)).ToList();
        }

        public int Count => rules.Count;
        public IFormatCondition this[int index] => rules[index];
    }

    internal class FormatCondition : IFormatCondition, IFormatConditionInterior, IFormatConditionFont, IFormatConditionBorders,
        IAboveAverage, IColorScale, ITop10, IUniqueValues
    {
        private readonly IXLWorksheet sheet;
        private readonly IXLConditionalFormat cf;

        internal FormatCondition(IXLWorksheet sheet, IXLConditionalFormat cf) { this.sheet = sheet; this.cf = cf; }

        private string Value(int i) => cf.Values.ContainsKey(i) ? cf.Values[i].Value : null;

        public FormatConditionType Type
        {
            get
            {
                switch (cf.ConditionalFormatType)
                {
                    case XLConditionalFormatType.CellIs: return FormatConditionType.CellValue;
                    case XLConditionalFormatType.ColorScale: return FormatConditionType.ColorScale;
                    case XLConditionalFormatType.DataBar: return FormatConditionType.Databar;
                    case XLConditionalFormatType.IconSet: return FormatConditionType.IconSets;
                    case XLConditionalFormatType.Top10: return FormatConditionType.Top10;
                    case XLConditionalFormatType.IsUnique: case XLConditionalFormatType.IsDuplicate: return FormatConditionType.UniqueValues;
                    case XLConditionalFormatType.ContainsText: case XLConditionalFormatType.NotContainsText:
                    case XLConditionalFormatType.StartsWith: case XLConditionalFormatType.EndsWith: return FormatConditionType.TextString;
                    case XLConditionalFormatType.IsBlank: return FormatConditionType.BlanksCondition;
                    case XLConditionalFormatType.NotBlank: return FormatConditionType.NoBlanksCondition;
                    case XLConditionalFormatType.IsError: return FormatConditionType.ErrorsCondition;
                    case XLConditionalFormatType.NotError: return FormatConditionType.NoErrorsCondition;
                    case XLConditionalFormatType.TimePeriod: return FormatConditionType.TimePeriod;
                    case XLConditionalFormatType.AboveAverage: return FormatConditionType.AboveAverageCondition;
                    default: return FormatConditionType.Expression;
                }
            }
        }

        public FormatConditionOperator Operator
        {
            get
            {
                if (cf.ConditionalFormatType != XLConditionalFormatType.CellIs) return FormatConditionOperator.None;
                switch (cf.Operator)
                {
                    case XLCFOperator.Equal: return FormatConditionOperator.Equal;
                    case XLCFOperator.NotEqual: return FormatConditionOperator.NotEqual;
                    case XLCFOperator.GreaterThan: return FormatConditionOperator.Greater;
                    case XLCFOperator.LessThan: return FormatConditionOperator.Less;
                    case XLCFOperator.EqualOrGreaterThan: return FormatConditionOperator.GreaterEqual;
                    case XLCFOperator.EqualOrLessThan: return FormatConditionOperator.LessEqual;
                    case XLCFOperator.Between: return FormatConditionOperator.Between;
                    case XLCFOperator.NotBetween: return FormatConditionOperator.NotBetween;
                    default: return FormatConditionOperator.None;
                }
            }
        }

        public string Formula1 => Type == FormatConditionType.TextString ? null : Value(1);
        public string Formula2 => Value(2);
        public string Text => Type == FormatConditionType.TextString ? Value(1) : null;

        public ContainsOperator TextOperator
        {
            get
            {
                switch (cf.ConditionalFormatType)
                {
                    case XLConditionalFormatType.ContainsText: return ContainsOperator.Contains;
                    case XLConditionalFormatType.NotContainsText: return ContainsOperator.DoesNotContain;
                    case XLConditionalFormatType.StartsWith: return ContainsOperator.BeginsWith;
                    case XLConditionalFormatType.EndsWith: return ContainsOperator.EndsWith;
                    default: return ContainsOperator.None;
                }
            }
        }

        public TimePeriods DateOperator => cf.ConditionalFormatType != XLConditionalFormatType.TimePeriod ? TimePeriods.None
            : (TimePeriods)System.Enum.Parse(typeof(TimePeriods), cf.TimePeriod.ToString());

        public bool StopIfTrue => cf.StopIfTrue;

        public IRange AppliesTo
        {
            get
            {
                IXLRange r = cf.Ranges.First();
                return new Range(sheet, r.RangeAddress.FirstAddress.RowNumber - 1, r.RangeAddress.FirstAddress.ColumnNumber - 1, r.RowCount(), r.ColumnCount());
            }
        }

        public IFormatConditionInterior Interior => this;
        public IFormatConditionFont Font => this;
        public IFormatConditionBorders Borders => this;
        public IAboveAverage AboveAverage => this;
        public IColorScale ColorScale => this;
        public ITop10 Top10 => this;
        public IUniqueValues UniqueValues => this;

        private static Color ToColor(XLColor c) => c.ColorType == XLColorType.Color ? new Color(c.Color.R, c.Color.G, c.Color.B) : default(Color);

        Color IFormatConditionInterior.Color => ToColor(cf.Style.Fill.BackgroundColor);
        bool IFormatConditionInterior.ColorDefined => cf.Style.Fill.PatternType != XLFillPatternValues.None;

        bool IFormatConditionFont.Bold => cf.Style.Font.Bold;
        bool IFormatConditionFont.BoldDefined => cf.Style.Font.Bold;
        bool IFormatConditionFont.Italic => cf.Style.Font.Italic;
        bool IFormatConditionFont.ItalicDefined => cf.Style.Font.Italic;
        bool IFormatConditionFont.Strikethrough => cf.Style.Font.Strikethrough;
        bool IFormatConditionFont.StrikethroughDefined => cf.Style.Font.Strikethrough;
        UnderlineStyle IFormatConditionFont.Underline => cf.Style.Font.Underline == XLFontUnderlineValues.None ? UnderlineStyle.None : UnderlineStyle.Single;
        bool IFormatConditionFont.UnderlineDefined => cf.Style.Font.Underline != XLFontUnderlineValues.None;
        Color IFormatConditionFont.Color => ToColor(cf.Style.Font.FontColor);
        bool IFormatConditionFont.ColorDefined => cf.Style.Font.FontColor.ColorType == XLColorType.Color;

        bool IFormatConditionBorders.ColorDefined => false;
        bool IFormatConditionBorders.LineStyleDefined => false;
        bool IFormatConditionBorders.WeightDefined => false;
        IBorder IFormatConditionBorders.this[BordersIndex index] => new Border(cf.Style.Border, index);

        /// <summary>ClosedXML keeps only whether a rule is above or below the average.</summary>
        AboveBelow IAboveAverage.AboveBelow => cf.Bottom ? AboveBelow.BelowAverage : AboveBelow.AboveAverage;
        int IAboveAverage.NumStdDev => 0;

        IList<IColorScaleCriterion> IColorScale.ColorScaleCriteria =>
            cf.ContentTypes.Keys.OrderBy(k => k).Select(k => (IColorScaleCriterion)new Criterion(cf.ContentTypes[k], cf.Values.ContainsKey(k) ? cf.Values[k].Value : null, ToColor(cf.Colors[k]))).ToList();

        int ITop10.Rank => int.TryParse(Value(1), out int rank) ? rank : 10;
        bool ITop10.Percent => cf.Percent;
        TopBottom ITop10.TopBottom => cf.Bottom ? TopBottom.Bottom : TopBottom.Top;

        DupeUnique IUniqueValues.DupeUnique => cf.ConditionalFormatType == XLConditionalFormatType.IsUnique ? DupeUnique.Unique : DupeUnique.Duplicate;

        private class Criterion : IColorScaleCriterion, IFormatColor
        {
            internal Criterion(XLCFContentType type, string value, Color color)
            {
                Type = type == XLCFContentType.Number ? ConditionValueTypes.Number : type == XLCFContentType.Percent ? ConditionValueTypes.Percent
                    : type == XLCFContentType.Formula ? ConditionValueTypes.Formula : type == XLCFContentType.Percentile ? ConditionValueTypes.Percentile
                    : type == XLCFContentType.Minimum ? ConditionValueTypes.LowestValue : type == XLCFContentType.Maximum ? ConditionValueTypes.HighestValue : ConditionValueTypes.None;
                Value = Type == ConditionValueTypes.Number && double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double number) ? (object)number : value;
                Color = color;
            }

            public ConditionValueTypes Type { get; }
            public object Value { get; }
            public IFormatColor FormatColor => this;
            public Color Color { get; }
        }
    }
}
