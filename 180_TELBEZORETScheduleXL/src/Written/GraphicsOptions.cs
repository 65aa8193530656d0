using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace TELBEZO.RET.ScheduleXL
{
    /// <summary>
    /// How a linked range is drawn: text styles of the custom title, title rows, header rows and values, borders and
    /// grid lines, cell sizes, splitting into several tables, the view name's prefix and suffix. Written from its
    /// callers; kept with each linked view (XML) and as the defaults in the user's settings folder.
    /// </summary>
    [Serializable]
    public class GraphicsOptions
    {
        public string NamePrefix = string.Empty;
        public string NameSuffix = string.Empty;

        public bool UsePrintArea;
        public bool ApplyConditionalFormatting = true;
        public bool AutoCorrectHeightInTextWrappedCells = true;
        public bool ApplyFontColors = true;
        public bool ApplyCellBackgroundColors = true;

        public bool AutoFitCellWidth;
        public bool AutoFitCellHeight;
        public bool PreserveCellWidth = true;
        public bool PreserveCellWidthWithAutoMerge;
        public bool PreserveCellHeight = true;
        public double CellWidthMultiplier = 1.0;
        public double CellHeightMultiplier = 1.0;

        public bool DrawAllGrid;
        public bool DrawCellBorders = true;
        public bool Outline = true;
        public bool Gridlines = true;
        public bool UseGridLinesInTitleAndHeaders = true;
        public string CellBorderLinesStyle = string.Empty;
        public string OutlineStyle = string.Empty;
        public string GridlinesStyle = string.Empty;

        public bool MultipleTables;
        public string ColumnsPerTable = string.Empty;
        public string RowsPerColumn = string.Empty;
        public string MaxTableHeight = string.Empty;
        public string MaxTableHeightUnits = string.Empty;

        public bool UseCustomTitleText;
        public string TitleText = string.Empty;
        public bool UseSpreadsheetRowsForTitleText;
        public string TitleRowNumbers = string.Empty;
        public bool UseSpreadsheetRowsForColumnHeaderText;
        public string HeaderRowNumbers = string.Empty;

        public string TitleCustomTextTypeName = string.Empty;
        public string TitleCustomTextFontName = "Arial";
        public double TitleCustomTextFontSize = 12;
        public bool TitleCustomTextFontBold = true;
        public bool TitleCustomTextFontItalic;
        public bool TitleCustomTextFontUnderlined;
        public int TitleCustomTextFontColorR, TitleCustomTextFontColorG, TitleCustomTextFontColorB;

        public bool TitleRowsTextFontOverride;
        public string TitleRowsTextTypeName = string.Empty;
        public string TitleRowsTextFontName = "Arial";
        public double TitleRowsTextFontSize = 10;
        public bool TitleRowsTextFontBold = true;
        public bool TitleRowsTextFontItalic;
        public bool TitleRowsTextFontUnderlined;
        public int TitleRowsTextFontColorR, TitleRowsTextFontColorG, TitleRowsTextFontColorB;

        public bool HeaderTextFontOverride;
        public string HeaderTextTypeName = string.Empty;
        public string HeaderTextFontName = "Arial";
        public double HeaderTextFontSize = 10;
        public bool HeaderTextFontBold = true;
        public bool HeaderTextFontItalic;
        public bool HeaderTextFontUnderlined;
        public int HeaderTextFontColorR, HeaderTextFontColorG, HeaderTextFontColorB;

        public bool ValuesTextFontOverride;
        public string ValuesTextTypeName = string.Empty;
        public string ValuesTextFontName = "Arial";
        public double ValuesTextFontSize = 10;
        public bool ValuesTextFontBold;
        public bool ValuesTextFontItalic;
        public bool ValuesTextFontUnderlined;
        public int ValuesTextFontColorR, ValuesTextFontColorG, ValuesTextFontColorB;

        /// <summary>The defaults' file in the user's settings folder.</summary>
        internal static string GetPath() => Path.Combine(Common.GetPathToAppSettings(), "GraphicsOptions.xml");

        internal static GraphicsOptions Load() => Load(out bool loaded);

        /// <summary>The saved defaults; new defaults (loaded false) when there are none or they can't be read.</summary>
        internal static GraphicsOptions Load(out bool loaded)
        {
            loaded = false;
            string path = GetPath();
            if (!File.Exists(path)) return new GraphicsOptions();
            try
            {
                using (var reader = new StreamReader(path))
                {
                    var options = (GraphicsOptions)new XmlSerializer(typeof(GraphicsOptions)).Deserialize(reader);
                    loaded = true;
                    return options;
                }
            }
            catch (InvalidOperationException)
            {
                return new GraphicsOptions();
            }
        }

        internal void Save()
        {
            string path = GetPath();
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var writer = new StreamWriter(path))
            {
                new XmlSerializer(typeof(GraphicsOptions)).Serialize(writer, this);
            }
        }

        /// <summary>A copy through XML, so a view's options never share state with another's.</summary>
        internal GraphicsOptions Clone()
        {
            var serializer = new XmlSerializer(typeof(GraphicsOptions));
            var text = new StringWriter();
            serializer.Serialize(text, this);
            return (GraphicsOptions)serializer.Deserialize(new StringReader(text.ToString()));
        }

        internal GraphicsOptions CloneGraphicsOptions() => Clone();

        /// <summary>
        /// Row numbers from a list such as "1, 3-5" (ranges allowed), sorted and without repeats. An entry that is not a
        /// positive number or range sets the error message and is skipped.
        /// </summary>
        internal static List<int> GetSortedRowIntegers(string rowNumbers, out string errorMessage)
        {
            errorMessage = string.Empty;
            var rows = new SortedSet<int>();
            foreach (string part in (rowNumbers ?? string.Empty).Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] ends = part.Split('-');
                if (ends.Length <= 2 && int.TryParse(ends[0].Trim(), out int first) && first > 0)
                {
                    int last = first;
                    if (ends.Length == 1 || (int.TryParse(ends[1].Trim(), out last) && last >= first))
                    {
                        for (int row = first; row <= last; row++) rows.Add(row);
                        continue;
                    }
                }
                errorMessage = "\"" + part.Trim() + "\" is not a row number or a range of rows.";
            }
            return rows.ToList();
        }
    }
}
