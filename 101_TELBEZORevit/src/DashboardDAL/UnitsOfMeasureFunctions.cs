/*
 * Turns a Revit parameter's value into a number in display units plus the matching SymbolTypeId
 * row of a DashboardDS dataset. The public entry points take either a Parameter or a
 * FamilyParameter. Each checks authorization and its inputs, reads the raw value, the display
 * string, the unit type and the spec-type row, and passes them to the internal overload. That
 * overload handles feet-fractional-inches and fractional-inches units directly and otherwise
 * parses the display string. Parsing tries a plain number first, then the spec type's own symbols
 * as suffix or prefix, then a number and symbol split looked up across the whole symbol table.
 */
namespace TELBEZO.Revit.DashboardDAL
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.XPath;
    using Autodesk.Revit.DB;
    using DashboardDAL = TELBEZO.Revit.DashboardDAL;
    using DashboardData = TELBEZO.Revit.DashboardData;
    using TELBEZO.Revit.DashboardData;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Keeps no state of its own; every method works only on its arguments and on the DashboardDS
    /// it is given.
    /// </summary>
    public static class UnitsOfMeasureFunctions
    {
        /// <summary>
        /// Returns the symbol row for the unit shown in the parameter's display string, or null
        /// when the storage type is not numeric or no symbol matches. The number comes back through
        /// the double or int out value, chosen by the branch taken in the internal overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DashboardData.DashboardDS.SymbolTypeIdRow GetSymbolTypeIdRowForParameter(
            Parameter parameter,
            DashboardData.DashboardDS dashboardDS,
            out double? valueInDisplayUnitsDouble,
            out int? valueInDisplayUnitsInt)
        {
            try
            {
                // The authorization check runs before any argument check, so it can fail even when
                // the arguments are null; the catch at the end wraps that failure like any other.
                Authorization.ValidateAuthorization();

                // C# requires out values to be assigned before any return or throw, and starting
                // them at null means an early return hands callers null for both.
                DashboardData.DashboardDS.SymbolTypeIdRow symbolTypeIdRow = null;
                valueInDisplayUnitsDouble = null;
                valueInDisplayUnitsInt = null;

                if (parameter == null)
                {
                    throw new ArgumentNullException(Common.ResourceString("TELBEZO.Revit.DashboardDAL.UnitsOfMeasureFunctions.0"));
                }

                if (dashboardDS == null)
                {
                    throw new ArgumentNullException(Common.ResourceString("TELBEZO.Revit.DashboardDAL.UnitsOfMeasureFunctions.1"));
                }

                // An empty symbol table is rejected up front, because every later lookup searches
                // it.
                if (dashboardDS.SymbolTypeId.Count == 0)
                {
                    throw new Exception(Common.ResourceString("TELBEZO.Revit.DashboardDAL.UnitsOfMeasureFunctions.2"));
                }

                // ElementId, String and None storage types carry no unit, so the method returns
                // null with both outs null. The internal overload repeats this check for callers
                // that reach it directly.
                if (parameter.StorageType == StorageType.None ||
                    parameter.StorageType == StorageType.ElementId ||
                    parameter.StorageType == StorageType.String)
                {
                    return symbolTypeIdRow;
                }

                // Get Revit units of measure enumeration from parameter.

                ForgeTypeId unitTypeId = GetUnitTypeId(parameter);

                // Get parameter value for storage type integer or double.

                double? valueInRevitInternalUnits = null;
                int? valueInRevitInternalUnitsInt = null;
                string valueInRevitDisplayUnits = null;

                // When the parameter has no value, all three value variables stay null and the
                // internal overload takes its no-value branches.
                if (parameter.HasValue)
                {
                    if (parameter.StorageType == StorageType.Double)
                    {
                        valueInRevitInternalUnits = parameter.AsDouble();
                        // AsValueString gives the value formatted in the document's display units,
                        // unit symbol included, and that text is what the later parsing works on.
                        valueInRevitDisplayUnits = parameter.AsValueString();
                    }
                    else if (parameter.StorageType == StorageType.Integer)
                    {
                        valueInRevitInternalUnitsInt = parameter.AsInteger();
                        valueInRevitDisplayUnits = parameter.AsValueString();
                    }
                    else if (parameter.StorageType == StorageType.String)
                    {
                        valueInRevitDisplayUnits = parameter.AsValueString();
                    }
                }

                // Find spec type id.

                DashboardData.DashboardDS.SpecTypeIdRow specTypeIdRow = null;
                ForgeTypeId dataType = null;
                // A failure while reading the data type is swallowed and leaves specTypeIdRow
                // null. The double path then counts the value as measurable, and the integer path
                // skips parsing and returns the raw integer.
                try
                {
                    dataType = parameter.Definition.GetDataType();
                    if (dataType != null)
                    {
                        specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(dataType);
                    }
                }
                catch { }

                // All the unit and parsing decisions happen in the internal overload, which is
                // shared with the family-parameter entry point.
                symbolTypeIdRow = GetSymbolTypeIdRowForParameter(
                    parameter.Definition.Name,
                    parameter.StorageType,
                    unitTypeId, // Units of measure from Revit parameter
                    specTypeIdRow, // Data type (spec type)
                    parameter.HasValue, // Actual parameter value in Revit parameter
                    valueInRevitInternalUnits, // Actual parameter value expressed in technical units
                    valueInRevitInternalUnitsInt, // Actual parameter value expressed in technical units
                    valueInRevitDisplayUnits, // Actual parameter value from value string
                    dashboardDS,
                    out valueInDisplayUnitsDouble,
                    out valueInDisplayUnitsInt);

                return symbolTypeIdRow;
            }
            catch (Exception exc)
            {
                // Every failure, including authorization and argument errors, is rethrown as a
                // plain Exception whose message carries the parameter name and the inner message.
                // The original exception is kept as InnerException, so callers that catch
                // ArgumentNullException will not see it directly.
                throw new Exception(
                    string.Format(
                        Common.ResourceString("TELBEZO.Revit.DashboardDAL.UnitsOfMeasureFunctions.3"),
                        parameter?.Definition?.Name, exc.Message),
                    exc);
            }
        }

        /// <summary>
        /// Holds the core rules for both entry points: it chooses between a fixed symbol row,
        /// parsing the display string, or returning the raw value with a null row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DashboardData.DashboardDS.SymbolTypeIdRow GetSymbolTypeIdRowForParameter(
            string parameterName,
            StorageType storageType,
            ForgeTypeId unitTypeId,
            DashboardData.DashboardDS.SpecTypeIdRow specTypeIdRow,
            bool hasValue,
            double? valueInRevitInternalUnits,
            int? valueInRevitInternalUnitsInt,
            string valueInRevitDisplayUnits,
            DashboardData.DashboardDS dashboardDS,
            out double? valueInDisplayUnitsDouble,
            out int? valueInDisplayUnitsInt)
        {
            try
            {
                DashboardData.DashboardDS.SymbolTypeIdRow symbolTypeIdRow = null;
                valueInDisplayUnitsDouble = null;
                valueInDisplayUnitsInt = null;

                // Returns null, not the local variable, so both outs are still null at this point.
                if (storageType == StorageType.None ||
                    storageType == StorageType.ElementId ||
                    storageType == StorageType.String)
                {
                    return null;
                }

                if (string.IsNullOrWhiteSpace(parameterName))
                {
                    throw new ArgumentNullException(Common.ResourceString("TELBEZO.Revit.DashboardDAL.UnitsOfMeasureFunctions.4"));
                }

                // A parameter that claims a value but supplies none of the three forms is rejected
                // with its name in the message.
                if (hasValue && valueInRevitInternalUnits == null && valueInRevitInternalUnitsInt == null && valueInRevitDisplayUnits == null)
                {
                    throw new Exception(string.Format(Common.ResourceString("TELBEZO.Revit.DashboardDAL.UnitsOfMeasureFunctions.5"), parameterName));
                }

                if (unitTypeId != null)
                {
                    // Unit types are compared by their TypeId strings. For feet-fractional-inches
                    // the internal value, which Revit stores in feet, is used unchanged, and the
                    // symbol row comes from a fixed resource key instead of from the display
                    // string.
                    if (unitTypeId.TypeId == UnitTypeId.FeetFractionalInches.TypeId)
                    {
                        if (hasValue)
                        {
                            valueInDisplayUnitsDouble = valueInRevitInternalUnits.Value;
                        }

                        symbolTypeIdRow = dashboardDS.SymbolTypeId.FindByTypeId(Common.ResourceString("TELBEZO.Revit.DashboardDAL.UnitsOfMeasureFunctions.6"));

                        return symbolTypeIdRow;
                    }
                    else if (unitTypeId.TypeId == UnitTypeId.FractionalInches.TypeId)
                    {
                        if (hasValue)
                        {
                            // Fractional inches: the value in feet is multiplied by 12 in decimal
                            // to avoid binary rounding, so 0.5 ft gives 6.0. A value outside
                            // decimal's range makes the cast throw, and that exception is wrapped
                            // by the catch below.
                            valueInDisplayUnitsDouble = (double)(((decimal)valueInRevitInternalUnits.Value) * 12M);
                        }

                        symbolTypeIdRow = dashboardDS.SymbolTypeId.FindByTypeId(Common.ResourceString("TELBEZO.Revit.DashboardDAL.UnitsOfMeasureFunctions.7"));

                        return symbolTypeIdRow;
                    }
                }

                // isMeasurable defaults to true when there is no spec row or its IsMeasurable
                // column is DBNull.
                bool isMeasurable = true;
                if (specTypeIdRow != null && !specTypeIdRow.IsIsMeasurableNull())
                {
                    isMeasurable = specTypeIdRow.IsMeasurable;
                }

                if (storageType == StorageType.Integer)
                {
                    // An integer value is parsed from its display string only when a spec row
                    // exists and its TypeId contains none of the three resource-keyed substrings.
                    if (hasValue && specTypeIdRow != null && !string.IsNullOrWhiteSpace(specTypeIdRow.TypeId) &&
                        specTypeIdRow.TypeId.Contains(Common.ResourceString("TELBEZO.Revit.DashboardDAL.UnitsOfMeasureFunctions.12")) == false &&
                        specTypeIdRow.TypeId.Contains(Common.ResourceString("TELBEZO.Revit.DashboardDAL.UnitsOfMeasureFunctions.13")) == false &&
                        specTypeIdRow.TypeId.Contains(Common.ResourceString("TELBEZO.Revit.DashboardDAL.UnitsOfMeasureFunctions.14")) == false)
                    {
                        symbolTypeIdRow = GetSymbolTypeIdRowForParameterValueFromValueString(
                           valueInRevitDisplayUnits,
                           specTypeIdRow,
                           storageType,
                           dashboardDS,
                           out valueInDisplayUnitsDouble,
                           out valueInDisplayUnitsInt);
                    }
                    else
                    {
                        // For any other integer case the raw internal integer is returned as is,
                        // with no symbol row.
                        valueInDisplayUnitsInt = valueInRevitInternalUnitsInt;
                        return null;
                    }
                }
                else if (storageType == StorageType.Double)
                {
                    // A double is parsed from its display string only when a value exists and the
                    // spec type is measurable.
                    if (hasValue && isMeasurable)
                    {
                        symbolTypeIdRow = GetSymbolTypeIdRowForParameterValueFromValueString(
                           valueInRevitDisplayUnits,
                           specTypeIdRow,
                           storageType,
                           dashboardDS,
                           out valueInDisplayUnitsDouble,
                           out valueInDisplayUnitsInt);
                    }
                    else
                    {
                        // The raw internal value is returned without any unit conversion. When
                        // there is no value, the double out is null.
                        valueInDisplayUnitsDouble = valueInRevitInternalUnits;
                        return null;
                    }
                }

                // Reached only after parsing; the row may be null even though a number was set.
                return symbolTypeIdRow;
            }
            catch (Exception exc)
            {
                throw new Exception(
                    string.Format(
                        Common.ResourceString("TELBEZO.Revit.DashboardDAL.UnitsOfMeasureFunctions.3"),
                        parameterName, exc.Message),
                    exc);
            }
        }

        /// <summary>
        /// Works the same way as the Parameter entry point, but reads its value through Common from
        /// the given family document, and it validates that document before the dataset checks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DashboardData.DashboardDS.SymbolTypeIdRow GetSymbolTypeIdRowForFamilyParameter(
            FamilyParameter familyParameter,
            DashboardData.DashboardDS dashboardDS,
            Document familyDocument,
            out double? valueInDisplayUnitsDouble,
            out int? valueInDisplayUnitsInt)
        {
            try
            {
                Authorization.ValidateAuthorization();

                DashboardData.DashboardDS.SymbolTypeIdRow symbolTypeIdRow = null;
                valueInDisplayUnitsDouble = null;
                valueInDisplayUnitsInt = null;

                if (familyParameter == null)
                {
                    throw new ArgumentNullException(Common.ResourceString("TELBEZO.Revit.DashboardDAL.UnitsOfMeasureFunctions.0"));
                }

                // This runs after the familyParameter null check and before the dataset checks, so
                // that order decides which error is reported when several inputs are bad.
                DashboardDAL.Common.GetInstance().ValidateFamilyDocument(familyDocument);

                if (dashboardDS == null)
                {
                    throw new ArgumentNullException(Common.ResourceString("TELBEZO.Revit.DashboardDAL.UnitsOfMeasureFunctions.1"));
                }

                if (dashboardDS.SymbolTypeId.Count == 0)
                {
                    throw new Exception(Common.ResourceString("TELBEZO.Revit.DashboardDAL.UnitsOfMeasureFunctions.2"));
                }

                if (familyParameter.StorageType == StorageType.None ||
                    familyParameter.StorageType == StorageType.ElementId ||
                    familyParameter.StorageType == StorageType.String)
                {
                    return symbolTypeIdRow;
                }

                // Get parameter value for storage type integer or double.

                double? valueInRevitInternalUnits;
                int? valueInRevitInternalUnitsInt;
                string valueInRevitDisplayUnits;
                ElementId elementId;
                string valueInRevitUserUnitsString;

                // Supplies the internal value, the integer value and the display string that the
                // internal overload needs.
                Common.GetInstance().GetFamilyParameterValue(
                    familyDocument,
                    familyParameter,
                    out valueInRevitInternalUnitsInt,
                    out valueInRevitInternalUnits,
                    out valueInRevitDisplayUnits,
                    out elementId,
                    out valueInRevitUserUnitsString);

                // Get Revit units of measure enumeration from parameter.

                ForgeTypeId unitTypeId = null;
                // If reading the unit type fails, unitTypeId stays null and the two
                // fractional-inch branches in the internal overload are skipped.
                try
                {
                    unitTypeId = familyParameter.GetUnitTypeId();
                }
                catch { }

                // Find spec type id.

                DashboardData.DashboardDS.SpecTypeIdRow specTypeIdRow = null;
                ForgeTypeId dataType = null;
                try
                {
                    dataType = familyParameter.Definition.GetDataType();
                    if (dataType != null)
                    {
                        specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(dataType);
                    }
                }
                catch { }

                // hasValue is always passed as true here. If GetFamilyParameterValue returns all
                // three values as null, the internal overload throws its no-value exception.
                symbolTypeIdRow = GetSymbolTypeIdRowForParameter(
                    familyParameter.Definition.Name,
                    familyParameter.StorageType,
                    unitTypeId, // Units of measure from Revit parameter
                    specTypeIdRow, // Data type (spec type)
                    true, // HasValue Actual parameter value in Revit parameter
                    valueInRevitInternalUnits, // Actual parameter value expressed in technical units
                    valueInRevitInternalUnitsInt, // Actual parameter value expressed in technical units
                    valueInRevitDisplayUnits, // Actual parameter value from value string
                    dashboardDS,
                    out valueInDisplayUnitsDouble,
                    out valueInDisplayUnitsInt);

                return symbolTypeIdRow;
            }
            catch (Exception exc)
            {
                throw new Exception(
                    string.Format(
                        Common.ResourceString("TELBEZO.Revit.DashboardDAL.UnitsOfMeasureFunctions.3"),
                        familyParameter?.Definition?.Name, exc.Message),
                    exc);
            }
        }

        /// <summary>
        /// Returns the parameter's unit type only for Double or Integer storage whose spec type is
        /// one of the measurable kinds. It returns null for text, plain number, integer, yes/no and
        /// number-of-poles spec types, and null whenever any step throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static ForgeTypeId GetUnitTypeId(Parameter parameter)
        {
            ForgeTypeId unitTypeId = null;

            if (parameter == null)
            {
                throw new ArgumentNullException(Common.ResourceString("TELBEZO.Revit.DashboardDAL.UnitsOfMeasureFunctions.0"));
            }

            try
            {
                if (parameter.StorageType == StorageType.Double || parameter.StorageType == StorageType.Integer)
                {
                    ForgeTypeId dataType = parameter.Definition.GetDataType();
                    // For the spec types listed here GetUnitTypeId is never called; an empty
                    // TypeId is excluded as well.
                    if (
                        dataType != SpecTypeId.String.Text &&
                        dataType != SpecTypeId.Number &&
                        dataType != SpecTypeId.Int.Integer &&
                        dataType != SpecTypeId.Boolean.YesNo &&
                        dataType != SpecTypeId.Int.NumberOfPoles &&
                        string.IsNullOrWhiteSpace(dataType.TypeId) == false)
                    {
                        try
                        {
                            unitTypeId = parameter.GetUnitTypeId();
                        }
                        catch { }
                    }
                }
            }
            catch { }

            return unitTypeId;
        }

        /// <summary>
        /// Applies the same filtering as the Parameter overload to a FamilyParameter. Its
        /// null-argument message uses its own resource key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static ForgeTypeId GetUnitTypeId(FamilyParameter parameter)
        {
            ForgeTypeId unitTypeId = null;

            if (parameter == null)
            {
                throw new ArgumentNullException(Common.ResourceString("TELBEZO.Revit.DashboardDAL.UnitsOfMeasureFunctions.8"));
            }

            try
            {
                if (parameter.StorageType == StorageType.Double || parameter.StorageType == StorageType.Integer)
                {
                    ForgeTypeId dataType = parameter.Definition.GetDataType();
                    if (
                        dataType != SpecTypeId.String.Text &&
                        dataType != SpecTypeId.Number &&
                        dataType != SpecTypeId.Int.Integer &&
                        dataType != SpecTypeId.Boolean.YesNo &&
                        dataType != SpecTypeId.Int.NumberOfPoles &&
                        string.IsNullOrWhiteSpace(dataType.TypeId) == false)
                    {
                        try
                        {
                            unitTypeId = parameter.GetUnitTypeId();
                        }
                        catch { }
                    }
                }
            }
            catch { }

            return unitTypeId;
        }

        /// <summary>
        /// Find symbol from value string.
        /// 
        /// If find symbol, set symbolTypeIdRow and value.
        /// If not found symbol, set value and return null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static DashboardData.DashboardDS.SymbolTypeIdRow GetSymbolTypeIdRowForParameterValueFromValueString(
            string valueInRevitDisplayUnits,
            DashboardData.DashboardDS.SpecTypeIdRow specTypeIdRow,
            StorageType storageType,
            DashboardData.DashboardDS dashboardDS,
            out double? valueInDisplayUnitsDouble,
            out int? valueInDisplayUnitsInt)
        {
            int valueInDisplayUnitsIntIn;
            double valueInDisplayUnitsDoubleIn;

            valueInDisplayUnitsDouble = null;
            valueInDisplayUnitsInt = null;

            DashboardData.DashboardDS.SymbolTypeIdRow symbolTypeIdRow = null;

            List<DashboardData.DashboardDS.SymbolTypeIdRow> symbolTypeIdRowArray = null;

            string text = null;

            // The candidate symbols are only those linked to the parameter's spec type. Without a
            // spec row, step 3 is skipped and only the table-wide lookup in step 4 can find a
            // symbol.
            if (specTypeIdRow != null)
            {
                symbolTypeIdRowArray = specTypeIdRow.GetSymbolTypeIdRows();
            }

            // An empty or whitespace display string yields null for the row and null for both
            // outs.
            if (string.IsNullOrWhiteSpace(valueInRevitDisplayUnits))
            {
                return null;
            }

            // 1. If value is integer, return integer value


            if (storageType == StorageType.Integer)
            {
                // A display string that is already a plain integer, such as "42", is returned as
                // the value with a null row, because it shows no symbol.
                if (int.TryParse(valueInRevitDisplayUnits, out valueInDisplayUnitsIntIn))
                {
                    valueInDisplayUnitsInt = valueInDisplayUnitsIntIn;
                    return symbolTypeIdRow;
                }
            }
            else if (storageType == StorageType.Double)
            {
                // double.TryParse without a format provider uses the current culture, so whether
                // "3,5" or "3.5" parses depends on the user's decimal separator.
                if (double.TryParse(valueInRevitDisplayUnits, out valueInDisplayUnitsDoubleIn))
                {
                    valueInDisplayUnitsDouble = valueInDisplayUnitsDoubleIn;
                    return symbolTypeIdRow;
                }
            }
            else
            {
                // Only Integer and Double reach this point, because the callers in this class
                // filter out the other storage types first.
                throw new Exception(string.Format(Common.ResourceString("TELBEZO.Revit.DashboardDAL.UnitsOfMeasureFunctions.10"), storageType.ToString()));
            }

            // 2. Skip if symbols array is null or empty

            if (symbolTypeIdRowArray != null)
            {
                // Symbols are tried in the order GetSymbolTypeIdRows returns them, and the first
                // one whose stripped text parses wins. For "12 mm", a symbol "m" leaves "12 m",
                // which fails to parse, so the loop goes on to "mm".
                if (symbolTypeIdRowArray.Count > 0)
                {
                    // 3.Find symbol type id
                    foreach (DashboardData.DashboardDS.SymbolTypeIdRow symbolTypeIdRow2 in symbolTypeIdRowArray)
                    {
                        // A symbol is matched as a suffix unless its row is marked IsPrefixed, in
                        // which case it is matched as a prefix. Both comparisons ignore case.
                        if (symbolTypeIdRow2.IsPrefixed == false)
                        {
                            if (valueInRevitDisplayUnits.EndsWith(symbolTypeIdRow2.Symbol, StringComparison.InvariantCultureIgnoreCase) == false)
                            {
                                continue;
                            }
                            // The text before the symbol may keep trailing spaces. "250 mm" with
                            // the symbol "mm" leaves "250 ", which TryParse accepts because its
                            // default number style allows surrounding whitespace.
                            text = valueInRevitDisplayUnits.Substring(0, valueInRevitDisplayUnits.Length - symbolTypeIdRow2.Symbol.Length);
                            if (storageType == StorageType.Integer)
                            {
                                if (int.TryParse(text, out valueInDisplayUnitsIntIn))
                                {
                                    valueInDisplayUnitsInt = valueInDisplayUnitsIntIn;
                                    return symbolTypeIdRow2;
                                }
                            }
                            else if (storageType == StorageType.Double && double.TryParse(text, out valueInDisplayUnitsDoubleIn))
                            {
                                valueInDisplayUnitsDouble = valueInDisplayUnitsDoubleIn;
                                return symbolTypeIdRow2;
                            }
                        }
                        else if (valueInRevitDisplayUnits.StartsWith(symbolTypeIdRow2.Symbol, StringComparison.InvariantCultureIgnoreCase))
                        {
                            // For a prefix symbol, the text after it is parsed: with symbol "P",
                            // the text "P 12" leaves " 12", which gives 12.
                            text = valueInRevitDisplayUnits.Substring(symbolTypeIdRow2.Symbol.Length);
                            if (storageType == StorageType.Integer)
                            {
                                if (int.TryParse(text, out valueInDisplayUnitsIntIn))
                                {
                                    valueInDisplayUnitsInt = valueInDisplayUnitsIntIn;
                                    return symbolTypeIdRow2;
                                }
                            }
                            else if (storageType == StorageType.Double && double.TryParse(text, out valueInDisplayUnitsDoubleIn))
                            {
                                valueInDisplayUnitsDouble = valueInDisplayUnitsDoubleIn;
                                return symbolTypeIdRow2;
                            }
                        }
                    }
                }
            }

            // 4. Separate number and unit symbol in value text

            {
                // Step 4 is a fallback for when no linked symbol matched. It splits the text into
                // number and symbol, trying number-then-symbol first and then symbol-then-number,
                // and looks the symbol up in the whole SymbolTypeId table.
                string unitSymbol = null;

                DashboardData.DashboardDS.SymbolTypeIdRow symbolTypeIdRowUnkown = null;

                if (storageType == StorageType.Integer)
                {
                    // For "15 kN", the number-first split gives 15 and the symbol "kN", and only
                    // then is the table searched for that symbol.
                    unitSymbol = GetNumberUnitSymbolText(valueInRevitDisplayUnits, out valueInDisplayUnitsInt);

                    if (valueInDisplayUnitsInt != null)
                    {
                        symbolTypeIdRowUnkown = dashboardDS.SymbolTypeId.FindByUnitSymbol(unitSymbol);
                    }
                    else
                    {
                        // The symbol-first split is tried only when the number-first split found
                        // no number, as with "P 20", which gives the symbol "P" and the number 20.
                        unitSymbol = GetUnitSymbolNumberText(valueInRevitDisplayUnits, out valueInDisplayUnitsInt);

                        if (valueInDisplayUnitsInt != null)
                        {
                            symbolTypeIdRowUnkown = dashboardDS.SymbolTypeId.FindByUnitSymbol(unitSymbol);
                        }
                    }

                    // A failed symbol lookup leaves the row null, but the parsed number is still
                    // returned through the out value.
                    if (symbolTypeIdRowUnkown != null)
                    {
                        symbolTypeIdRow = symbolTypeIdRowUnkown;
                    }
                }
                else if (storageType == StorageType.Double)
                {
                    unitSymbol = GetNumberUnitSymbolText(valueInRevitDisplayUnits, out valueInDisplayUnitsDouble);

                    if (valueInDisplayUnitsDouble != null)
                    {
                        symbolTypeIdRowUnkown = dashboardDS.SymbolTypeId.FindByUnitSymbol(unitSymbol);
                    }
                    else
                    {
                        unitSymbol = GetUnitSymbolNumberText(valueInRevitDisplayUnits, out valueInDisplayUnitsDouble);

                        if (valueInDisplayUnitsDouble != null)
                        {
                            symbolTypeIdRowUnkown = dashboardDS.SymbolTypeId.FindByUnitSymbol(unitSymbol);
                        }
                    }

                    if (symbolTypeIdRowUnkown != null)
                    {
                        symbolTypeIdRow = symbolTypeIdRowUnkown;
                    }
                }

                return symbolTypeIdRow;
            }
        }

        /// <summary>
        /// Finds the longest leading part that parses as a double, trying lengths from the full
        /// string down to two characters, and returns the rest as the symbol. "2.5 m" fails at full
        /// length, then "2.5 " trims to 2.5, which leaves "m". When nothing parses, the number is
        /// null and the symbol is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string GetNumberUnitSymbolText(string text, out double? numberPart)
        {
            numberPart = null;

            if (text == null)
            {
                throw new ArgumentNullException(Common.ResourceString("TELBEZO.Revit.DashboardDAL.UnitsOfMeasureFunctions.11"));
            }

            string unitSymbolText = string.Empty;

            if (string.IsNullOrWhiteSpace(text) == false)
            {
                for (int strLen = text.Length; strLen > 1; strLen--)
                {
                    if (double.TryParse(text.Substring(0, strLen).Trim(), out double doubleValue))
                    {
                        numberPart = doubleValue;
                        unitSymbolText = text.Substring(strLen);
                        break;
                    }
                }
            }

            return unitSymbolText;
        }

        /// <summary>
        /// Integer version of the same search. "12.5 mm" fails down to "12", so it returns 12 with
        /// the symbol ".5 mm".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string GetNumberUnitSymbolText(string text, out int? numberPart)
        {
            numberPart = null;

            if (text == null)
            {
                throw new ArgumentNullException(Common.ResourceString("TELBEZO.Revit.DashboardDAL.UnitsOfMeasureFunctions.11"));
            }

            string unitSymbolText = string.Empty;

            if (string.IsNullOrWhiteSpace(text) == false)
            {
                for (int strLen = text.Length; strLen > 1; strLen--)
                {
                    if (int.TryParse(text.Substring(0, strLen).Trim(), out int intValue))
                    {
                        numberPart = intValue;
                        unitSymbolText = text.Substring(strLen);
                        break;
                    }
                }
            }

            return unitSymbolText;
        }

        /// <summary>
        /// Scans the start index upward and takes the first trailing part that parses as a double,
        /// which is the longest numeric suffix. The text before it becomes the symbol. With no
        /// match, the number is null and the symbol is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string GetUnitSymbolNumberText(string text, out double? numberPart)
        {
            numberPart = null;

            if (text == null)
            {
                throw new ArgumentNullException(Common.ResourceString("TELBEZO.Revit.DashboardDAL.UnitsOfMeasureFunctions.11"));
            }

            string unitSymbolText = string.Empty;

            if (string.IsNullOrWhiteSpace(text) == false)
            {
                for (int strStart = 0; strStart < text.Length; strStart++)
                {
                    if (double.TryParse(text.Substring(strStart).Trim(), out double doubleValue))
                    {
                        numberPart = doubleValue;
                        unitSymbolText = text.Substring(0, strStart);
                        break;
                    }
                }
            }

            return unitSymbolText;
        }

        /// <summary>
        /// Integer version of the symbol-then-number split; its results on a failed parse are the
        /// same.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string GetUnitSymbolNumberText(string text, out int? numberPart)
        {
            numberPart = null;

            if (text == null)
            {
                throw new ArgumentNullException(Common.ResourceString("TELBEZO.Revit.DashboardDAL.UnitsOfMeasureFunctions.11"));
            }

            string unitSymbolText = string.Empty;

            if (string.IsNullOrWhiteSpace(text) == false)
            {
                for (int strStart = 0; strStart < text.Length; strStart++)
                {
                    if (int.TryParse(text.Substring(strStart).Trim(), out int intValue))
                    {
                        numberPart = intValue;
                        unitSymbolText = text.Substring(0, strStart);
                        break;
                    }
                }
            }

            return unitSymbolText;
        }

        /// <summary>
        /// Formats a number for display with invariant culture and appends the unitTypeId text
        /// directly, with no separator. A null suffix becomes empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetDoubleValueAsStringTextForBalloons(double doubleValue,string unitTypeId)
        {
            string display = String.Empty;

            if (unitTypeId == null) unitTypeId = String.Empty;

            // Values outside decimal's range, about ±7.9e28, and infinities use double formatting.
            // NaN fails both comparisons and reaches Convert.ToDecimal, which throws
            // OverflowException.
            if (doubleValue > Convert.ToDouble(decimal.MaxValue) || doubleValue < Convert.ToDouble(decimal.MinValue))
            {
                display = doubleValue.ToString(System.Globalization.CultureInfo.InvariantCulture) + unitTypeId;
            }
            else
            {
                // Going through decimal rounds to 15 significant digits and avoids exponent
                // notation. 0.1+0.2 prints "0.3" instead of "0.30000000000000004", and 1e-5 prints
                // "0.00001".
                display = Convert.ToDecimal(doubleValue).ToString(System.Globalization.CultureInfo.InvariantCulture) + unitTypeId;
            }

            return display;
        }
    }
}
