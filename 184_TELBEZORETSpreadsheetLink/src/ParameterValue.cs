/*
 * Pairs a Revit parameter with the schedule field it fills and gathers the display values seen for
 * that parameter. The constructor records the parameter's id and whether the field is an instance
 * field, then seeds the value list with the parameter's own value. AddValue appends further values
 * and skips any that are already in the list. AsValueString does the conversion, producing a
 * display text for every storage type and a decimal for integer and double storage.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
namespace TELBEZO.RET.SpreadsheetLink
{
    /// <summary>
    /// Container for a parameter from the model along with its schedulable field in the schedule
    /// </summary>
    partial class ParameterValue
    {
        /// <summary>
        /// Parameter corresponding to a column in an exported schedule.
        /// </summary>
        internal Parameter Parameter { get; private set; }

        /// <summary>
        /// Schedulable Field in the exported schedule corresponding to the parameter
        /// </summary>
        internal SchedulableField SchedulableField { get; private set; }
        // schedulable field for the parameter

        /// <summary>
        /// Element Id of this parameter
        /// </summary>
        internal ElementId ElementId { get; private set; }

        internal bool IsInstanceParameter { get; private set; }

        internal ParameterValue(Parameter parameter, SchedulableField sf)
        {
            this.Parameter = parameter;
            // This is the parameter's own id, not the id of the element that owns the parameter.
            this.ElementId = parameter.Id;
            this.SchedulableField = sf;
            // Any field type other than Instance, such as a type field, leaves this false.
            this.IsInstanceParameter = sf.FieldType == ScheduleFieldType.Instance;
            // After construction the list holds one entry, converted from the parameter that was
            // passed in.
            this.ValueList.Add(AsValueString(this.Parameter));
        }
        internal List<DisplayBackgroundValue> ValueList { get; set; } = new List<DisplayBackgroundValue>();
        internal void AddValue(DisplayBackgroundValue value)
        {
            // Duplicates are judged by DisplayBackgroundValue's own equality, so the first
            // occurrence of a value keeps its place.
            if (!ValueList.Contains(value))
            {
                ValueList.Add(value);
            }
        }
        internal static DisplayBackgroundValue AsValueString(Autodesk.Revit.DB.Parameter p)
        {
            string return_value = string.Empty;
            decimal? value = null;
            // A parameter without a value yields an empty text and a null decimal.
            if (p.HasValue)
            {
                // Store the Display String
                return_value = p.AsValueString();

                // Process by Storage Type
                switch (p.StorageType)
                {
                    case StorageType.Integer:
                        {
                            // Check for Yes/No
                            bool bYesNo = false;
                            if (p.Definition.ParameterType == ParameterType.YesNo)
                                bYesNo = true;

                            if (bYesNo)
                            {
                                // Only 1 reads as Yes; any other integer reads as No. The decimal
                                // still carries the raw integer, so 1 gives ("Yes", 1).
                                if (p.AsInteger() == 1)
                                    return_value = "Yes";
                                else
                                    return_value = "No";
                            }
                            else
                            {
                                // A blank display string falls back to the integer formatted with
                                // the current culture.
                                if (string.IsNullOrWhiteSpace(return_value))
                                    return_value = p.AsInteger().ToString();
                            }

                            value = Convert.ToDecimal(p.AsInteger());

                            break;
                        }
                    case StorageType.Double:
                        {
                            // Attempt to get the value from .ValueString() and then the converted display value.
                            if (string.IsNullOrWhiteSpace(return_value) && p.HasValue)
                            {
                                return_value = p.AsDouble().ToString(CultureInfo.InvariantCulture);
                            }

                            // The decimal holds the internal double, not the display-unit value.
                            // Convert.ToDecimal throws OverflowException for doubles outside
                            // decimal's range.
                            value = Convert.ToDecimal(p.AsDouble());

                            break;
                        }
                    // String storage, like ElementId storage, leaves the decimal null, so only
                    // integer and double parameters carry a number.
                    case StorageType.String:
                        {
                            // Attempt to get the value from .ValueString() and then the converted display value.
                            if (string.IsNullOrWhiteSpace(return_value) && p.HasValue)
                            {
                                return_value = p.AsString().ToString(CultureInfo.InvariantCulture);
                            }
                            break;
                        }
                    case StorageType.ElementId:
                        {
                            if (string.IsNullOrWhiteSpace(return_value) && p.HasValue)
                            {
                                // The id is resolved in the active document. The element's name is
                                // used when it is found; otherwise the id's text is used.
                                Autodesk.Revit.DB.Element e = Common.getElement(Common.getActiveDocument(), p.AsElementId());
                                if (e != null)
                                {
                                    return_value = e.Name;
                                }
                                else
                                {
                                    return_value = p.AsElementId().ToString();
                                }
                            }
                            break;
                        }
                }
                return new DisplayBackgroundValue(return_value, value);
            }
            return new DisplayBackgroundValue(return_value, value);
        }
    }
}
