/*
 * Extension helpers for the planner. Unit conversion multiplies raw doubles by shared
 * PropUnitConverter factors and returns strings formatted in the current culture. Station values
 * are split and joined with a configured delimiter, and display values take their decimal count
 * from the UserSettings precision. String helpers strip or add fixed label fragments, test for
 * formulas and normalise match keys. An alphanumeric comparer orders text with embedded numbers,
 * and ApplySort uses it, or a caller's comparison, to build a sorted copy of a DataTable with
 * blank-keyed rows kept apart. The remaining helpers find, delete and map rows and property items
 * by id or display name.
 */
#region Imports

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using Autodesk.Aec.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;

using Enums = TELBEZO.CIM.PipePlanner.Enums;

#endregion Imports

#region Extensions

namespace TELBEZO.CIM.PipePlanner.Classes
{
    public static class Extensions
    {
        #region Units/Precision

        /// <summary>
        /// Uses Math.Round's default to-even rounding, so 2.5 with 0 digits gives 2 and 3.5 gives
        /// 4.
        /// </summary>
        internal static double ToRoundOff(this double value, int roundOffDigit)
        {
            return Math.Round(value, roundOffDigit);
        }

        /// <summary>
        /// Parses with the current culture; null, empty or unparsable text all give 0, so callers
        /// can't tell a failed parse from a real zero.
        /// </summary>
        internal static double ToGetDouble(this string value)
        {
            double convertedValue;
            if (double.TryParse(value, out convertedValue))
                return convertedValue;
            return 0;
        }

        /// <summary>
        /// Multiplies by the shared pressure factor and formats with the current culture; the other
        /// double overloads below follow the same pattern, each with its own factor.
        /// </summary>
        internal static string ToPressureUnit(this double value)
        {
            //get value in selected units
            return (value * PropUnitConverter.PRESSURE_UNIT_FACTOR).ToString(); ;
        }

        internal static string ToDimensionUnit(this double value)
        {
            //get value in selected units
            return (value * PropUnitConverter.DIMENSION_UNIT_FACTOR).ToString(); ;
        }

        /// <summary>
        /// Converts a part field from the unit named in its Units text to the selected dimension
        /// unit. The factor comes from UnitsConverter, and a non-numeric Value becomes 0 before
        /// scaling.
        /// </summary>
        internal static string ToDimensionUnit(this PartDataField partDataField)
        {
            var unitConversionFactor = UnitsConverter.GetConversionFactor(PropUnitConverter.GetUnitsValueFromString(partDataField.Units), PropUnitConverter.DimensionUnits);
            return (unitConversionFactor * (ToGetDouble(partDataField.Value.ToString()))).ToString();
        }

        internal static string ToDistanceUnit(this double value)
        {
            //get value in selected units
            return (value * PropUnitConverter.DISTANCE_UNIT_FACTOR).ToString();
        }

        internal static string ToAngleUnit(this double value)
        {
            //get value in selected units
            return (value * PropUnitConverter.ANGLE_UNIT_FACTOR).ToString();
        }

        /// <summary>
        /// Same conversion as the dimension overload, but the target is the selected distance unit.
        /// </summary>
        internal static string ToDistanceUnit(this PartDataField partDataField)
        {
            var unitConversionFactor = UnitsConverter.GetConversionFactor(PropUnitConverter.GetUnitsValueFromString(partDataField.Units), PropUnitConverter.DistanceUnits);
            return (unitConversionFactor * (ToGetDouble(partDataField.Value.ToString()))).ToString();
        }

        internal static string ToElevationUnit(this double value)
        {
            //get value in selected units
            return (value * PropUnitConverter.ELEVATION_UNIT_FACTOR).ToString();
        }

        internal static string ToCoordinateUnit(this double value)
        {
            //get value in selected units
            return (value * PropUnitConverter.COORDINATE_UNIT_FACTOR).ToString();
        }

        /// <summary>
        /// Builds a station label. The value is scaled, its sign is kept apart, and the absolute
        /// value is formatted to StationPrecison decimals. Unless the format is NONE, a delimiter
        /// is then inserted a fixed number of characters from the right.
        /// </summary>
        internal static string ToStationUnit(this double value)
        {
            double stationValue = (value * PropUnitConverter.STATION_UNIT_FACTOR);

            // The sign is prepended only at the end, so the padding and splitting below work on
            // unsigned text.
            string negSign = ((stationValue < 0.0) ? "-" : string.Empty);

            var delimeter = GetDelimiterCharacter(stationValue);

            //round off station value
            string predPrecisionFormat = "0.";
            // Builds a pattern such as "0.00" for precision 2; with precision 0 it stays "0.",
            // which prints no decimal point.
            for (int index = 0; index < PropUnitConverter.StationPrecison; index++)
                predPrecisionFormat += "0";

            string predPrecisionValue = Math.Abs(stationValue).ToString(predPrecisionFormat);

            if (PropUnitConverter.StationFormat != Enums.StationFormat.NONE)
            {
                // Only the length of the enum member's name after its first nine characters is
                // used; call it d.
                var delimeterPositionCount = PropUnitConverter.StationDelimiterPosition.ToString().Substring(9).Length;
                // Either way d-1 integer digits follow the delimiter. With precision 0 that is the
                // whole tail; otherwise the tail also holds the decimal point and the decimals,
                // hence d + precision.
                int totalPositionCount = PropUnitConverter.StationPrecison == 0 ? delimeterPositionCount - 1 :
                   delimeterPositionCount + PropUnitConverter.StationPrecison;
                // Example with d = 3 and precision 2: the total is 5, 12345.678 formats as
                // "12345.68", and the last five characters "45.68" follow the delimiter while
                // "123" precedes it, giving "123+45.68" with the plus delimiter.
                if (predPrecisionValue.Length >= totalPositionCount)
                {
                    //LENGTH VALUE
                    string valueAfterDecimal = predPrecisionValue.Substring(0, predPrecisionValue.Length - totalPositionCount);
                    //RIGHT VALUE

                    string valueBeforeDecimal = predPrecisionValue.Substring(predPrecisionValue.Length - totalPositionCount);

                    // When the text is exactly total characters long, the leading part is empty
                    // and "0" is used, so 45.68 becomes "0+45.68".
                    predPrecisionValue = string.IsNullOrEmpty(valueAfterDecimal) ? "0" : valueAfterDecimal;

                    predPrecisionValue = predPrecisionValue + delimeter + valueBeforeDecimal;
                }
                else
                {
                    // Shorter values are left-padded with zeros to the tail length: with the same
                    // settings 7.5 gives "7.50", padded to "07.50", then "0+07.50".
                    int zeroPosCount = totalPositionCount - predPrecisionValue.Length;

                    for (int positionIndex = 0; positionIndex < zeroPosCount; positionIndex++)
                        predPrecisionValue = "0" + predPrecisionValue;

                    predPrecisionValue = "0" + delimeter + predPrecisionValue;
                }
            }

            return negSign + predPrecisionValue;
        }

        /// <summary>
        /// Maps the configured delimiter type to the text inserted between station parts. Space
        /// maps to an empty string, Varies picks "+" for zero or positive stations and "-" for
        /// negative ones, and any unlisted type falls back to "+".
        /// </summary>
        private static string GetDelimiterCharacter(double stationValue)
        {
            switch (PropUnitConverter.StationDelimiterCharacter)
            {
                case Autodesk.Civil.StationDelimiterCharacterType.Plus:
                    return "+";

                case Autodesk.Civil.StationDelimiterCharacterType.PlusReplacedWithSpace:
                    return "+";

                case Autodesk.Civil.StationDelimiterCharacterType.Minus:
                    return "-";

                case Autodesk.Civil.StationDelimiterCharacterType.Space:
                    return string.Empty;

                case Autodesk.Civil.StationDelimiterCharacterType.Varies:
                    if (stationValue >= 0)
                        return "+";
                    return "-";

                default:
                    return "+";
            }
        }

        /// <summary>
        /// The decimal count is the number of characters after the dot in the GetPrecision pattern,
        /// capped at 15. For example "#.000" gives 3, so the value is written with the N3 format
        /// and 1234.5 becomes "1,234.500", or "1.234,500" with the non-period grouping.
        /// </summary>
        internal static string GetFormattedValue(this double value)
        {
            //Display Value
            string precisionString = Extensions.GetPrecision(UserSettings.Default.Precision);

            int length = precisionString.GetLength() > 15 ? 15 : precisionString.GetLength();

            return GetPeriodicCommaFormat(value, length);
        }

        /// <summary>
        /// Returns the same capped digit count that GetFormattedValue uses, without formatting any
        /// value.
        /// </summary>
        internal static int GetPrecisionCount()
        {
            string precisionString = Extensions.GetPrecision(UserSettings.Default.Precision);   // get string of count after decimal point with the help of 'going to' precision.
            if (precisionString.GetLength() > 15)
                return 15; // limited to 15 numbers

            return precisionString.GetLength();
        }

        #endregion Units/Precision

        /// <summary>
        /// Needs at least one character. Only a leading "=" is checked, so "=A1" counts as a
        /// formula and " =A1" does not.
        /// </summary>
        internal static bool IsFormula(this string value)
        {
            bool isFormula = value.Substring(0, 1) == "=";
            return isFormula;
        }

        /// <summary>
        /// True when "(" appears after the first character and ")" appears after the second, e.g.
        /// "SUM(A1)"; "(A1)" is rejected because its "(" is at index 0.
        /// </summary>
        internal static bool IsFormulaFunction(this string value)
        {
            return (value.IndexOf('(') > 0 && value.IndexOf(')') > 1);
        }

        /// <summary>
        /// The name must be an Enums.Precision member, or Enum.Parse throws. Its description
        /// selects the pattern: the drawing-precision text appends Common.DrawingPrecision, "0"
        /// gives "#" with no decimals, and any other text keeps what follows its last dot, so
        /// "0.00" becomes "#.00".
        /// </summary>
        internal static string GetPrecision(string value)
        {
            string stringValue = EnumHelperClass.GetDescriptionValue((Enums.Precision)Enum.Parse(typeof(Enums.Precision), value));

            if (stringValue == "Use drawing precision")
                return "#." + Common.DrawingPrecision;
            else if (stringValue == "0")
                return "#";
            else
                return "#." + stringValue.Split('.').LastOrDefault();
        }

        /// <summary>
        /// Parses with the current culture, so group and decimal separators follow that culture.
        /// </summary>
        internal static bool IsNumeric(this string value)
        {
            double number;
            return Double.TryParse(value, out number);
        }

        /// <summary>
        /// Counts the characters after the last dot: "#.0000" gives 4 and "#" gives 0. Callers use
        /// the result as a decimal count.
        /// </summary>
        internal static int GetLength(this string value)
        {
            return value.Contains('.') ? value.Split('.').LastOrDefault().ToString().Length : 0;
        }

        /// <summary>
        /// The Period setting formats with en-US, which uses comma groups and a dot decimal. Any
        /// other setting uses is-IS, where groups use dots and decimals use a comma. A new
        /// CultureInfo is built on each call.
        /// </summary>
        internal static string GetPeriodicCommaFormat(this double value, int length)
        {
            if (UserSettings.Default.DigitalGroup == Enums.Digitgroup.Period.ToString())
                return value.ToString("N" + length.ToString(), new System.Globalization.CultureInfo("en-US"));
            else
                return value.ToString("N" + length.ToString(), new System.Globalization.CultureInfo("is-IS"));
        }

        /// <summary>
        /// The current-culture TryParse only gates the conversion. Text it rejects is returned
        /// unchanged, and text it accepts is parsed again with the culture picked by the
        /// digit-group setting. If that second parse throws, the catch returns the original text;
        /// otherwise the number is written back with the current culture.
        /// </summary>
        internal static string GetDoubleFromCulturalFormat(this string value)
        {
            try
            {
                double doubleOutput;
                if (double.TryParse(value, out doubleOutput))
                {
                    if (UserSettings.Default.DigitalGroup == Enums.Digitgroup.Period.ToString())
                        return Convert.ToString(double.Parse(value, new System.Globalization.CultureInfo("en-US")));
                    else
                        return Convert.ToString(double.Parse(value, new System.Globalization.CultureInfo("is-IS")));
                }
                return value;
            }
            catch
            {
                return value;
            }
        }

        /// <summary>
        /// Parses with is-IS, so a comma is read as the decimal mark and "1,5" reads as 1.5; text
        /// that fails to parse comes back as given.
        /// </summary>
        internal static string GetDoubleUsCulture(string value)
        {
            try
            {
                return Convert.ToString(double.Parse(value, new System.Globalization.CultureInfo("is-IS")));
            }
            catch
            {
                return value;
            }
        }

        #region SentenceCase

        /// <summary>
        /// Empty input is returned as is. Otherwise all text is lowered and only the first
        /// character raised, so "hELLO World" becomes "Hello world".
        /// </summary>
        internal static string SentenceCase(this string input)
        {
            if (input.Length < 1)
                return input;

            string sentence = input.ToLower();
            return sentence[0].ToString().ToUpper() + sentence.Substring(1);
        }

        #endregion SentenceCase

        #region GetForMatchValue

        //Added Lower Case for Insentity < - >
        internal static string GetForMatchValue(this string value)
        {
            // Null stays null through the ?. operator; otherwise the value is lowered and trimmed,
            // so comparisons ignore case and outer spaces.
            return value?.ToLower().Trim();
        }

        #endregion GetForMatchValue

        /// <summary>
        /// Removes every digit and then trims, so "Pipe 12" becomes "Pipe".
        /// </summary>
        internal static string RemoveDigits(this string key)
        {
            return Regex.Replace(key, @"\d", "").Trim();
        }

        /// <summary>
        /// Turns an enum name written as A_B into the display text "A B"; the pressure-network
        /// overload below does the same.
        /// </summary>
        internal static string ReplaceUnderScoreToBlank(this Enums.AttributeGroup value)
        {
            return value.ToString().Replace("_", " ").Trim();
        }

        internal static string ReplaceUnderScoreToBlank(this Enums.PressureNetworkAttributeGroup value)
        {
            return value.ToString().Replace("_", " ").Trim();
        }

        /// <summary>
        /// Replaces round brackets in the enum name with spaces and trims the ends; the string
        /// overload below does the same for square brackets.
        /// </summary>
        public static string ReplaceBracsToBlank(this Enums.AttributeGroup value)
        {
            return value.ToString().Replace("(", " ").Replace(")", " ").Trim();
        }

        internal static string ReplaceBracsToBlank(this string value)
        {
            return value.ToString().Replace("[", " ").Replace("]", " ").Trim();
        }

        /// <summary>
        /// Each Remove...Word helper deletes every occurrence of its fixed fragment, wherever it
        /// appears, and trims the ends; the match is case-sensitive.
        /// </summary>
        internal static string RemoveBothWord(this string value)
        {
            return value.Replace("- Both", "").Trim();
        }

        internal static string RemoveRuleWord(this string value)
        {
            return value.Replace("\n(Rules)", "").Trim();
        }

        /// <summary>
        /// Appends the suffix on a new line without checking for an existing one;
        /// AddSuffixToPropertyName strips it first so only one copy remains.
        /// </summary>
        internal static string AddRuleWord(this string value)
        {
            return value = value + "\n(Rules)";
        }

        internal static string RemoveStructureWord(this string value)
        {
            return value.Replace("- Structure", "").Trim();
        }

        internal static string RemoveFittingWord(this string value)
        {
            return value.Replace("- Fitting", "").Trim();
        }

        internal static string RemovePressureFittingWord(this string value)
        {
            return value.Replace("- PressureFitting", "").Trim();
        }

        internal static string RemovePressureAppurtenanceWord(this string value)
        {
            return value.Replace("- PressureAppurtenance", "").Trim();
        }

        internal static string RemovePressurePipeWord(this string value)
        {
            return value.Replace("- PressurePipe", "").Trim();
        }

        internal static string RemovePipeWord(this string value)
        {
            return value.Replace("- Pipe", "").Trim();
        }

        internal static string RemovePipeInWord(this string value)
        {
            return value.Replace("(Pipe In)", "").Trim();
        }

        internal static string RemovePipeOutWord(this string value)
        {
            return value.Replace("(Pipe Out)", "").Trim();
        }

        internal static string RemoveCatchmentWord(this string value)
        {
            return value.Replace("(Catchment)", "").Trim();
        }

        /// <summary>
        /// "C:\data\a.dwg" has root "C:\" and returns true. "\\server\share\a.dwg" and "\data" have
        /// roots starting with a backslash and return false. A bare file name has an empty root and
        /// also returns false.
        /// </summary>
        internal static bool IsPathFullyQualified(this string path)
        {
            string root = System.IO.Path.GetPathRoot(path);
            if (!string.IsNullOrEmpty(root))
            {
                if (!root.StartsWith(@"\\") && !root.StartsWith(@"\"))
                    return true;
                else
                    return false;
            }
            return false;
        }

        #region AlphanumComparator

        /// <summary>
        /// Orders strings by splitting them into runs of digits and runs of non-digits and
        /// comparing them run by run, so "a2" sorts before "a10". Values that aren't strings
        /// compare as equal.
        /// </summary>
        public class AlphanumComparator<T> : IComparer<T>
        {
            private enum ChunkType { Alphanumeric, Numeric };

            /// <summary>
            /// True when ch belongs to the same run as otherCh, the run's first character: both are
            /// digits, or neither is.
            /// </summary>
            private bool InChunk(char ch, char otherCh)
            {
                ChunkType type = ChunkType.Alphanumeric;

                if (char.IsDigit(otherCh))
                {
                    type = ChunkType.Numeric;
                }

                if ((type == ChunkType.Alphanumeric && char.IsDigit(ch))
                    || (type == ChunkType.Numeric && !char.IsDigit(ch)))
                {
                    return false;
                }

                return true;
            }

            public int Compare(T x, T y)
            {
                string stringX = x as string;
                string stringY = y as string;
                if (stringX == null || stringY == null)
                {
                    return 0;
                }

                int positionX = 0;
                int positionY = 0;

                int resultOfAlphanumComare = 0;
                while (positionX < stringX.Length ||
                        positionY < stringY.Length)
                {
                    // When one string runs out while the other still has runs, the shorter one
                    // sorts first, so "ab" precedes "ab1".
                    if (positionX >= stringX.Length)
                    {
                        return -1;
                    }
                    else if (positionY >= stringY.Length)
                    {
                        return 1;
                    }

                    char ch1 = stringX[positionX];
                    char ch2 = stringY[positionY];

                    StringBuilder space1 = new StringBuilder();
                    StringBuilder space2 = new StringBuilder();

                    // Collects one run from each string. The loop stops at the end of the string
                    // or when digit-ness changes compared with the run's first character.
                    do
                    {
                        space1.Append(ch1);
                        positionX++;

                        if (positionX < stringX.Length)
                        {
                            ch1 = stringX[positionX];
                        }
                    }
                    while (positionX < stringX.Length
                            && InChunk(ch1, space1[0]));

                    do
                    {
                        space2.Append(ch2);
                        positionY++;

                        if (positionY < stringY.Length)
                        {
                            ch2 = stringY[positionY];
                        }
                    }
                    while (positionY < stringY.Length
                            && InChunk(ch2, space2[0]));

                    if (char.IsDigit(space1[0]) && char.IsDigit(space2[0]))
                    {
                        // Digit runs are compared without leading zeros, by length and then
                        // ordinally, so runs of any length work.
                        string numberX = space1.ToString().TrimStart('0');
                        string numberY = space2.ToString().TrimStart('0');

                        // "007" and "12" trim to "7" and "12", so the shorter one is smaller.
                        // Equal trimmed runs such as "07" and "7" count as equal, and the scan
                        // moves on to the next runs.
                        if (numberX.Length != numberY.Length)
                        {
                            resultOfAlphanumComare = numberX.Length < numberY.Length ? -1 : 1;
                        }
                        else
                        {
                            resultOfAlphanumComare = Math.Sign(string.CompareOrdinal(numberX, numberY));
                        }
                    }
                    else
                    {
                        // Two text runs, or a text run against a digit run, use culture-aware
                        // string.CompareTo, so letter case and accents follow the current
                        // culture's rules.
                        resultOfAlphanumComare = space1.ToString().CompareTo(space2.ToString());
                    }

                    if (resultOfAlphanumComare != 0)
                    {
                        return resultOfAlphanumComare;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// Returns a view over a new table and leaves the input table unaltered. Rows whose sort
        /// value is null or blank are set aside and placed first for ascending order and last for
        /// descending order.
        /// </summary>
        internal static DataView ApplySort(this DataTable table, Comparison<DataRow> comparison,
                                           string sortByProperty, Enums.AttributeDataType sortByPropertyDataType,
                                           Enums.SortOrder sortOrder)
        {
            var tblCopy = table.Clone();
            var tblSorted = table.Clone();

            var list = new List<DataRow>();

            var nullList = new List<DataRow>();

            foreach (DataRow row in table.Rows)
            {
                // Field<object> gives null for DBNull, so missing values and whitespace-only text
                // both go to the blank group.
                var sortValue = row.Field<object>(sortByProperty);
                if (sortValue != null && !string.IsNullOrWhiteSpace(sortValue.ToString()))
                    list.Add(row);
                else
                {
                    tblCopy.Rows.Add(row.ItemArray);
                }
            }

            // TEXT columns sort with AlphanumComparator through LINQ's OrderBy, which keeps equal
            // keys in their input order.
            if (sortByPropertyDataType == Enums.AttributeDataType.TEXT)
            {
                AlphanumComparator<string> comparer = new AlphanumComparator<string>();

                if (sortOrder == Enums.SortOrder.ASC)
                {
                    // CopyToDataTable throws on an empty sequence, so an empty clone stands in
                    // when every row is blank.
                    var tbl = list.Count > 0 ? list.OrderBy(x => x.Field<string>(sortByProperty), comparer).CopyToDataTable() : table.Clone();
                    foreach (DataRow row in tblCopy.Rows)
                    {
                        tblSorted.Rows.Add(row.ItemArray);
                    }
                    foreach (DataRow row in tbl.Rows)
                    {
                        tblSorted.Rows.Add(row.ItemArray);
                    }
                }
                else
                {
                    DataTable tbl = list.Count > 0 ? list.OrderByDescending(x => x.Field<string>(sortByProperty), comparer).CopyToDataTable() : table.Clone();
                    foreach (DataRow row in tbl.Rows)
                    {
                        tblSorted.Rows.Add(row.ItemArray);

                    }
                    foreach (DataRow row in tblCopy.Rows)
                    {
                        tblSorted.Rows.Add(row.ItemArray);
                    }
                }

            }
            else
            {
                // Other types use the caller's comparison for both directions, and sortOrder only
                // moves the blank rows, so the comparison must already produce the wanted order.
                // List.Sort is not stable, so rows that compare equal may change their relative
                // order.
                list.Sort(comparison);

                if (sortOrder == Enums.SortOrder.ASC)
                {
                    foreach (DataRow row in tblCopy.Rows)
                    {
                        tblSorted.Rows.Add(row.ItemArray);
                    }
                    foreach (var row in list)
                    {
                        tblSorted.Rows.Add(row.ItemArray);
                    }
                }
                else
                {
                    foreach (var row in list)
                    {
                        tblSorted.Rows.Add(row.ItemArray);
                    }
                    foreach (DataRow row in tblCopy.Rows)
                    {
                        tblSorted.Rows.Add(row.ItemArray);
                    }
                }
            }

            return tblSorted.DefaultView;
        }

        #endregion AlphanumComparator

        #region DataTable/DataRow

        /// <summary>
        /// Rows matching the DataTable filter expression are marked deleted; rows still in the
        /// Added state are removed outright. The same table is returned so calls can be chained.
        /// </summary>
        internal static DataTable Delete(this DataTable table, string filter)
        {
            table.Select(filter).Delete();

            return table;
        }

        /// <summary>
        /// Calls DataRow.Delete on each row in turn.
        /// </summary>
        internal static void Delete(this IEnumerable<DataRow> rows)
        {
            foreach (var row in rows)
            {
                row.Delete();
            }
        }

        /// <summary>
        /// Linear scan on the ID column. Rows whose ID text doesn't parse as a long are skipped,
        /// including DBNull, which prints as empty text. The first match wins, and null means no
        /// row matched.
        /// </summary>
        internal static DataRow FindRow(this DataRowCollection dataRowCollection, long partId)
        {
            foreach (DataRow row in dataRowCollection)
            {
                long id;
                if (row["ID"] != null && long.TryParse(row["ID"].ToString(), out id) && id == partId)
                {
                    return row;
                }
            }
            return null;
        }

        #endregion DataTable/DataRow

        /// <summary>
        /// Both overloads map a part attribute to a read-only dynamic PropertyItem whose group name
        /// is the attribute group enum with underscores turned into spaces; they differ only in
        /// which network type is copied.
        /// </summary>
        internal static PropertyItem ToPropertyItem(this PartAttribute partAttribute)
        {
            var propertyItem = new PropertyItem()
            {
                Name = partAttribute.Name,
                DisplayName = partAttribute.DisplayName,
                Id = partAttribute.Id,
                Type = partAttribute.NetworkType,
                IsDynamicAttribute = true,
                Group = new ExpandableGroupName(){Name = partAttribute.AttributeGroup.ReplaceUnderScoreToBlank()},
                DataType = partAttribute.DataType,
                IsReadOnly = true
            };
            return propertyItem;
        }
        internal static PropertyItem ToPropertyItem(this PressureNetworkPartAttribute partAttribute)
        {
            var propertyItem = new PropertyItem()
            {
                Name = partAttribute.Name,
                DisplayName = partAttribute.DisplayName,
                Id = partAttribute.Id,
                Type = partAttribute.PressureNetworkType,
                IsDynamicAttribute = true,
                Group = new ExpandableGroupName() { Name = partAttribute.AttributeGroup.ReplaceUnderScoreToBlank() },
                DataType = partAttribute.DataType,
                IsReadOnly = true
            };
            return propertyItem;
        }

        /// <summary>
        /// Splits a trailing bracketed unit off a column header: "Length [m]" gives ("Length",
        /// "[m]") when Common.KnownUnits holds "[m]". The unit text is lower-cased before the exact
        /// match, and an unknown unit leaves the name untouched with an empty unit.
        /// </summary>
        internal static Tuple<string, string> GetMeaningFulColumnInfo(this string columnName)
        {
            string unitStr = string.Empty;
            var unitOnwards = columnName.LastIndexOf("[");
            if (unitOnwards != -1)
            {
                unitStr = columnName.Substring(unitOnwards).ToLower();
                if (Common.KnownUnits.Any(u => u.Equals(unitStr)))
                {
                    columnName = columnName.Remove(unitOnwards).TrimEnd();
                }
                else
                    unitStr = string.Empty;
            }
            return new Tuple<string, string>(columnName, unitStr);
        }

        /// <summary>
        /// Matches DisplayName without regard to case and returns the first hit or null.
        /// </summary>
        internal static PropertyItem GetCellPropertyItem(this IEnumerable<PropertyItem> PropertiesAddedToWorkbook, string attribute)
        {
            return PropertiesAddedToWorkbook.FirstOrDefault(x => x.DisplayName.ToLower() == attribute.ToLower());
        }

        #region Property User settings

        /// <summary>
        /// When the group text contains "rules" in any case, an existing "\n(Rules)" suffix is
        /// removed and one is appended, so "Slope" and "Slope\n(Rules)" both yield
        /// "Slope\n(Rules)". Other groups keep the display name as it is.
        /// </summary>
        internal static string AddSuffixToPropertyName(this PropertyItem propertyItem)
        {
            string displayName = new string(propertyItem.DisplayName);
            if (propertyItem.Group.ToString().GetForMatchValue().Contains(Enums.AttributeGroup.Rules.ToString().GetForMatchValue()))
            {
                displayName = displayName.RemoveRuleWord().AddRuleWord();
            }
            return displayName;
        }
        /// <summary>
        /// Looks up each name by DisplayName without regard to case and skips unknown names. Ids
        /// are kept in the order they first appear, without duplicates.
        /// </summary>
        internal static List<int> GetPropertyIdsFromNames(this List<PropertyItem> PropertiesAddedToWorkbook, List<string> propertyNames)
        {
            var propertyIds = new List<int>();
            foreach (var propertyName in propertyNames)
            {
                var property = PropertiesAddedToWorkbook.FirstOrDefault(p => p.DisplayName.ToLower() == propertyName.ToLower());
                if (property != null)
                {
                    if (!propertyIds.Any(id => id == property.Id))
                    {
                        propertyIds.Add(property.Id);
                    }
                }
            }

            return propertyIds;
        }

        #endregion
    }
}

#endregion Extensions
