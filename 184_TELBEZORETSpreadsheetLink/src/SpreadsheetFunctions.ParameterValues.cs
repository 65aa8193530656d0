using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.Revit.DB;
namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class SpreadsheetFunctions
    {
        #region Filling Worksheet Cells
        #region Values and Formulas
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetParameterValueString(Autodesk.Revit.DB.Parameter a, UserSettings2DS.CategoryRow e)
        {
            // A parameter with no value yields an empty string. It still goes through the
            // unit-symbol step below, which keeps empty strings as they are.
            string o = string.Empty;
            if (a.HasValue) {
                // The display string is the first choice. The cases below only supply a raw value
                // when it comes back blank, except Yes/No, which is always replaced.
                o = a.AsValueString();

                switch (a.StorageType) {
                case StorageType.Integer:
                    bool s = false;
                    if (a.Definition.ParameterType == ParameterType.YesNo) {
                        s = true;
                    }

                    if (s) {
                        // Any stored integer other than 1 shows as "No".
                        if (a.AsInteger() == 1) {
                            o = "Yes";
                        } else {
                            o = "No";
                        }
                    } else if (string.IsNullOrWhiteSpace(o)) {
                        o = a.AsInteger().ToString();
                    }
                    break;
                case StorageType.Double:
                    if (string.IsNullOrWhiteSpace(o) && a.HasValue) {
                        o = a.AsDouble().ToString(CultureInfo.InvariantCulture);
                    }
                    break;
                case StorageType.String:
                    if (string.IsNullOrWhiteSpace(o) && a.HasValue) {
                        o = a.AsString().ToString(CultureInfo.InvariantCulture);
                    }
                    break;
                case StorageType.ElementId:
                    if (string.IsNullOrWhiteSpace(o) && a.HasValue) {
                        // Since these values are element id's we want the element name.
                        Autodesk.Revit.DB.Element e1 = Common.GetElement(Common.GetActiveDocument(), a.AsElementId());
                        if (e1 != null) {
                            o = e1.Name;
                        } else {
                            // If element is null and we have an "Element" Id we want the number out of the id, as the name throws
                            // an exception, when we try to get the name.
                            // An invalid element id (e.g. -1) leaves the value as an empty string.
                            var s8 = a.AsElementId().ToString();
                            // A negative id still parses with int.Parse. Only the invalid id is
                            // left out, so the cell stays empty instead of showing that id's
                            // number.
                            if (int.Parse(s8) != ElementId.InvalidElementId.IntegerValue) {
                                o = s8;
                            }
                        }
                    }
                    break;
                default:
                    break;
                }
            }

            // Unit stripping needs three things: a numeric category, the category's HideUnitSymbol
            // setting, and a non-blank value. An empty result from the switch above is returned as
            // it is.
            if (Common.IsNumericCategory(e.ElementID) && e.HideUnitSymbol && !string.IsNullOrWhiteSpace(o)) {
                // ElementId, String and None values keep their display text even when unit symbols
                // are hidden.
                if (a.StorageType == StorageType.ElementId || a.StorageType == StorageType.String || a.StorageType == StorageType.None) {
                    // Do nothing.
                    // String types need to be left as they are.
                    // Some special types (e.g. URL, and beam system) need to be left as they are.
                    return o;
                } else if (IsParameterOfNumericDataType(a)) {
                    if (a.Definition.ParameterType == ParameterType.Length) {
                        // Fractional feet and inches cannot be parsed as a number.
                        FormatOptions fo = Common.GetActiveDocument().GetUnits().GetFormatOptions(UnitType.UT_Length);
                        if (fo.DisplayUnits == DisplayUnitType.DUT_FEET_FRACTIONAL_INCHES || fo.DisplayUnits == DisplayUnitType.DUT_FRACTIONAL_INCHES) {
                            // In this case, we want the real number value.
                            return a.AsDouble().ToString();
                        }
                    }

                    // Otherwise we want to convert the units to a number without symbol.
                    double d;
                    // Check to see if this can be parsed into a number correctly. If so, we just return the number as string. Otherwise
                    // we clean it up.
                    if (double.TryParse(o, out d)) {
                        return o;
                    }

                    // Look for first numeric.
                    // The first run of digits, with an optional sign and separators, is kept, so
                    // "12.5 m" gives "12.5", "m 1.5" gives "1.5" and "-1.25m" gives "-1.25".
                    Match cc = Regex.Match(o, @"[-+]?[\d.,]*\d");
                    if (cc.Success) {
                        o = cc.Value;
                    }
                }
            }

            return o;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool IsParameterOfNumericDataType(Autodesk.Revit.DB.Parameter a)
        {
            if (a == null) {
                throw new ArgumentNullException("a");
            }

            try {
                if (a.StorageType == StorageType.Double || a.StorageType == StorageType.Integer) {
                    // Double or Integer storage counts as numeric only for measured types. Plain
                    // numbers, integers, Yes/No, text, pole counts, fixture units and Invalid are
                    // left out, so their text is never cut.
                    if (a.Definition.ParameterType != ParameterType.Text &&
                        a.Definition.ParameterType != ParameterType.Number &&
                        a.Definition.ParameterType != ParameterType.Integer &&
                        a.Definition.ParameterType != ParameterType.YesNo &&
                        a.Definition.ParameterType != ParameterType.NumberOfPoles &&
                        a.Definition.ParameterType != ParameterType.Invalid &&
                        a.Definition.ParameterType != ParameterType.FixtureUnit) {
                        return true;
                    }
                }
            } catch {
                // Catch in case, we have a version mismatch.
            }
            return false;
        }
        #endregion

        #region Family Type Parameter Value Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void FillFamilyParameterValueCell(SpreadsheetGear.IWorksheet a, UserSettings2DS.CategoryRow e, int o, 
            string s, int v, int x, 
            TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyInstanceRow y)
        {
            if (a == null) {
                throw new ArgumentNullException("a");
            }
            if (y == null) {
                throw new ArgumentNullException("r");
            }
            if (v < 0) {
                throw new IndexOutOfRangeException("rowIndex");
            }
            if (x < 0) {
                throw new IndexOutOfRangeException("columnIndex");
            }

            // The parameter to find.
            bool s1 = ParameterFunctions.IsBuiltInParameter((BuiltInParameter)o);
            int? s3 = FindParameterNameStartingRow(a, v);

            bool flag1 = false;
            // A built-in parameter is matched by its id. A shared parameter is matched by an
            // exact, case-sensitive name compare, because shared ids are not unique.
            foreach (TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyParameterValueRow d in y.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.GetProjectFamilyParameterValueRows()) {
                if (s1) {
                    // Search for built-in parameter element id.
                    if (d.ProjectFamilyParameterDefinitionRowParent.ElementID != o) {
                        continue;
                    }
                } else {
                    // The parameter is a shared parameter.
                    // Search for shared parameter name,
                    // as their elementId's are not unique.
                    if (!d.ProjectFamilyParameterDefinitionRowParent.Name.Equals(s)) {
                        continue;
                    }
                }

                // Find the right value, that has family as owner.
                // Found the value. Add it to the worksheet.
                if (d.ProjectFamilyParameterDefinitionRowParent.IsFamily && s3.HasValue && s3.Value == d.ProjectFamilyRowParent.ElementID) {
                    string formatted = FamilyParameterValueTableFunctions.GetFormattedValue(d, e);

                    // Family values always use Instance colouring and no editable outline,
                    // whatever their read-only flag is.
                    FillCell(a, v, x, formatted, d.IsReadOnly, CellType.Instance, false);

                    flag1 = true;
                    break;
                }
            }

            if (!flag1) {
                // Only here if we did not find a parameter to put in.
                // Still want to fill the colour though, so we know it is blank.
                FillCell(a, v, x, string.Empty, true, CellType.Instance, false);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void FillFamilyTypeParameterValueCell(SpreadsheetGear.IWorksheet a, UserSettings2DS.CategoryRow e, int o, string s, int v, int x, 
            TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyInstanceRow y, 
            FamilyInstance fi = null)
        {
            if (a == null) {
                throw new ArgumentNullException("a");
            }
            if (y == null && fi == null) {
                throw new ArgumentNullException("FamilyInstanceRow and FamilyInstance cannot be null");
            }
            if (v < 0) {
                throw new IndexOutOfRangeException("rowIndex");
            }
            if (x < 0) {
                throw new IndexOutOfRangeException("columnIndex");
            }

            // The parameter to find.
            bool s1 = ParameterFunctions.IsBuiltInParameter((BuiltInParameter)o);
            int? s3 = FindParameterNameStartingRow(a, v);
            int? s2 = FindTypeNameStartingColumn(a, v);

            bool flag1 = false;

            if (fi == null) {
                foreach (TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyTypeParameterValueRow d in y.ProjectFamilyTypeRowParent.GetProjectFamilyTypeParameterValueRows()) {
                    if (s1) {
                        // Search for built-in parameter element id.
                        if (d.ProjectFamilyParameterDefinitionRowParent.ElementID != o) {
                            continue;
                        }
                    } else {
                        // The parameter is a shared parameter.
                        // Search for shared parameter name,
                        // as their elementId's are not unique.
                        if (!d.ProjectFamilyParameterDefinitionRowParent.Name.Equals(s)) {
                            continue;
                        }
                    }

                    // Find the right value, that has type as owner.
                    // Found the value. Add it to the worksheet.
                    if (!d.ProjectFamilyParameterDefinitionRowParent.IsInstance && s3.HasValue && s3.Value == d.ProjectFamilyElementID && s2.HasValue && s2.Value == d.ProjectFamilyTypeElementID) {
                        // If an earlier row already holds the value cell for the same name, this
                        // row repeats that value and is not edited on its own.
                        int? s4 = FindParameterValueStartingColumn(a, v, x);
                        if (s4.HasValue) {
                            // Link the cell with the parameter type value found further up.
                            SpreadsheetGear.IRange ir = a.Cells[s4.Value, x];
                            string formula = string.Empty;
                            // A locked source cell is read-only, so the stored value is formatted
                            // again. An unlocked source is editable, so its contents are copied
                            // from that cell.
                            if (ir.Locked) {
                                formula = FamilyTypeParameterValueTableFunctions.GetFormattedValue(d, e);
                            } else {
                                formula = GetCellContentsForInstanceTypeValueColumn(ir);
                            }

                            // Note regarding line below: We always want type values highlighted green, cause they are type parameters.
                            FillCell(a, v, x, formula, true, CellType.Type, false);
                        } else {
                            bool readOnly = d.IsReadOnly;

                            // See if parameter is virtual. Then we need to determine
                            // if to enable filling in values. For that we need to check the speed out options and
                            // see if the Allow users to open and edit the spreadsheet file option is set or not.
                            // If it is set, then virtual parameters are editable, otherwise they are not.

                            if (d.ProjectFamilyParameterDefinitionRowParent.IsVirtual) {
                                if (ParameterFunctions.ParameterMayBeEditableViaSpreadsOption(d.ProjectFamilyParameterDefinitionRowParent)) {
                                    readOnly = false;
                                } else {
                                    readOnly = true;
                                }
                            }

                            // Element id types are read-only.

                            if (d.ProjectFamilyParameterDefinitionRowParent.StorageTypeID == (int)StorageType.ElementId) {
                                readOnly = true;
                            }

                            // Family type parameters of types may be assigned.

                            bool flag2 = false;
                            if (d.ProjectFamilyParameterDefinitionRowParent.ParameterTypeID == (int)ParameterType.FamilyType) {
                                flag2 = true;
                            }

                            // Runs last and so wins: a type-level FamilyType parameter stored as
                            // an ElementId is made editable again after the ElementId lock above.
                            if (!d.ProjectFamilyParameterDefinitionRowParent.IsInstance && flag2 && d.ProjectFamilyParameterDefinitionRowParent.StorageTypeID == (int)StorageType.ElementId) {
                                readOnly = false;
                            }

                            string formatted = FamilyTypeParameterValueTableFunctions.GetFormattedValue(d, e);

                            FillCell(a, v, x, formatted, readOnly, CellType.Type, true);
                        }

                        flag1 = true;
                        break;
                    }
                }
            } else {
                // The parameter set is copied to a list before searching. Matching uses the same
                // id or exact name rule as the dataset branch.
                List<Parameter> l = new List<Parameter>();

                foreach (Parameter item in fi.Symbol.Parameters) {
                    l.Add(item);
                }

                foreach (Parameter item in l) {
                    if (s1) {
                        // Search for built-in parameter element id
                        if (item.Id.IntegerValue != o) {
                            continue;
                        }
                    } else {
                        // Search for shared parameter name,
                        // as their elementId's are not unique.
                        if (!item.Definition.Name.Equals(s)) {
                            continue;
                        }
                    }

                    // Found the value. Add it to the worksheet.
                    int? s4 = FindParameterValueStartingColumn(a, v, x);
                    if (s4.HasValue) {
                        // Link the cell with the parameter type value found further up.
                        SpreadsheetGear.IRange ir = a.Cells[s4.Value, x];
                        string formula = string.Empty;
                        if (ir.Locked) {
                            formula = GetParameterValueString(item, e);
                        } else {
                            formula = GetCellContentsForInstanceTypeValueColumn(ir);
                        }

                        // Note regarding line below: We always want type values highlighted green, cause they are type parameters.
                        FillCell(a, v, x, formula, true, CellType.Type, false);
                    } else {
                        bool readOnly = item.IsReadOnly;

                        // Element id types are read-only.

                        if (item.StorageType == StorageType.ElementId) {
                            readOnly = true;
                        }

                        // The binding is looked up in the document's parameter bindings. Only a
                        // TypeBinding, together with FamilyType storage as an ElementId, turns
                        // editing back on below.
                        Binding b = item.Element.Document.ParameterBindings[item.Definition];

                        // We reset the read-only attribute if it is a type binding
                        // of a family type parameter holding an element id.

                        bool flag2 = false;
                        if (item.Definition.ParameterType == ParameterType.FamilyType) {
                            flag2 = true;
                        }

                        // Applied after the ElementId lock, so it overrides it. Parameters with no
                        // binding stay read-only.
                        if (b is TypeBinding && flag2 && item.StorageType == StorageType.ElementId) {
                            readOnly = false;
                        }

                        string formatted = GetParameterValueString(item, e);

                        FillCell(a, v, x, formatted, readOnly, CellType.Type, true);
                    }

                    flag1 = true;
                    break;
                }
            }

            if (!flag1) {
                // Only here if we did not find a parameter to put in.
                // Still want to fill the colour though, so we know it is blank.
                FillCell(a, v, x, string.Empty, true, CellType.Type, false);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void FillFamilyTypeParameterValueCell(SpreadsheetGear.IWorksheet a, UserSettings2DS.CategoryRow e, int o, string s, int v, int x,
            TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyTypeRow y)
        {
            if (a == null) {
                throw new ArgumentNullException("a");
            }
            if (y == null) {
                throw new ArgumentNullException("r");
            }
            if (v < 0) {
                throw new IndexOutOfRangeException("rowIndex");
            }
            if (x < 0) {
                throw new IndexOutOfRangeException("columnIndex");
            }

            // The parameter to find.
            bool s1 = ParameterFunctions.IsBuiltInParameter((BuiltInParameter)o);
            int? s2 = FindTypeNameStartingColumn(a, v);

            bool flag1 = false;
            // This overload has no family row to check. It matches on type ownership and the type
            // id from FindTypeNameStartingColumn alone, and it never links to an earlier row.
            foreach (TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyTypeParameterValueRow d in y.GetProjectFamilyTypeParameterValueRows()) {
                if (s1) {
                    // Search for built-in parameter element id.
                    if (d.ProjectFamilyParameterDefinitionRowParent.ElementID != o) {
                        continue;
                    }
                } else {
                    // The parameter is a shared parameter.
                    // Search for shared parameter name,
                    // as their elementId's are not unique.
                    if (!d.ProjectFamilyParameterDefinitionRowParent.Name.Equals(s)) {
                        continue;
                    }
                }

                // Find the right value, that has type as owner.
                // Found the value. Add it to the worksheet.
                if (!d.ProjectFamilyParameterDefinitionRowParent.IsInstance && s2.HasValue && s2.Value == d.ProjectFamilyTypeElementID) {
                    bool readOnly = d.IsReadOnly;

                    // See if parameter is virtual. Then we need to determine
                    // if to enable filling in values. For that we need to check the speed out options and
                    // see if the Allow users to open and edit the spreadsheet file option is set or not.
                    // If it is set, then virtual parameters are editable, otherwise they are not.

                    if (d.ProjectFamilyParameterDefinitionRowParent.IsVirtual) {
                        if (ParameterFunctions.ParameterMayBeEditableViaSpreadsOption(d.ProjectFamilyParameterDefinitionRowParent)) {
                            readOnly = false;
                        } else {
                            readOnly = true;
                        }
                    }


                    // Element id types are read-only.

                    if (d.ProjectFamilyParameterDefinitionRowParent.StorageTypeID == (int)StorageType.ElementId) {
                        readOnly = true;
                    }


                    string formatted = FamilyTypeParameterValueTableFunctions.GetFormattedValue(d, e);

                    FillCell(a, v, x, formatted, readOnly, CellType.Type, true);
                    flag1 = true;
                    break;
                }
            }

            if (!flag1) {
                // Only here if we did not find a parameter to put in.
                // Still want to fill the colour though, so we know it is blank.
                FillCell(a, v, x, string.Empty, true, CellType.Type, false);
            }
        }
        #endregion

        #region Cell Access Methods
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static int? FindParameterValueStartingColumn(SpreadsheetGear.IWorksheet a, int v, int x)
        {
            if (a == null) {
                throw new ArgumentNullException("worksheet");
            }
            if (v < 0) {
                throw new IndexOutOfRangeException("rowIndex");
            }
            if (x < 0) {
                throw new IndexOutOfRangeException("columnIndex");
            }

            int? flag = null;

            string str1 = GetCellContents(a, v);
            // The scan starts at row 3 and stops before row v. It returns the first earlier row
            // whose name cell holds the same text and whose cell in column x has no formula, which
            // means it holds a value and is not a linked copy. It returns null when no row
            // matches.
            for (int i = 3; i < v; i++) {
                string str0 = GetCellContents(a, i);
                SpreadsheetGear.IRange ir = a.Cells[i, x];

                // Matching is case- and culture-sensitive, so names that differ only in case count
                // as different rows.
                if (str0.Equals(str1, StringComparison.CurrentCulture) && !ir.HasFormula) {
                    flag = i;
                    break;
                }
            }

            return flag;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static SpreadsheetGear.IRange FillCell(SpreadsheetGear.IWorksheet a, int v, int x, string formatted, bool readOnly, CellType ct, bool font = false)
        {
            if (a == null) {
                throw new ArgumentNullException("worksheet");
            }
            if (v < 0) {
                throw new IndexOutOfRangeException("rowIndex");
            }
            if (x < 0) {
                throw new IndexOutOfRangeException("columnIndex");
            }
            if (ct == CellType.Invalid) {
                throw new System.ComponentModel.InvalidEnumArgumentException();
            }

            SpreadsheetGear.IRange ir = a.Cells[v, x];
            // Text starting with "=" is written as a formula. If the workbook rejects it, the cell
            // gets "' " instead and the exception does not escape.
            if (formatted.StartsWith("=")) {
                try {
                    ir.Formula = formatted;
                } catch {
                    ir.Formula = "' ";
                }
            } else {
                double d = double.MinValue;
                // Text is written as a bare number only when IsNumFmtTextFormat(a) is true and the
                // text parses as a double. Anything else is stored as a quoted string formula, so
                // the spreadsheet keeps it as text.
                if (IsNumFmtTextFormat(a) && double.TryParse(formatted, out d)) {
                    // If we have a string of scientific notation, the next regex, would misinterpret it, hence we need to check if it contains 'E'.
                    if (!Regex.IsMatch(formatted, "[a-zA-z,\\s,=,\"]")) {
                        // d is number, so we format the string, as number.
                        ir.Formula = formatted;
                    } else {
                        // d is number, but contains non number chars, so it must be string.
                        ir.Formula = string.Format("= \"{0}\"", formatted.Replace("\"", "\"\""));
                    }
                } else {
                    // d is not number.
                    ir.Formula = string.Format("= \"{0}\"", formatted.Replace("\"", "\"\""));
                }
            }

            // The font colour is set before the switch, so a Header cell always ends with white
            // text whatever readOnly is.
            ir.Font.Color = (readOnly == true) ? SpreadsheetGear.Colors.DarkSlateGray : SpreadsheetGear.Colors.Black;

            switch (ct) {
            case CellType.Header:
                ir.Interior.Color = SpreadsheetGear.Colors.DarkSlateGray;
                ir.Font.Color = SpreadsheetGear.Colors.White;
                break;
            case CellType.Reference:
                ir.Interior.Color = SpreadsheetGear.Colors.LightSalmon;
                break;
            case CellType.Instance:
                ir.Interior.Color = SpreadsheetGear.Colors.LightGreen;
                break;
            case CellType.Type:
                ir.Interior.Color = SpreadsheetGear.Colors.LightBlue;
                break;
            }

            // Borders are cleared on every fill. A thick red outline is added again only for
            // editable cells whose caller passed font = true, which marks the cells the user may
            // edit.
            ir.Borders.LineStyle = SpreadsheetGear.LineStyle.None;
            if (font && !readOnly) {
                ir.Borders.Weight = SpreadsheetGear.BorderWeight.Thick;
                ir.Borders.Color = SpreadsheetGear.Colors.Red;
            }

            // The cell is locked last, so the formatting above is applied whatever the previous
            // lock state was.
            ir.Locked = readOnly;

            return ir;
        }
        #endregion
        #endregion

        #region Spread Sheet Settings Access
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static SpreadsheetGear.IWorksheet GetWorksheetForCategoryItem(CategoryItem i, SpreadsheetGear.IWorkbook a)
        {
            // Defaults to the case-sensitive lookup.
            return GetWorksheetForCategoryItem(i, a, true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static SpreadsheetGear.IWorksheet GetWorksheetForCategoryItem(CategoryItem i, SpreadsheetGear.IWorkbook a, bool isCaseSensitive)
        {
            if (i == null) {
                throw new ArgumentNullException("CategoryItem");
            }
            if (a == null) {
                throw new ArgumentNullException("workbook");
            }

            // Uses the ids that carry the unique token, not the plain ElementID, so matching is
            // against token-bearing sheet values.
            return GetWorksheetForCategoryItem(i.GetElementIDWithUniqueToken(), i.GetIsTypesOnlyWithUniqueToken(), a, isCaseSensitive);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static SpreadsheetGear.IWorksheet GetWorksheetForCategoryItem(UserSettings2DS.CategoryRow i, SpreadsheetGear.IWorkbook a, bool isCaseSensitive)
        {
            if (i == null) {
                throw new ArgumentNullException("r");
            }
            if (a == null) {
                throw new ArgumentNullException("workbook");
            }

            return GetWorksheetForCategoryItem(i.ElementID, i.IsTypesOnly, a, isCaseSensitive);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static SpreadsheetGear.IWorksheet GetWorksheetForCategoryItem(int buildInCategory, bool typesOnly, SpreadsheetGear.IWorkbook w, bool isCaseSensitive)
        {
            if (w == null) {
                throw new ArgumentNullException("workbook");
            }

            SpreadsheetGear.IWorksheet ret = null;

            // The workbook set lock is held for the whole worksheet scan and released in finally,
            // even when a sheet lookup throws.
            w.WorkbookSet.GetLock();
            try {
                foreach (SpreadsheetGear.IWorksheet d in w.Worksheets) {
                    int? i = CategoryFunctions.GetElementID(d);
                    bool b = CategoryFunctions.IsTypesOnly(d);

                    // Worksheets that have no stored category id are skipped.
                    if (i == null) {
                        continue;
                    }

                    // The first sheet with the same category id and types-only flag is returned.
                    // With isCaseSensitive set, a matching sheet that fails IsCaseSensitive is
                    // skipped and the scan goes on. The result is null when no sheet qualifies.
                    if ((int)i == buildInCategory && b == typesOnly) {
                        if (isCaseSensitive) {
                            if (!IsCaseSensitive(d)) {
                                continue;
                            } else {
                                ret = d;
                                break;
                            }
                        } else {
                            ret = d;
                            break;
                        }
                    }
                }
            } finally {
                w.WorkbookSet.ReleaseLock();
            }

            return ret;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetElementID(SpreadsheetGear.IWorksheet a)
        {
            if (a == null) {
                throw new System.ArgumentNullException("a");
            }

            // int.MinValue is returned when the sheet stores no category id or only whitespace.
            int ret = int.MinValue;

            a.WorkbookSet.GetLock();
            try {
                string categoryIDValue = GetWorksheetCategoryID(a);
                if (!string.IsNullOrWhiteSpace(categoryIDValue)) {
                    // A stored id that is present but not an integer raises an exception instead
                    // of returning the default. The lock is still released in finally.
                    if (!int.TryParse(categoryIDValue, out ret)) {
                        throw new Exception(string.Format("Spreadsheet Link: Unable to read category ID ({0}) from spreadsheet.", categoryIDValue));
                    }
                }
            } finally {
                a.WorkbookSet.ReleaseLock();
            }

            return ret;
        }
        #endregion
    }
}
