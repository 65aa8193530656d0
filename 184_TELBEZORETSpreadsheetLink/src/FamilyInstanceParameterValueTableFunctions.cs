/*
 * Turns one stored family instance parameter value row into the text shown in a spreadsheet cell,
 * and into a nullable decimal for numeric use. The text starts as the row's stored display string
 * and is replaced by the bare display-unit number when the category hides unit symbols. The
 * storage type of the parent definition row then settles the text: Yes/No integers become "Yes" or
 * "No", while other integers, doubles and element ids only fill in a blank string. Element ids are
 * resolved to names through the Revit document that is currently active.
 */
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardData.DashboardDSTableAdapters;
using System;
using System.Globalization;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class FamilyInstanceParameterValueTableFunctions
    {
        /// <summary>
        /// Returns the Converted Cell String Value
        /// </summary>
        /// <param name="value"></param>
        /// <param name="categoryRow"></param>
        /// <returns></returns>
        internal static string getConvertedCellStringValue(TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyInstanceParameterValueRow value, UserSettings2DS.CategoryRow categoryRow)
        {
            if (null == value) { throw new ArgumentNullException("value"); }
            if (null == categoryRow) { throw new ArgumentNullException("categoryRow"); }

            string sStringValue = string.Empty;

            // If the value is no value return an empty string.
            if (!value.HasValue)
            {
                return sStringValue;
            }

            // Get the string value of the 'ValueAsString'
            sStringValue = value.ValueAsString;

            // Check for Hide Unit Symbol
            if (categoryRow.HideUnitSymbol)
            {
                // With unit symbols hidden, the display-unit number replaces the stored string and
                // is formatted with the invariant culture, so the decimal separator is a period.
                // If that column is null, the stored string is kept.
                if (!value.IsValueInDisplayUnitsNull())
                {
                    sStringValue = value.ValueInDisplayUnits.ToString(CultureInfo.InvariantCulture);
                }
            }

            // Storage type and parameter type are both read from the parent definition row, so the
            // value row must have one, and its StorageTypeID is cast directly to Revit's
            // StorageType.
            StorageType storageType = (StorageType)value.ProjectFamilyParameterDefinitionRowParent.StorageTypeID;
            // Handle the converted cell value if the 'ValueAsString' is not set.
            switch (storageType)
            {
                case StorageType.Integer:
                    {
                        bool yesNoParameter = false;
                        // For a Yes/No parameter the text is replaced outright, overriding both
                        // the stored string and any display-unit number set above.
                        if (value.ProjectFamilyParameterDefinitionRowParent.ParameterTypeID == (int)ParameterType.YesNo)
                            yesNoParameter = true;

                        if (yesNoParameter)
                        {
                            if ((value.HasValue))
                            {
                                // Only a system value of 1 reads as Yes. For example, 1 gives
                                // "Yes", and 0 or 2 gives "No".
                                if (Convert.ToInt32(value.ValueInSystemUnits) == 1)
                                {
                                    sStringValue = "Yes";
                                }
                                else
                                {
                                    sStringValue = "No";
                                }
                            }
                            else
                            {
                                sStringValue = string.Empty;
                            }
                        }
                        else
                        {
                            if (string.IsNullOrWhiteSpace(sStringValue) && !value.IsValueInSystemUnitsNull())
                            {
                                // Like the Double branch, this fallback checks for a null system
                                // value first.
                                sStringValue = value.ValueInSystemUnits.ToString(CultureInfo.InvariantCulture);
                            }
                        }
                        break;
                    }
                case StorageType.Double:
                    {
                        // Double text is kept when it is present. Only a blank string falls back
                        // to the raw system-unit number, so an empty string with a system value of
                        // 3.5 becomes "3.5".
                        if (string.IsNullOrWhiteSpace(sStringValue) && !value.IsValueInSystemUnitsNull())
                        {
                            sStringValue = value.ValueInSystemUnits.ToString(CultureInfo.InvariantCulture);
                        }

                        break;
                    }
                case StorageType.ElementId:
                    {
                        if (string.IsNullOrWhiteSpace(sStringValue) && !value.IsValueAsElementIDNull())
                        {
                            // The element is looked up in the active document, not in one passed
                            // by the caller. Its name is shown when it is found; otherwise the id
                            // number itself is written, such as "12345".
                            ElementId elId = new ElementId(value.ValueAsElementID);
                            Autodesk.Revit.DB.Element elem = Common.getElement(Common.getActiveDocument(), elId);
                            if (elem != null)
                            {
                                sStringValue = elem.Name;
                            }
                            else
                            {
                                sStringValue = value.ValueAsElementID.ToString(CultureInfo.InvariantCulture);
                            }
                        }

                        break;
                    }
                // String and any other storage types keep the text chosen above.
                default:
                    {
                        break;
                    }
            }

            // Return the string
            return sStringValue;
        }
        /// <summary>
        /// Returns the raw system-unit value as a decimal, or null when that column is null.
        /// Display units and the Yes/No mapping are not applied, so a Yes/No value comes back as
        /// its stored number.
        /// </summary>
        internal static decimal? getConvertedDecimalNullable(TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyInstanceParameterValueRow value)
        {
            if (null == value) { throw new ArgumentNullException("value"); }
            decimal? valueDecimal = null;
            if (!value.IsValueInSystemUnitsNull())
            {
                valueDecimal = Convert.ToDecimal(value.ValueInSystemUnits);

            }
            return valueDecimal;
        }

    }
}
