using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil;
using TELBEZO.CIM.PipePlanner.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// Class Extensions.
    /// </summary>
    public static class Extensions
    {
        #region Methods

        /// <summary>
        /// To the round off.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="roundOffDigit">The round off digit.</param>
        /// <returns>System.Double.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double ToRoundOff(this double value, int roundOffDigit)
        {
            return Math.Round(value, roundOffDigit);
        }

        /// <summary>
        /// To the get double.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.Double.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double ToGetDouble(this string value)
        {
            // Text that does not parse under the current culture yields 0 instead of throwing, so
            // an unparseable part value converts to zero.
            if (!double.TryParse(value, out double parseValue))
                return 0;
            return parseValue;
        }

        /// <summary>
        /// To the dimension unit.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToDimensionUnit(this double value)
        {
            // Scales the value by the current dimension factor and formats it with the current
            // culture.
            return (value * PropUnitConverter.DimensionUnitToInternalConversion).ToString();
        }

        /// <summary>
        /// To the dimension unit.
        /// </summary>
        /// <param name="partDataField">The part data field.</param>
        /// <returns>System.String.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToDimensionUnit(this Autodesk.Civil.DatabaseServices.PartDataField partDataField)
        {
            // Converts the part field's value from its own unit to the dimension design unit. A
            // value that cannot be parsed gives 0 after conversion.
            double conversionfactor = UnitsConverter.GetConversionFactor(PropUnitConverter.ToDesignUnit(partDataField.Units), PropUnitConverter.DimensionDesignUnitType) * partDataField.Value.ToString().ToGetDouble();
            string dimensionUnit = conversionfactor.ToString();
            return dimensionUnit;
        }

        /// <summary>
        /// To the distance unit.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToDistanceUnit(this double value)
        {
            return (value * PropUnitConverter.DistanceUnitToInternalConversion).ToString();
        }

        /// <summary>
        /// To the distance unit.
        /// </summary>
        /// <param name="partDataField">The part data field.</param>
        /// <returns>System.String.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToDistanceUnit(this Autodesk.Civil.DatabaseServices.PartDataField partDataField)
        {
            // Same as the dimension overload, but the target unit is the feet design unit type.
            double conversionfactor = UnitsConverter.GetConversionFactor(PropUnitConverter.ToDesignUnit(partDataField.Units), PropUnitConverter.FeetDesignUnitType)
                    * partDataField.Value.ToString().ToGetDouble();
            return conversionfactor.ToString();
        }

        /// <summary>
        /// To the elevation unit.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToElevationUnit(this double value)
        {
            return (value * PropUnitConverter.ElevationUnitToInternalConversion).ToString();
        }

        /// <summary>
        /// To the coordinate unit.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToCoordinateUnit(this double value)
        {
            return (value * PropUnitConverter.CoordinateUnitToInternalConversion).ToString();
        }

        /// <summary>
        /// To the station unit.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToStationUnit(this double value)
        {
            double stationValue = value * PropUnitConverter.StationUnitToInternalConversion;
            // The sign is taken from the converted value. Digits are formatted from the absolute
            // value so the minus sign cannot end up inside the station split; it is put back in
            // front at the end.
            string sign = stationValue < 0 ? Constants.NegativeFormattedString : string.Empty;
            string delimiter = GetStationUnitDelimiterCharacter(stationValue);
            string format = Constants.StationUnitFormatspecifier;
            // Adds one zero placeholder per station precision digit. With precision 2 the format
            // gains two zeros, so 12.345 formats with two decimals.
            for (int index = 0; index < PropUnitConverter.StationUnitPrecision; index++)
                format += Constants.Zero;
            // Formats the absolute value with the station format and the added precision zeros.
            string formattedValue = Math.Abs(stationValue).ToString(format);
            // The delimiter is inserted only when a secondary delimiter location is set; otherwise
            // the plain formatted number is returned.
            if (PropUnitConverter.StationUnitSecondaryDelimiterLocation != StationDelimiterLocationType.None)
            {
                string primaryDistance = PropUnitConverter.StationUnitsPrimaryDistance.ToString().Substring(9);
                // With zero precision the delimiter sits one digit short of the primary distance
                // text's length; otherwise it sits that length plus the precision digits in from
                // the right of the formatted text, so fractional digits stay behind the delimiter.
                int delimiterPosition = PropUnitConverter.StationUnitPrecision == 0 ? primaryDistance.Length - 1 : primaryDistance.Length + PropUnitConverter.StationUnitPrecision;
                // When the formatted text is long enough, it is split at the delimiter position,
                // counted from the right end.
                if (formattedValue.Length >= delimiterPosition)
                {
                    string leadingPart = formattedValue.Substring(0, formattedValue.Length - delimiterPosition);
                    string trailingPart = formattedValue.Substring(formattedValue.Length - delimiterPosition);
                    // A value with no digits left of the delimiter gets a single zero placeholder,
                    // so the output never starts with the delimiter itself.
                    formattedValue = string.IsNullOrEmpty(leadingPart) ? Constants.Zero : leadingPart;
                    formattedValue += delimiter + trailingPart;
                }
                else
                {
                    // Shorter values are left-padded with zeros until they reach the delimiter
                    // position, then prefixed with a zero and the delimiter.
                    int missingDigits = delimiterPosition - formattedValue.Length;
                    for (int index = 0; index < missingDigits; index++)
                        formattedValue = Constants.Zero + formattedValue;
                    formattedValue = Constants.Zero + delimiter + formattedValue;
                }
            }
            return sign + formattedValue;
        }

        /// <summary>
        /// Gets the station unit delimiter character.
        /// </summary>
        /// <param name="value">The station value.</param>
        /// <returns>System.String.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetStationUnitDelimiterCharacter(double value)
        {
            // Each delimiter setting maps to one of the shared constant strings. Unmatched
            // settings fall back to the plus sign.
            switch (PropUnitConverter.StationFormatDelimiterCharacter)
            {
                case StationDelimiterCharacterType.PlusSign:
                    return Constants.PlusSign;

                case StationDelimiterCharacterType.AtSign:
                    return "@";

                case StationDelimiterCharacterType.Dollar:
                    return "$";

                case StationDelimiterCharacterType.None:
                    return string.Empty;

                case StationDelimiterCharacterType.Automatic:
                    // In automatic mode the delimiter follows the sign of the value, so a negative
                    // station uses the negative string as its separator.
                    return value >= 0 ? Constants.PlusSign : Constants.NegativeFormattedString;

                default:
                    return Constants.PlusSign;
            }
        }

        /// <summary>
        /// Gets the formatted value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFormattedValue(this double value)
        {
            //Fetching Decimal value From Setting
            string getDecimalValue = GetPrecision(UserSettings.Default.Precision);

            // Check the decimal length
            int decimalLength = getDecimalValue.GetLength() > 15 ? 15 : getDecimalValue.GetLength();

            // To  get the Period or Comma Format
            return value.GetPeriodicCommaFormat(decimalLength);
        }

        /// <summary>
        /// Gets Precision Count.
        /// </summary>
        /// <returns>System.Int32.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetPrecisionCount()
        {
            string getDecimalValue = GetPrecision(UserSettings.Default.Precision);
            // Gives the same capped decimal count as GetFormattedValue.
            return getDecimalValue.GetLength() > 15 ? 15 : getDecimalValue.GetLength();
        }

        /// <summary>
        /// Determines whether the specified value is formula.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> if the specified value is formula; otherwise, <c>false</c>.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsFormula(this string value)
        {
            // Throws on an empty string; callers must pass at least one character.
            return value.Substring(0, 1) == "=";
        }

        /// <summary>
        /// Determines whether [is formula function] [the specified value].
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> if [is formula function] [the specified value]; otherwise, <c>false</c>.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsFormulaFunction(this string value)
        {
            // True when an opening parenthesis appears after the first character and a closing one
            // after the second.
            return value.IndexOf('(') > 0 && value.IndexOf(')') > 1;
        }

        /// <summary>
        /// Gets the precision.
        /// </summary>
        /// <param name="value">The precision setting.</param>
        /// <returns>System.String.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetPrecision(this string value)
        {
            // The setting string must name a Precision member, or Enum.Parse throws. The member's
            // description text decides how many decimals are used.
            var precisionValue = EnumHelperClass.GetDescriptionValue((Precision)Enum.Parse(typeof(Precision), value));
            // The maximum-precision description maps to a fixed decimal template, zero maps to no
            // decimals, and any other description keeps the digits after its last period.
            if (precisionValue == Constants.MaximumPrecision)
                return Constants.OneDecimal + Common.MaximumPrecisionDecimals;
            else if (precisionValue == Constants.Zero)
                return Constants.ZeroDecimal;
            else
                return Constants.OneDecimal + precisionValue.Split('.').LastOrDefault().ToString();
        }

        /// <summary>
        /// Determines whether the specified value is numeric.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> if the specified value is numeric; otherwise, <c>false</c>.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsNumeric(this string value)
        {
            bool isValueCheck = double.TryParse(value, out _);
            return isValueCheck;
        }

        /// <summary>
        /// Gets the length.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.Int32.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetLength(this string value)
        {
            // Counts the characters after the last period, so "0.000" gives 3 and text without a
            // period gives 0.
            if (value.Contains('.'))
                return (value.Split('.').LastOrDefault().ToString().Length);
            else
                return 0;
        }

        /// <summary>
        /// Gets the Periodic comma format.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="length">The length.</param>
        /// <returns>System.String.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetPeriodicCommaFormat(this double value, int length)
        {
            // Any digit-group setting other than Period formats with the culture in
            // CultureInfoFormatType; only Period uses CultureInfoPeriodicType.
            if (UserSettings.Default.DigitalGroup != Digitgroup.Period.ToString())
                return value.ToString(Constants.FofString + length.ToString(), new CultureInfo(Constants.CultureInfoFormatType));
            else
                return value.ToString(Constants.FofString + length.ToString(), new CultureInfo(Constants.CultureInfoPeriodicType));
        }

        /// <summary>
        /// Gets the Double from culture format.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDoubleFromCulturalFormat(this string value)
        {
            try
            {
                // The pre-check parses with the current culture. The re-parse below uses the
                // setting's culture and may still throw; the catch then returns the input
                // unchanged.
                if (double.TryParse(value, out _))
                {
                    return UserSettings.Default.DigitalGroup == Digitgroup.Period.ToString() ?
                        Convert.ToString(double.Parse(value, new CultureInfo(Constants.CultureInfoPeriodicType))) :
                        Convert.ToString(double.Parse(value, new CultureInfo(Constants.CultureInfoFormatType)));
                }
                else
                    return value;
            }
            catch
            {
                return value;
            }
        }

        /// <summary>
        /// Gets the double parsed with the default culture format.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDoubleUsculture(this string value)
        {
            try
            {
                // Any parse failure returns the input text as it was, so callers always get a
                // string back.
                return Convert.ToString(double.Parse(value, new CultureInfo(Constants.CultureInfoFormatType)));
            }
            catch
            {
                return value;
            }
        }

        /// <summary>
        /// Sentences the case.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>System.String.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string SentenceCase(this string input)
        {
            // An empty string is returned as is, before indexing the first character.
            if (input.Length < 1)
                return input;
            else
            {
                string lower = input.ToLower();
                // Lowercases the whole string, then uppercases only its first character, so "PIPE
                // NAME" becomes "Pipe name".
                return lower[0].ToString().ToUpper() + lower.Substring(1);
            }
        }

        /// <summary>
        /// Be getted for a match value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetForMatchValue(this string value)
        {
            // Null stays null; otherwise the value is lowercased and trimmed for case-insensitive
            // matching.
            return value?.ToLower().Trim();
        }

        /// <summary>
        /// Removes the digits.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>System.String.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string RemoveDigits(this string key)
        {
            // Strips every space followed by a parenthesised number, so "Pipe (2)" becomes "Pipe".
            return Regex.Replace(key, @"\s\(\d+\)", "").Trim();
        }

        /// <summary>
        /// Replaces the under score to blank.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReplaceUnderScoreToBlank(this AttributeGroup value)
        {
            // Turns enum member underscores into spaces for display, so "Pipe_Data" becomes "Pipe
            // Data".
            var attributeGroup = value.ToString().Replace(Constants.UnderScoreChar.ToString(), Constants.Space).Trim();
            return attributeGroup;
        }

        /// <summary>
        /// Replaces the brac to blank.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReplaceBracsToBlank(this AttributeGroup value)
        {
            // Replaces the brace constants with spaces and trims only the ends, so inner spaces
            // remain.
            var attributeGroup = value.ToString().Replace(Constants.OpenBraces, Constants.Space).Replace(Constants.CloseBraces, Constants.Space).Trim();
            return attributeGroup;
        }

        /// <summary>
        /// Replaces the brac to blank.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReplaceBracsToBlank(this string value)
        {
            var attributeGroup = value.ToString().Replace(Constants.OpenParenthesis, Constants.Space).Replace(Constants.CloseParenthesis, Constants.Space).Trim();
            return attributeGroup;
        }

        /// <summary>
        /// Removes the both word.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string RemoveBothWord(this string value)
        {
            // Removes every occurrence of the word, not only a prefix, then trims the leftover
            // spaces.
            string groupName = value.Replace(Constants.Both, string.Empty).Trim();
            return groupName;
        }

        /// <summary>
        /// Removes the rule word.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string RemoveRuleWord(this string value)
        {
            string groupName = value.Replace(Constants.RuleBase, string.Empty).Trim();
            return groupName;
        }

        /// <summary>
        /// Adds the rule word.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string AddRuleWord(this string value)
        {
            // Appends the rule word with no separator and no check for an existing suffix, so
            // calling it twice doubles the word.
            string groupName = value += Constants.RuleBase;
            return groupName;
        }

        /// <summary>
        /// Removes the structure word.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string RemoveStructureWord(this string value)
        {
            string groupName = value.Replace(Constants.StructuresBase, string.Empty).Trim();
            return groupName;
        }

        /// <summary>
        /// Removes the pipe word.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string RemovePipeWord(this string value)
        {
            string groupName = value.Replace(Constants.PipeBase, string.Empty).Trim();
            return groupName;
        }

        /// <summary>
        /// Removes the pipe in word.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string RemovePipeInWord(this string value)
        {
            string groupName = value.Replace(Constants.PipeInBase, string.Empty).Trim();
            return groupName;
        }

        /// <summary>
        /// Removes the pipe out word.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string RemovePipeOutWord(this string value)
        {
            string groupName = value.Replace(Constants.PipeOutBase, string.Empty).Trim();
            return groupName;
        }

        /// <summary>
        /// Removes the catchment word.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string RemoveCatchmentWord(this string value)
        {
            string groupName = value.Replace(Constants.CatchmentBase, string.Empty).Trim();
            return groupName;
        }

        /// <summary>
        /// Checks whether path has been fully qualified
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsPathFullyQualified(this string path)
        {

            // The path counts as fully qualified only when it has a root that does not start with
            // a slash, which means a drive root. Rooted paths beginning with a slash and UNC paths
            // return false.
            string fullyQualifiedPath = Path.GetPathRoot(path);
            if (!string.IsNullOrEmpty(fullyQualifiedPath) && !fullyQualifiedPath.StartsWith(Constants.SingleSlashChar) &&
                !fullyQualifiedPath.StartsWith(Constants.DoubleSlashChar))
                return true;
            return false;
        }

        /// <summary>
        /// Applies the sort to current datatable
        /// </summary>
        /// <param name="table"></param>
        /// <param name="comparison"></param>
        /// <param name="sortByProperty"></param>
        /// <param name="sortByPropertyDataType"></param>
        /// <param name="sortOrder"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataView ApplySort(this DataTable table, Comparison<DataRow> comparison, string sortByProperty, AttributeDataType sortByPropertyDataType, SortOrder sortOrder)
        {
            // Both clones share the source schema and start with no rows. Rows with an empty sort
            // value are collected in one clone, and the result is built in the other.
            var notNullTable = table.Clone();
            var nullTable = table.Clone();
            var isNotNullRows = new List<DataRow>();
            foreach (DataRow row in table.Rows)
            {
                var rowValue = row.Field<object>(sortByProperty);
                // A value counts as empty when it is null or its text is whitespace only, so
                // DBNull-like and blank cells are grouped together and not compared.
                if (rowValue != null && !string.IsNullOrWhiteSpace(rowValue.ToString()))
                    isNotNullRows.Add(row);
                else
                    notNullTable.Rows.Add(row.ItemArray);
            }
            if (sortByPropertyDataType == AttributeDataType.StringAttribute)
            {
                var sortingAlgo = new AlphanumComparator<string>();
                if (sortOrder == SortOrder.Asc)
                {
                    // CopyToDataTable throws on an empty sequence, so an empty schema clone stands
                    // in when every row is blank.
                    var afterSortingTable = isNotNullRows.Count > 0 ? isNotNullRows.OrderBy(x => x.Field<string>(sortByProperty), sortingAlgo).CopyToDataTable() : table.Clone();
                    // Ascending puts the blank group first and descending puts it last, so blanks
                    // stay together at the low end of the order.
                    foreach (DataRow emptyRow in notNullTable.Rows)
                        nullTable.Rows.Add(emptyRow.ItemArray);
                    foreach (DataRow notEmptyRow in afterSortingTable.Rows)
                        nullTable.Rows.Add(notEmptyRow.ItemArray);
                }
                else
                {
                    var afterSortingTable = isNotNullRows.Count > 0 ? isNotNullRows.OrderByDescending(x => x.Field<string>(sortByProperty), sortingAlgo).CopyToDataTable() : table.Clone();
                    foreach (DataRow notEmptyRow in afterSortingTable.Rows)
                        nullTable.Rows.Add(notEmptyRow.ItemArray);
                    foreach (DataRow emptyRow in notNullTable.Rows)
                        nullTable.Rows.Add(emptyRow.ItemArray);
                }
            }
            else
            {
                // Non-text columns use the caller's comparison. It sorts only the non-blank rows,
                // so the comparison never sees an empty value.
                isNotNullRows.Sort(comparison);
                if (sortOrder == SortOrder.Asc)
                {
                    foreach (DataRow emptyRow in notNullTable.Rows)
                        nullTable.Rows.Add(emptyRow.ItemArray);
                    foreach (DataRow notEmptyRow in isNotNullRows)
                        nullTable.Rows.Add(notEmptyRow.ItemArray);
                }
                else
                {
                    foreach (DataRow notEmptyRow in isNotNullRows)
                        nullTable.Rows.Add(notEmptyRow.ItemArray);
                    foreach (DataRow emptyRow in notNullTable.Rows)
                        nullTable.Rows.Add(emptyRow.ItemArray);
                }
            }
            // Rows are copied by value through ItemArray, so the returned view never shares
            // DataRow instances with the source table.
            return nullTable.DefaultView;
        }

        /// <summary>
        /// Alphanum comparator.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public class AlphanumComparator<T> : IComparer<T>
        {
            /// <summary>
            /// ChunkType enum    </summary>
            private enum ChunkType { Alphanumeric, Numeric };

            /// <summary>
            /// Determines whether a belongs to the same chunk type as b.    </summary>
            /// <param name="a"></param>
            /// <param name="b"></param>
            /// <returns>  </returns>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private bool InChunk(char a, char b)
            {
                // Returns true when a and b are both digits or both non-digits.
                ChunkType result = ChunkType.Alphanumeric;

                if (Char.IsDigit(b))
                    result = ChunkType.Numeric;

                if ((result == ChunkType.Alphanumeric && Char.IsDigit(a)) ||
                       (result == ChunkType.Numeric && !Char.IsDigit(a)))
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Compairs x and y parameters.
            /// </summary>
            /// <param name="x"></param>
            /// <param name="y"></param>
            /// <returns>  </returns>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public int Compare(T x, T y)
            {
                string s1;
                string s2;
                // If either argument is not a string, the pair compares equal. Null values
                // therefore sort as ties rather than throwing.
                if ((s1 = x as string) == null || (s2 = y as string) == null)
                {
                    return 0;
                }

                int thisMarker = 0;
                int thatMarker = 0;

                // Each pass takes one run of digits or one run of non-digits from each string and
                // compares them. A string that runs out first sorts lower.
                while (thisMarker < s1.Length || thatMarker < s2.Length)
                {
                    if (thisMarker >= s1.Length)
                        return -1;
                    else if (thatMarker >= s2.Length)
                        return 1;

                    char thisCharacter = s1[thisMarker];
                    char thatCharacter = s2[thatMarker];
                    StringBuilder thisChunk = new StringBuilder();
                    StringBuilder thatChunk = new StringBuilder();

                    // A chunk grows while the next character has the same digit or non-digit kind
                    // as the chunk's first character.
                    while (thisMarker < s1.Length && (thisChunk.Length == 0 || InChunk(thisCharacter, thisChunk[0])))
                    {
                        thisChunk.Append(thisCharacter);
                        thisMarker++;

                        if (thisMarker < s1.Length)
                        {
                            thisCharacter = s1[thisMarker];
                        }
                    }

                    while (thatMarker < s2.Length && (thatChunk.Length == 0 || InChunk(thatCharacter, thatChunk[0])))
                    {
                        thatChunk.Append(thatCharacter);
                        thatMarker++;

                        if (thatMarker < s2.Length)
                        {
                            thatCharacter = s2[thatMarker];
                        }
                    }

                    int result = 0;
                    // Two digit chunks compare by numeric value, so "a9" sorts before "a10":
                    // without leading zeros, by length and then ordinally, so runs of any length work.
                    if (char.IsDigit(thisChunk[0]) && char.IsDigit(thatChunk[0]))
                    {
                        string thisDigits = thisChunk.ToString().TrimStart('0');
                        string thatDigits = thatChunk.ToString().TrimStart('0');
                        if (thisDigits.Length != thatDigits.Length)
                        {
                            result = thisDigits.Length < thatDigits.Length ? -1 : 1;
                        }
                        else
                        {
                            result = Math.Sign(string.CompareOrdinal(thisDigits, thatDigits));
                        }
                    }
                    else
                    {
                        // Mixed or text chunks use culture-sensitive string comparison.
                        result = thisChunk.ToString().CompareTo(thatChunk.ToString());
                    }

                    if (result != 0)
                        return result;
                }

                return 0;
            }
        }

        /// <summary>
        /// Deletes the specified table.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <param name="filter">The filter.</param>
        /// <returns>DataTable.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable Delete(this DataTable table, string filter)
        {
            // Rows are selected first and then marked deleted, so the table is not changed while
            // Select enumerates it. Deleted rows stay until AcceptChanges is called.
            Delete(table.Select(filter));
            return table;
        }

        /// <summary>
        /// Deletes the specified rows.
        /// </summary>
        /// <param name="rows">The rows.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Delete(this IEnumerable<DataRow> rows)
        {
            foreach (DataRow row in rows)
            {
                // Row.Delete marks added rows as removed at once and other rows as Deleted.
                row.Delete();
            }
        }

        /// <summary>
        /// Finds the dt row from pid.
        /// </summary>
        /// <param name="dataRowCollection">The data row collection.</param>
        /// <param name="partId">The part identifier.</param>
        /// <returns>DataRow.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataRow FindRow(this DataRowCollection dataRowCollection, long partId)
        {
            foreach (DataRow IdDataRow in dataRowCollection)
            {
                // Matches the PID column by parsed value, so "0042" matches 42. Rows whose PID
                // does not parse are skipped, and the first match wins.
                if (IdDataRow["PID"] != null && long.TryParse(IdDataRow["PID"].ToString(), out long tryValue) && tryValue == partId)
                    return IdDataRow;
            }
            // Returns null when no row matches; callers must check for it.
            return null;
        }

        /// <summary>
        /// To the property item.
        /// </summary>
        /// <param name="partAttribute">The part attribute.</param>
        /// <returns>PropertyItem.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PropertyItem ToPropertyItem(this PartAttribute partAttribute)
        {
            // Items built from part attributes are always marked dynamic and read-only, and their
            // group name has underscores shown as spaces.
            var propertyItem = new PropertyItem()
            {
                Name = partAttribute.Name,
                DisplayName = partAttribute.DisplayName,
                Id = partAttribute.Id,
                Type = partAttribute.NetworkType,
                IsDynamicAttribute = true,
                Group = new ExpandableGroupName() { Name = partAttribute.AttributeGroup.ReplaceUnderScoreToBlank() },
                DataType = partAttribute.DataType,
                IsReadOnly = true
            };
            return propertyItem;
        }

        #endregion Methods
    }
}
