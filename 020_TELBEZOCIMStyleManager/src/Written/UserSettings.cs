using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.CIM.StyleManager.Settings
{
    /// <summary>
    /// The user's settings of the Style Manager (written from its callers), kept per user as XML in the add-in's user
    /// settings folder, and the layout of the style table: ColumnOrder names the table's columns (StyleInfo's properties)
    /// in the order the sheet shows them, and each Column* index is a column's place in that order. The style table
    /// holds CategoryName before them, so a table index is the Column* index plus one (ColumnCategoryName is -1).
    /// The callers reach the one instance under several names (Instance, GetInstance, Default, ...).
    /// </summary>
    [Serializable]
    public class UserSettings
    {
        private static UserSettings _instance;

        public static List<string> ColumnOrder = new List<string>
        {
            "Type", "DateModified", "Name", "Description", "CreatedBy", "TextStyle", "LabelVisibility", "Layer", "OrientationReference",
            "ForcedInsertion", "ForceInsideCurve", "PlanReadable", "ReadabilityBias", "FlipAnchorswithText", "WrapText", "Maintainvieworientation",
            "Repeattitleinsplittables", "Repeatcolumnheadersinsplittables", "Transposetable", "Textheighttitle", "Techheightheader", "Textheightdata",
            "Textstyletitle", "Textstyleheader", "Textstyledata", "Sortdata", "Sortcolumn", "Sortorder", "StyleName", "Id", "EditName", "TypeDataId",
            "HandleId", "HighlightId", "CategoryPath", "IndexNo", "CategoryFilter"
        };

        public static int ColumnCategoryName = -1, ColumnType = 0, ColumnDateModified = 1, ColumnName = 2, ColumnDescription = 3, ColumnCreatedBy = 4,
            ColumnTextStyle = 5, ColumnLabelVisibility = 6, ColumnLayer = 7, ColumnOrientationReference = 8, ColumnForcedInsertion = 9,
            ColumnForceInsideCurve = 10, ColumnPlanReadable = 11, ColumnReadabilityBias = 12, ColumnFlipAnchorsWithText = 13, ColumnWrapText = 14,
            ColumnMaintainViewOrientation = 15, ColumnRepeatTitleInSplitTables = 16, ColumnRepeatColumnHeadersInSplitTables = 17, ColumnTransposeTable = 18,
            ColumnTextHeightTitle = 19, ColumnTextHeightHeader = 20, ColumnTextHeightData = 21, ColumnTextStyleTitle = 22, ColumnTextStyleHeader = 23,
            ColumnTextStyleData = 24, ColumnSortData = 25, ColumnSortColumn = 26, ColumnSortOrder = 27, ColumnStyleName = 28, ColumnId = 29,
            ColumnEditName = 30, ColumnTypeDataId = 31, ColumnHandleId = 32, ColumnHighlightId = 33, ColumnCategoryPath = 34, ColumnIndexNo = 35,
            ColumnCategoryFilter = 36;

        public bool RememberLastWindowSizeAndPosition { get; set; }
        public double Left { get; set; }
        public double Top { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public string SavedColumnOrder { get; set; } = string.Empty;
        public bool ShowTypeColumnInRightTable { get; set; } = true;
        public bool ShowDateModifiedColumnInRightTable { get; set; } = true;
        public string SortCategory { get; set; } = "Match_Civil_3D_toolspace";
        public int SelectedSheetWritingOption { get; set; }
        public string ExcelExportFilePath { get; set; } = string.Empty;
        public bool RbGApplyChecked { get; set; } = true;
        public bool RbGHighlightChecked { get; set; }
        public int MatchByCmbBoxIndex { get; set; }
        public int CmbAddTextCombo { get; set; }
        public bool ShowObject { get; set; } = true;
        public bool ShowLabel { get; set; } = true;
        public bool ShowTable { get; set; } = true;
        public bool ShowIncludeHeader { get; set; } = true;

        [XmlIgnore]
        public string SettingsFilePath => GetSettingsFilePath();

        public static UserSettings Instance() => _instance ?? (_instance = LoadFromFile());
        public static UserSettings GetInstance() => Instance();
        public static UserSettings LoadSettings() => Instance();
        public static UserSettings GetSettings() => Instance();
        public static UserSettings GetUserSettings() => Instance();
        public static UserSettings LoadUserSettings() => Instance();
        public static UserSettings Default => Instance();
        public static UserSettings CurrentSettings => Instance();

        /// <summary>The user's settings file, in the add-in's user settings folder.</summary>
        public static string GetSettingsFilePath() =>
            Path.Combine(Commands.IDocCmdX.Environment.UserSettingsFolder, Commands.IDocCmdX.Environment.ApplicationDisplayName + ".UserSettings.xml");

        public void Save()
        {
            using (TextWriter writer = new StreamWriter(GetSettingsFilePath()))
            {
                new XmlSerializer(typeof(UserSettings)).Serialize(writer, this);
            }
        }

        /// <summary>The saved settings; the defaults where there is no file or it can't be read.</summary>
        private static UserSettings LoadFromFile()
        {
            string path = GetSettingsFilePath();
            if (!File.Exists(path)) return new UserSettings();
            try
            {
                using (TextReader reader = new StreamReader(path))
                {
                    return (UserSettings)new XmlSerializer(typeof(UserSettings)).Deserialize(reader);
                }
            }
            catch (InvalidOperationException)
            {
                return new UserSettings();
            }
        }
    }
}
