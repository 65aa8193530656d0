/*
 * Groups the parameter values collected for one category, keyed by the integer value of each
 * parameter's id. The first Add for an id creates a ParameterValue from the parameter and its
 * schedulable field. Later Adds for the same id only append the parameter's extracted value to
 * that existing entry.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class MultiCategoryScheduleParameters
    {
        internal int CategoryId { get; private set; }
        internal Dictionary<int, ParameterValue> Values;

        public MultiCategoryScheduleParameters(int categoryId)
        {
            Values = new Dictionary<int, ParameterValue>();
            CategoryId = categoryId;
        }

        internal void Add(Parameter p, SchedulableField field)
        {
            if (p == null)
            {
                throw new ArgumentNullException(nameof(p));
            }

            if (field == null)
            {
                throw new ArgumentNullException(nameof(field));
            }

            ParameterValue paramValue;

            // For a repeated id the passed field is ignored, and the field given the first time is
            // kept.
            if (Values.ContainsKey(p.Id.IntegerValue))
            {
                var value = ParameterValue.GetValue(p);
                paramValue = Values[p.Id.IntegerValue];
                paramValue.AddValue(value);
            }
            else
            {
                paramValue = new ParameterValue(p, field);
                Values.Add(p.Id.IntegerValue, paramValue);
                Values[p.Id.IntegerValue] = paramValue;
            }
        }
    }
}
