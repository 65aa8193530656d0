using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using SpreadsheetGear;
using TELBEZO.CIM.PointFileConverter;
using TELBEZO.CIM.PointFileConverter.ViewModels;
using TELBEZO.Tests.Revit;
using TELBEZO.Util.LoggingTools;
using Xunit;

namespace TELBEZO.Tests.PointFileConverter
{
    /// <summary>
    /// The point file converter on a hand-made translation file and point file (Data/PointFileConverter).
    /// Its view model stops at the licence; the conversion behind it is reached through its internals.
    /// </summary>
    [Collection("Revit")]
    public class PointFileConverterTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "pointconverter_" + Guid.NewGuid().ToString("N"));

        public PointFileConverterTests()
        {
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "PointFileConverter")))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
        }

        public void Dispose() => Directory.Delete(folder, true);

        private string PathOf(string name) => Path.Combine(folder, name);

        private static string[] Descriptions(IWorkbook workbook)
        {
            IRange range = workbook.ActiveWorksheet.UsedRange;
            return Enumerable.Range(0, range.RowCount).Select(r => range[r, 4].Value as string).ToArray();
        }

        [Fact]
        public void TheConverterRefusesToStartWithoutALicence()
        {
            Exception refused = null;
            var windows = RevitTestSupport.WithWindowsClosed(() => refused = Record.Exception(() => new MainViewModel()));

            Assert.Equal("Unable to acquire license", refused.Message);
            Assert.Contains(windows, w => w.StartsWith("Point File Converter"));
        }

        [Fact]
        public void ApplyConvertsTheListedPointFilesBesideThemAndReportsMissingCodes()
        {
            MainViewModel viewModel = (MainViewModel)FormatterServices.GetUninitializedObject(typeof(MainViewModel));
            typeof(MainViewModel).GetField("<FilesToConvert>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(viewModel, new ObservableCollection<string> { PathOf("Survey.csv") });
            viewModel.TranslationFilePath = PathOf("Translation.csv");
            viewModel.ColumnToConvertPosition = 5;
            viewModel.SaveConvertedFilesToSameFolder = true;
            viewModel.IgnoreComments = true;
            viewModel.ReportMissingConversionCodes = true;
            viewModel.ConvertedFileNameSuffix = "-CONV";

            var windows = RevitTestSupport.WithWindowsClosed(() =>
                typeof(MainViewModel).GetMethod("Apply", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(viewModel, null));

            string[] lines = File.ReadAllLines(PathOf("Survey-CONV.csv"));
            Assert.Equal("1,5000.25,2000.5,100.75,EOP/CTRL", lines[0]);
            Assert.Equal("2,5010.25,2005.5,100.5,TREE;EP oak", lines[1]);
            Assert.Equal("3,5020.25,2010.5,101,BUILDING3/XX", lines[2]);
            Assert.Equal("5,5040.25,2020.5,102,WHYDRANT", lines[4]);
            Assert.Contains(windows, w => w.StartsWith("Point Converter Errors Detected"));
            Assert.Contains(windows, w => w.StartsWith("Point File Converter"));
        }

        [Fact]
        public void AMissingCodeIsLoggedOnceAndCommentsAreConvertedWhenNotIgnored()
        {
            var logger = new EventLoggingDSFunctions("test");
            var converter = new FileConverter(new TranslationFile(PathOf("Translation.csv")), 5, false, true);

            string[] descriptions = Descriptions(converter.Convert(PathOf("Survey.csv"), logger));

            Assert.Equal("TREE;EOP/oak", descriptions[1]);
            Assert.Equal("XX", descriptions[3]);
            Assert.Null(descriptions[5]);
            Assert.Equal(new[] { "The translation file has no conversion code for \"XX\".", "The translation file has no conversion code for \"oak\"." },
                logger.EventLoggingDS.Event.Select(e => e.Message).OrderByDescending(m => m.Contains("XX")).ToArray());
        }

        [Fact]
        public void EachKindTheAddFilesDialogOffersIsConvertedAndATranslationFileNeedsCodes()
        {
            // Workbooks (Survey.xls made by hand, the .xlsx saved here) and tab-delimited text
            IWorkbook survey = Factory.GetWorkbook(PathOf("Survey.csv"));
            survey.SaveAs(PathOf("Survey.xlsx"), FileFormat.OpenXMLWorkbook);
            survey.SaveAs(PathOf("Survey.txt"), FileFormat.Text);
            File.Copy(PathOf("Survey.csv"), PathOf("Survey.dat"));
            File.WriteAllText(PathOf("Empty.csv"), "Old Code,New Code\r\n");
            var converter = new FileConverter(new TranslationFile(PathOf("Translation.csv")), 5, true, true);

            foreach (string kind in new[] { "Survey.xls", "Survey.xlsx", "Survey.txt" })
                Assert.Equal(new[] { "EOP/CTRL", "TREE;EP oak", "BUILDING3/XX", "XX", "WHYDRANT", null }, Descriptions(converter.Convert(PathOf(kind), new EventLoggingDSFunctions("test"))));
            Exception other = Assert.Throws<Exception>(() => converter.Convert(PathOf("Survey.dat"), new EventLoggingDSFunctions("test")));
            Exception noCodes = Assert.Throws<Exception>(() => new TranslationFile(PathOf("Empty.csv")));

            Assert.Equal("\"Survey.dat\" is not a point file (.csv, .txt, .xls, .xlsb, .xlsm or .xlsx).", other.Message);
            Assert.Contains("holds no conversion codes", noCodes.Message);
        }

        [Fact]
        public void TheWindowsValuesAreSavedWhenItClosesAndLoadedAtTheNextStart()
        {
            var closing = (MainViewModel)FormatterServices.GetUninitializedObject(typeof(MainViewModel));
            closing.TranslationFilePath = PathOf("Translation.csv");
            closing.ColumnToConvertPosition = 3;
            closing.SaveConvertedFilesToSpecifiedFolder = true;
            closing.SaveToFolderPath = folder;
            closing.ConvertedFileNameSuffix = " ";
            var starting = (MainViewModel)FormatterServices.GetUninitializedObject(typeof(MainViewModel));
            try
            {
                closing.SaveValuesToSettings();
                starting.LoadValuesFromSettings();
            }
            finally
            {
                TELBEZO.CIM.PointFileConverter.Properties.Settings.Default.Reset();
            }

            Assert.Equal(new object[] { PathOf("Translation.csv"), 3, true, folder, "-CONV" }, new object[] { starting.TranslationFilePath,
                starting.ColumnToConvertPosition, starting.SaveConvertedFilesToSpecifiedFolder, starting.SaveToFolderPath, starting.ConvertedFileNameSuffix });
        }

        [Fact]
        public void EachBindingOfTheMainWindowNamesAViewModelMember()
        {
            string xaml = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "080_TELBEZOCIMPointFileConverter", "src", "MainWindow.xaml"));

            string[] paths = Regex.Matches(xaml, @"\{Binding (\w+)").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();

            Assert.Equal(20, paths.Length);
            Assert.All(paths, path => Assert.NotNull(typeof(MainViewModel).GetProperty(path)));
        }

        [Fact]
        public void TabDelimitedOutputGoesToTheChosenFolderWithPrefixAndSuffix()
        {
            Directory.CreateDirectory(PathOf("out"));
            var workbook = new FileConverter(new TranslationFile(PathOf("Translation.csv")), 5, true, false).Convert(PathOf("Survey.csv"), new EventLoggingDSFunctions("test"));

            new FileSaver(false, PathOf("out"), "NEW-", "", FileFormat.Text).Save(PathOf("Survey.csv"), workbook);

            Assert.Equal("1\t5000.25\t2000.5\t100.75\tEOP/CTRL", File.ReadAllLines(Path.Combine(folder, "out", "NEW-Survey.txt"))[0]);
        }
    }
}
