/*
 * Static extension helpers for a Civil 3D pipe planner. They turn numbers and part data fields
 * into metric display strings, using conversion factors held in PropUnitConverter, and format
 * station and precision strings according to UserSettings.Default. They also strip operator tokens
 * out of rule expression text and sort, filter and search DataTables. For station text,
 * ConvertToStationFormatRound chains FormatPrecision, then GetPrecisionValue, then
 * ToStationString, so the user's precision setting becomes a digit count and then a custom format
 * string. Sort uses the nested AlphanumComparator for text columns and places rows whose value is
 * empty before or after the sorted rows, depending on the sort direction.
 */
using Autodesk.Civil.Settings;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Interface;
using TELBEZO.CIM.PipePlanner.Model;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    public static class Extensions
    {
        /// <summary>
        /// Math.Round with no MidpointRounding argument rounds halves to even, so 2.5 at precision
        /// 0 gives 2 and 3.5 gives 4.
        /// </summary>
        internal static double Round(this double a, int precision) => Math.Round(a, precision);
        /// <summary>
        /// Parses with the current culture and falls back to 0 when the text is null, empty or not
        /// a number, so callers cannot tell a real zero from a failed parse.
        /// </summary>
        internal static double ToDouble(this string val)
        {
            double result;
            if (!double.TryParse(val, out result))
            {
                return 0;
            }
            return result;
        }
        /// <summary>
        /// Each one-line converter below multiplies by a factor read from PropUnitConverter at call
        /// time and formats the product with the current culture's ToString.
        /// </summary>
        internal static string ToLength(this double val) => (val * PropUnitConverter.MetricUnitValue).ToString();
        internal static string ToMetricLength(this double val) => (val * PropUnitConverter.StationValue).ToString();
        internal static string ToMetricLength(this PartDataField val) => (UnitsConverter.GetConversionFactor(PropUnitConverter.UnitConverter(val.Units), PropUnitConverter.MetricLength) * val.Value.ToString().ToDouble()).ToString();
        internal static string ToStationVal(this double val) => (val * PropUnitConverter.MetricStationVal).ToString();
        internal static string ToAreaMetric(this PartDataField val) => (UnitsConverter.GetConversionFactor(PropUnitConverter.UnitConverter(val.Units), PropUnitConverter.MetricArea) * val.Value.ToString().ToDouble()).ToString();
        internal static string ToAreaMetric(this double val) => (val * PropUnitConverter.SurveyToMetricAreaValue).ToString();
        internal static string ToMetricSlope(this double val) => (val * PropUnitConverter.MetricSlopeVal).ToString();
        internal static string ToMetricFlowValue(this double val) => (val * PropUnitConverter.MetricFlowVal).ToString();
        /// <summary>
        /// Builds a signed area string with a fixed number of decimals and, when a delimiter type
        /// is set, inserts a delimiter a set number of characters from the right. The sign is taken
        /// off before formatting and put back in front at the end.
        /// </summary>
        internal static string ToAreaDoubleFeet(this double val)
        {
            double conv = (val * PropUnitConverter.SurveyToMetricDoubleAreaValue);
            string negative = conv < 0 ? "-" : string.Empty;
            // The delimiter is chosen from the signed value, because in the Plus case a negative
            // value gets "-" instead of ".".
            string valstr = ToLengthVal(conv);

            // One zero is appended per decimal place, so a MetricDoubleAreaVal of 2 gives the
            // format "0.00".
            string format = "0.";
            for (int i = 0; i < PropUnitConverter.MetricDoubleAreaVal; i++)
            {
                format = format + "0";
            }
            string result = Math.Abs(conv).ToString(format);
            if (PropUnitConverter.MetricDoubleAreaStationDelimitChar != StationDelimiterCharacterType.None)
            {
                // The split width is the length of the format enum's name after its first nine
                // characters. If MetricDoubleAreaVal is 0, one is subtracted from that length;
                // otherwise the decimal count is added. With a remaining name length of 3 and 2
                // decimals, the width is 5.
                int stationnumber = (PropUnitConverter.MetricDoubleAreaVal == 0 ? PropUnitConverter.MetricDoubleAreaStationNumberFormat.ToString().Substring(9).Length - 1 : PropUnitConverter.MetricDoubleAreaStationNumberFormat.ToString().Substring(9).Length + PropUnitConverter.MetricDoubleAreaVal);
                // Example with a width of 5: "1234.50" is split into "12" and "34.50", giving
                // "12", then the delimiter, then "34.50". When the left part is empty, "0" is put
                // in its place.
                if (result.Length >= stationnumber)
                {
                    string firstPart = result.Substring(0, (result.Length - stationnumber));
                    string secondPart = result.Substring(result.Length - stationnumber);
                    result = (string.IsNullOrEmpty(firstPart) ? "0" : firstPart) + valstr + secondPart;
                }
                else
                {
                    // If the result is shorter than the width, it is left-padded with zeros to the
                    // full width and then prefixed with "0" and the delimiter. For example, "5.00"
                    // with a width of 5 becomes "0", then the delimiter, then "05.00".
                    for (int j = (stationnumber - result.Length), i = 0; i < j; i++)
                    {
                        result = "0" + result;
                    }
                    result = "0" + valstr + result;
                }
            }
            return negative + result;
        }
        /// <summary>
        /// Maps the MetricStationFormat setting to the delimiter text used by ToAreaDoubleFeet.
        /// Only the Plus case looks at the sign of the value. Any value that matches no case gets
        /// ".".
        /// </summary>
        private static string ToLengthVal(double value)
        {
            switch (PropUnitConverter.MetricStationFormat)
            {
                case StationDelimiterCharacterType.Period:
                    return ".";
                case StationDelimiterCharacterType.Comma:
                    return ".";
                case StationDelimiterCharacterType.Dash:
                    return "-";
                case StationDelimiterCharacterType.None:
                    return string.Empty;
                case StationDelimiterCharacterType.Plus:
                    if (value >= 0)
                    {
                        return ".";
                    }
                    return "-";
                default:
                    return ".";
            }
        }
        /// <summary>
        /// The rounding comes from the format string built in ToStationString. The digit count is
        /// derived from the user's precision setting and capped at 15.
        /// </summary>
        internal static string ConvertToStationFormatRound(this double val)
        {
            var roundVal = FormatPrecision(UserSettings.Default.Precision);
            var precision = GetPrecisionValue(roundVal) > 15 ? 15 : GetPrecisionValue(roundVal);
            var doubleValue = val;
            return ToStationString(doubleValue, precision);
        }
        /// <summary>
        /// Gives the same capped digit count that ConvertToStationFormatRound uses, for callers
        /// that only need the number.
        /// </summary>
        internal static int GetPrecisionValue()
        {
            var roundVal = FormatPrecision(UserSettings.Default.Precision);
            if (GetPrecisionValue(roundVal) > 15)
            {
                return 15;
            }
            else
            {
                return GetPrecisionValue(roundVal);
            }

        }
        /// <summary>
        /// The string must be non-empty, because Substring(0, 1) throws on an empty string. The
        /// result is true only when the first character is an underscore.
        /// </summary>
        internal static bool IsLeaderAndPropterty(this string str)
        {
            var result = (str.Substring(0, 1) == "_");
            return result;
        }
        /// <summary>
        /// Requires a "(" somewhere after the first character and a ")" at index 2 or later. It
        /// does not check their order, so "Length(m)" is true and "(m)" is false.
        /// </summary>
        internal static bool IsLeaderAndPropertyUnit(this string str)
        {
            return (str.IndexOf('(') > 0 && str.IndexOf(')') > 1);
        }
        /// <summary>
        /// Parses the setting text as a Precision enum name, which throws if the name is not
        /// defined, and then reads that member's description. The description "1.0" maps to "0."
        /// followed by Common.ZeroPriseFormate, and "0" maps to "0.0". Any other description keeps
        /// the text after its last dot, so "0.001" gives "0.001".
        /// </summary>
        internal static string FormatPrecision(string precision)
        {
            string returnVal = EnumHelperClass.GetDescriptionValue((Precision)Enum.Parse(typeof(Precision), precision));

            if (returnVal == "1.0")
            {
                return "0." + Common.ZeroPriseFormate;
            }
            else if (returnVal == "0")
            {
                return "0.0";
            }
            else
            {

                return "0." + returnVal.Split('.').LastOrDefault().ToString();
            }
        }
        internal static bool ISDouble(this string val)
        {
            return double.TryParse(val, out double result);
        }
        /// <summary>
        /// Counts the characters after the last dot, so "0.000" gives 3. Text with no dot gives 0.
        /// </summary>
        internal static int GetPrecisionValue(this string roundVal)
        {

            if (roundVal.Contains('.'))
            {
                return roundVal.Split('.').LastOrDefault().ToString().Length;
            }
            else
            {
                return 0;
            }



        }
        /// <summary>
        /// The caller passes in the number of decimal places, and the setting's culture supplies
        /// the decimal separator.
        /// </summary>
        internal static string ToStationString(this double val, int precisionVal)
        {


            if (UserSettings.Default.DigitalGroup == Digitgroup.Period.ToString())
            {
                // "0." followed by one zero per decimal place is a custom format string; for
                // example a precision of 3 gives "0.000". Only the culture changes the separator
                // between the two branches.
                return val.ToString("0." + new string('0', precisionVal), new CultureInfo(Common.DigitGroupTypePeriod));
            }
            else
            {
                return val.ToString("0." + new string('0', precisionVal), new CultureInfo(Common.DigitGroupTypeComma));
            }

        }
        internal static string ToStationIntegerString(this string val)
        {



            try
            {
                // The first parse only acts as a gate and uses the current culture. The value is
                // then parsed again with the culture chosen by the setting, and if that second
                // parse throws, the input text is returned unchanged.
                if (double.TryParse(val, out double doubleval))
                {
                    if (UserSettings.Default.DigitalGroup == Digitgroup.Period.ToString())
                    {
                        // Convert.ToString formats the parsed double with the current culture, so
                        // the output separator can differ from the culture that was used to parse
                        // it.
                        return (Convert.ToString(double.Parse(val, new CultureInfo(Common.DigitGroupTypePeriod))));
                    }
                    else
                    {
                        return Convert.ToString(double.Parse(val, new CultureInfo(Common.DigitGroupTypeComma)));
                    }
                }
                else
                {
                    return val;
                }
            }
            catch
            {
                return val;
            }


        }

        /// <summary>
        /// Always parses with the comma digit-group culture, whatever the user setting is. Text
        /// that fails to parse is returned unchanged.
        /// </summary>
        internal static string ToStationintegerString(string val)
        {

            try
            {
                return (Convert.ToString(double.Parse(val, new CultureInfo(Common.DigitGroupTypeComma))));
            }
            catch
            {
                return val;
            }


        }
        /// <summary>
        /// The whole string is lowercased first, so "hELLO" becomes "Hello". An empty string is
        /// returned as it is.
        /// </summary>
        internal static string FirstCharToUpper(this string input)
        {
            if (input.Length < 1)
            {
                return input;
            }
            var result = input.ToLower();
            return result[0].ToString().ToUpper() + result.Substring(1);
        }
        internal static string lower(this string val)
        {
            // Null stays null because of the null-conditional operator. Any other string is
            // lowercased and trimmed.
            return val?.ToLower().Trim();
        }
        internal static string SpecialCharacterTrim(this string val)
        {
            // Keeps only ASCII letters, digits, underscores and dots, so "Pipe Dia (m)" becomes
            // "PipeDiam".
            return Regex.Replace(val, "[^a-zA-Z0-9_.]", "").Trim();
        }
        internal static string EnumGroupName(this AttributeGroup value)
        {
            // Enum names use underscores in place of separators, and here each underscore is
            // swapped for Common.Blank.
            return value.ToString().Replace("_", Common.Blank).Trim();
        }
        internal static string EnumGroupName(this PressureNetworkAttributeGroup value)
        {
            return value.ToString().Replace("_", Common.Blank).Trim();
        }
        public static string ReplaceBracsToBlank(this AttributeGroup value)
        {
            return value.ToString().Replace("(", Common.Blank).Replace(")", Common.Blank).Trim();
        }
        internal static string CustomAttTrim(this string val)
        {
            // Removes "(" and the "_Rule" suffix but leaves any ")" in place.
            return val.ToString().Replace("(", Common.Blank).Replace("_Rule", Common.Blank).Trim();
        }
        /// <summary>
        /// Each of the token trims below removes every occurrence of one operator or keyword
        /// together with its trailing space, then trims the ends of the result.
        /// </summary>
        internal static string ExpressionTrim(this string val)
        {
            return val.Replace(" + ", "").Trim();
        }
        internal static string MinusTrim(this string val)
        {
            return val.Replace("- ", "").Trim();
        }
        /// <summary>
        /// Unlike the trims around it, this appends "- " to the end of the string rather than
        /// removing anything.
        /// </summary>
        internal static string AddtionTrim(this string val)
        {
            return val = val + "- ";
        }
        internal static string MultiplyTrim(this string val)
        {
            return val.Replace("* ", "").Trim();
        }
        internal static string DivisionTrim(this string val)
        {
            return val.Replace("/ ", "").Trim();
        }
        internal static string OpenbracTrim(this string val)
        {
            return val.Replace("( ", "").Trim();
        }
        internal static string CloseBracTrim(this string val)
        {
            return val.Replace(") ", "").Trim();
        }
        internal static string EuqalTrim(this string val)
        {
            return val.Replace("= ", "").Trim();
        }
        internal static string NotEuqalTrim(this string val)
        {
            return val.Replace("<> ", "").Trim();
        }
        internal static string RuleTrim(this string val)
        {
            return val.Replace("IF ", "").Trim();
        }
        internal static string NotTrim(this string val)
        {
            return val.Replace("NOT ", "").Trim();
        }
        internal static string AndTrim(this string val)
        {
            return val.Replace("AND ", "").Trim();
        }
        /// <summary>
        /// Returns true only when the path has a non-empty root that starts with neither "C:\" nor
        /// "\\". Relative paths, C: drive paths and UNC paths all give false.
        /// </summary>
        internal static bool CheckFileAccess(this string FilePath)
        {
            string drive = Path.GetPathRoot(FilePath);

            if (!(string.IsNullOrEmpty(drive) || drive.StartsWith("C:\\")
                || drive.StartsWith(@"\\")))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns a view over a new table whose rows are copies of the source rows made from their
        /// ItemArray values. The source table is never reordered. Rows with a null or whitespace
        /// value in the sort column are kept aside and placed first for ascending order and last
        /// for descending order.
        /// </summary>
        internal static DataView Sort(this DataTable dt, Comparison<DataRow> sortExpressionDynamic, string sortByProperty, AttributeDataType datatype, SortOrder dir)
        {
            DataTable nullData = dt.Clone();
            DataTable sortedDT = dt.Clone();

            /*filter based on not nulls to sort after*/
            var rowList = new List<DataRow>();
            foreach (DataRow row in dt.Rows)
            {
                var value = row.Field<object>(sortByProperty);
                if (value != null && !string.IsNullOrWhiteSpace(value.ToString()))
                {
                    rowList.Add(row);
                }
                else
                {
                    nullData.Rows.Add(row.ItemArray);
                }
            }

            //text, double
            if (datatype == AttributeDataType.Text)
            {
                AlphanumComparator<string> myAlphaNumComparator = new AlphanumComparator<string>();

                //ascending
                if (dir == SortOrder.Ascending)
                {
                    // CopyToDataTable throws when the sequence is empty, so an empty clone is used
                    // when no row has a value.
                    var requireSorting = rowList.Count == 0 ? dt.Clone() : rowList.OrderBy(x => x.Field<string>(sortByProperty), myAlphaNumComparator).CopyToDataTable();

                    //empty values are added on top
                    foreach (DataRow row in nullData.Rows)
                    {
                        sortedDT.Rows.Add(row.ItemArray);
                    }
                    foreach (DataRow row in requireSorting.Rows)
                    {
                        sortedDT.Rows.Add(row.ItemArray);
                    }
                }
                else
                {
                    //just alphasort and get others
                    var requireSorting = rowList.Count == 0 ? dt.Clone() : rowList.OrderByDescending(x => x.Field<string>(sortByProperty), myAlphaNumComparator).CopyToDataTable();
                    foreach (DataRow row in requireSorting.Rows)
                    {
                        sortedDT.Rows.Add(row.ItemArray);
                    }
                    foreach (DataRow row in nullData.Rows)
                    {
                        sortedDT.Rows.Add(row.ItemArray);
                    }
                }


            }
            else
            {
                // For non-text columns the caller's comparison alone sets the order of rows that
                // have a value. The direction only decides where the empty rows go. List.Sort is
                // not stable, so rows that compare as equal may change their relative order.
                rowList.Sort(sortExpressionDynamic);
                if (dir == SortOrder.Ascending)
                {
                    //empty values are added on top
                    foreach (DataRow row in nullData.Rows)
                    {
                        sortedDT.Rows.Add(row.ItemArray);
                    }
                    foreach (DataRow row in rowList)
                    {
                        sortedDT.Rows.Add(row.ItemArray);
                    }
                }
                else
                {
                    foreach (DataRow row in rowList)
                    {
                        sortedDT.Rows.Add(row.ItemArray);
                    }
                    foreach (DataRow row in nullData.Rows)
                    {
                        sortedDT.Rows.Add(row.ItemArray);
                    }
                }
            }

            // Rows are appended in the computed order, so the default view shows that order
            // without any Sort expression.
            return sortedDT.DefaultView;
        }

        /// <summary>
        /// The string is passed to DataTable.Select as a filter expression, and every matching row
        /// is deleted.
        /// </summary>
        internal static DataTable SelectAndDelete(this DataTable dt, string sortByProperty)
        {
            dt.Select(sortByProperty).SelectAndDelete();
            return dt;
        }

        /// <summary>
        /// Added rows are removed outright, while other rows are only marked Deleted until
        /// AcceptChanges runs. The array that Select returns is a snapshot, so deleting rows while
        /// looping over it does not disturb the loop.
        /// </summary>
        internal static void SelectAndDelete(this IEnumerable<DataRow> rows)
        {
            foreach (var row in rows)
                row.Delete();
        }

        /// <summary>
        /// Linear scan that returns the first row whose "Id" column parses to the given id, or null
        /// if none does. The column must exist. A DBNull value prints as empty text, fails to parse
        /// and is skipped.
        /// </summary>
        internal static DataRow Find(this DataRowCollection collection, long id)
        {
            foreach (DataRow dr in collection)
            {
                if (dr["Id"] != null && Int64.TryParse(dr["Id"].ToString(), out long val) && id == val)
                    return dr;
            }
            return null;
        }
        /// <summary>
        /// Natural-order comparer that splits each string into runs of digits and runs of
        /// non-digits, then compares the strings run by run, so "a9" sorts before "a10".
        /// </summary>
        public class AlphanumComparator<T> : IComparer<T>
        {
            private enum ChunkType : int { Alphanumeric, Numeric };
            /// <summary>
            /// Whether a run is numeric is decided by its first character. A character continues
            /// the run only when its digit status matches that first character.
            /// </summary>
            private bool InChunk(char ch, char otherCh)
            {
                ChunkType type = ChunkType.Alphanumeric;

                if (char.IsDigit(otherCh))
                {
                    type = ChunkType.Numeric;
                }

                if ((type == ChunkType.Alphanumeric && char.IsDigit(ch)) || (type == ChunkType.Numeric && !char.IsDigit(ch)))
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// A null or non-string argument makes the comparison return 0, so such values count as
            /// equal to everything.
            /// </summary>
            public int Compare(T x, T y)
            {
                string s1 = x as string;
                string s2 = y as string;
                if (s1 == null || s2 == null)
                {
                    return 0;
                }

                int thisMarker = 0, thisNumericChunk = 0;
                int thatMarker = 0, thatNumericChunk = 0;

                while (thisMarker < s1.Length || thatMarker < s2.Length)
                {
                    // When one string runs out while the other still has characters, the shorter
                    // string sorts first. When both run out together, the loop ends and the result
                    // is 0.
                    if (thisMarker >= s1.Length)
                    {
                        return -1;
                    }
                    else if (thatMarker >= s2.Length)
                    {
                        return 1;
                    }
                    char thisCh = s1[thisMarker];
                    char thatCh = s2[thatMarker];

                    StringBuilder thisChunk = new StringBuilder();
                    StringBuilder thatChunk = new StringBuilder();

                    while ((thisMarker < s1.Length) && (thisChunk.Length == 0 || InChunk(thisCh, thisChunk[0])))
                    {
                        thisChunk.Append(thisCh);
                        thisMarker++;

                        if (thisMarker < s1.Length)
                        {
                            thisCh = s1[thisMarker];
                        }
                    }

                    while ((thatMarker < s2.Length) && (thatChunk.Length == 0 || InChunk(thatCh, thatChunk[0])))
                    {
                        thatChunk.Append(thatCh);
                        thatMarker++;

                        if (thatMarker < s2.Length)
                        {
                            thatCh = s2[thatMarker];
                        }
                    }

                    int result = 0;
                    // If both chunks contain numeric characters, sort them numerically
                    if (char.IsDigit(thisChunk[0]) && char.IsDigit(thatChunk[0]))
                    {
                        // Digit runs are compared as text by length and then ordinally, so runs of
                        // any length work. Leading zeros are dropped, so "007" and "7" compare as
                        // equal.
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
                        // Non-digit runs use culture-sensitive string comparison. Example: for
                        // "a9" and "a10", the runs "a" and "a" are equal, then "9" and "10"
                        // compare by digit count and give -1.
                        result = thisChunk.ToString().CompareTo(thatChunk.ToString());
                    }

                    if (result != 0)
                    {
                        return result;

                    }

                }

                return 0;
            }
        }
        /// <summary>
        /// Turns a part attribute into a read-only dynamic property row, with its group name taken
        /// from the enum name with underscores swapped for blanks.
        /// </summary>
        internal static PropertyItem ToMetricAttribute(this PartAttribute attri)
        {
            return new PropertyItem()
            {
                Name = attri.Name,
                DisplayName = attri.DisplayName,
                Id = attri.Id,
                Type = attri.NetworkType,
                IsDynamicAttribute = true,
                Group = new ExpandableGroupName() { Name = attri.AttributeGroup.EnumGroupName() },
                DataType = attri.DataType,
                IsReadOnly = true
            };
        }
        internal static PropertyItem ToMetricAttribute(this PressureNetworkPartAttribute attri)
        {
            return new PropertyItem()
            {
                Name = attri.Name,
                DisplayName = attri.DisplayName,
                Id = attri.Id,
                Type = attri.PressureNetworkType,
                IsDynamicAttribute = true,
                Group = new ExpandableGroupName() { Name = attri.AttributeGroup.EnumGroupName() },
                DataType = attri.DataType,
                IsReadOnly = true
            };
        }
        /// <summary>
        /// Splits off a trailing unit such as " (m)" starting at the last "(". It is removed only
        /// when its lowercase form appears in Common.UnitStrArray, so "Length (m)" gives "Length"
        /// and "(m)". Otherwise the whole text is returned with an empty unit.
        /// </summary>
        internal static Tuple<string, string> GetTrimValue(this string value)
        {
            string unitStr = string.Empty;
            var index = value.LastIndexOf("(");
            if (index != -1)
            {
                unitStr = value.Substring(index).ToLower();
                if (Common.UnitStrArray.Any(u => u.Equals(unitStr)))
                {
                    value = value.Remove(index).TrimEnd();
                }
                else
                {
                    unitStr = string.Empty;
                }

            }
            return new Tuple<string, string>(value, unitStr);
        }
        /// <summary>
        /// Case-insensitive match on DisplayName done through ToLower. Returns the first match, or
        /// null if there is none.
        /// </summary>
        internal static PropertyItem GetPropertyByName(this IEnumerable<PropertyItem> properties, string attribute)
        {
            return properties
              .FirstOrDefault(x => x.DisplayName.ToLower() == attribute
              .ToLower());
        }
        internal static string ToLeaderCommands(this PropertyItem item)
        {
            var val = string.Copy(item.DisplayName);
            // For properties in the Rules group, every "- " is removed and then "- " is appended,
            // so "A - B" becomes "A B- ". Other groups keep the display name as it is.
            if (item.Group.ToString().lower().Contains(AttributeGroup.Rules.ToString().lower()))
            {
                val = (val.MinusTrim().AddtionTrim());
            }
            return val;
        }
        /// <summary>
        /// Looks up each name without regard to case, skips names that have no match, and adds each
        /// id only once, in the order it is first found.
        /// </summary>
        internal static List<int> GetBlockIdsFromPropertyName(this List<PropertyItem> properties, List<string> list)
        {
            List<int> ids = new List<int>();
            foreach (var propertyName in list)
            {
                PropertyItem property = properties.FirstOrDefault(p => p.DisplayName.ToLower() == propertyName.ToLower());
                if (property != null && !ids.Any(id => id == property.Id))
                {
                    ids.Add(property.Id);
                }
            }

            return ids;
        }
    }
}
