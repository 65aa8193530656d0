/*
 * Converts file-naming parameters to and from rows of a NamingParameterDS data set.
 * CreateNamingParameterDS builds one row per parameter, filling custom-text entries from the
 * supplied texts. ToFileNamingParameters maps the rows back through ToFileNamingParameter,
 * skipping deleted rows. A round trip therefore bakes any substituted custom text into Value.
 */
using System;
using System.Collections.Generic;
using System.Data;

using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.Revit.UserControls;

namespace TELBEZO.RET.PlotterAndExporter
{
    /// <summary>
    /// Provides various utility methods for FileNamingParameter
    /// </summary>
    internal partial class FileNamingParameterUtils
    {
        public static NamingParameterDS CreateNamingParameterDS(List<FileNamingParameter> parameters, bool projectInformationAvailable, string customText1, string customText2)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException(nameof(parameters));
            }
            NamingParameterDS dataSet = new NamingParameterDS();
            foreach (FileNamingParameter parameter in parameters)
            {
                // The value resolves in order: the supplied custom text, then the parameter's own
                // Value, then an empty string. Example: for IsCustomText1 with Value "A", the
                // result is "B" when customText1 is "B", "A" when it is null, and an empty string
                // when both are null. IsCustomText1 is tested first, so a parameter flagged as
                // both takes customText1.
                string value = string.Empty;
                if (parameter.IsCustomText1)
                {
                    if (customText1 != null)
                    {
                        value = customText1;
                    }
                    else if (parameter.Value != null)
                    {
                        value = parameter.Value;
                    }
                }
                else if (parameter.IsCustomText2)
                {
                    if (customText2 != null)
                    {
                        value = customText2;
                    }
                    else if (parameter.Value != null)
                    {
                        value = parameter.Value;
                    }
                }
                else if (parameter.Value != null)
                {
                    value = parameter.Value;
                }
                // The source-list flag is the inverse of IsProjectInformationParameter, as
                // ToFileNamingParameter reads it back. The last column is written as null.
                dataSet.NamingParameter.AddNamingParameterRow(parameter.Name, value, parameter.IsCustomText1, parameter.IsCustomText2, !parameter.IsProjectInformationParameter, parameter.SortOrder, null);
            }
            return dataSet;
        }

        public static List<FileNamingParameter> ToFileNamingParameters(NamingParameterDS dataSet)
        {
            List<FileNamingParameter> result = new List<FileNamingParameter>();
            // Rows come back in table order, not sorted by SortOrder. Deleted rows are skipped
            // because ADO.NET throws when the fields of a deleted row are read.
            foreach (NamingParameterDS.NamingParameterRow row in dataSet.NamingParameter)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    FileNamingParameter parameter = ToFileNamingParameter(row);
                    result.Add(parameter);
                }
            }
            return result;
        }

        public static FileNamingParameter ToFileNamingParameter(NamingParameterDS.NamingParameterRow row)
        {
            if (row == null)
            {
                throw new ArgumentNullException(nameof(row));
            }
            // The converter checks for deleted rows itself, so a direct caller gets this message
            // before any field of the row is read.
            if (row.RowState == DataRowState.Deleted)
            {
                throw new Exception("A deleted naming parameter row cannot be converted.");
            }
            return new FileNamingParameter
            {
                Name = row.Name,
                Value = row.Value,
                IsProjectInformationParameter = !row.IsFromFirstSourceList,
                IsCustomText1 = row.IsCustomText1,
                IsCustomText2 = row.IsCustomText2,
                SortOrder = row.SortOrder
            };
        }
    }
}
