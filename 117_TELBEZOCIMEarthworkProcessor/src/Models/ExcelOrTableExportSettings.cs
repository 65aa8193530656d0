/*
 * Holds the options for exporting data to a spreadsheet or drawing table. Json.NET's OptOut mode
 * serializes every public property unless it is marked otherwise. Each property has a default, so
 * a new object, or one loaded from JSON that lacks some fields, is still complete.
 */
using System.Collections.Generic;
using TELBEZO.CIM.EarthworkProcessor.Enums;
using Newtonsoft.Json;

namespace TELBEZO.CIM.EarthworkProcessor.Models
{
    [JsonObject(MemberSerialization.OptOut)]
    public class ExcelOrTableExportSettings
    {
        public List<DataColumn> DataColumns { get; set; } = new List<DataColumn>();
        public string TableStyle { get; set; } = Strings.TableStyle.TableStyleMedium2;
        public string Capitalization { get; set; } = Enums.Capitalization.None.ToString();
        public bool IncludeTitle { get; set; } = true;
        public string Title { get; set; } = Strings.TableTitle;
        public bool IncludeHeaders { get; set; } = true;
        public bool IncludeUnits { get; set; } = true;
        public bool DisplayTotal { get; set; } = true;

        /// <summary>
        /// Copies each scalar setting. DataColumns is not assigned, so the copy keeps the new empty
        /// list from its initializer rather than sharing or copying this one.
        /// </summary>
        internal ExcelOrTableExportSettings Clone()
        {
            return new ExcelOrTableExportSettings
            {
                TableStyle = TableStyle,
                Capitalization = Capitalization,
                IncludeTitle = IncludeTitle,
                Title = Title,
                IncludeHeaders = IncludeHeaders,
                IncludeUnits = IncludeUnits,
                DisplayTotal = DisplayTotal,
            };
        }
    }
}
