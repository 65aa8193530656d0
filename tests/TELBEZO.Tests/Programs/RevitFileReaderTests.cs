using System;
using System.IO;
using System.Linq;
using TELBEZO.Revit.FileReader;
using Xunit;

namespace TELBEZO.Tests.Programs
{
    public class RevitFileReaderTests
    {
        // The expected authorization key is a hidden string; its stand-in text is "0"
        private readonly RevitFileReadingFunctions _reader = new RevitFileReadingFunctions("0");

        [Fact]
        public void ReadsTheFileInformationAndPreviewOfAHandMadeModel()
        {
            // Sample.rvt: a compound file whose file-information stream is named by its stand-in "1552"
            RevitFileDS.RevitFileRow row = _reader.GetRevitFileInfo(ProgramRunner.DataFile("Sample.rvt"));

            Assert.True(row.IsFileReadingErrorInformationNull());
            Assert.Equal(DocumentType.Project, row.DocumentTypeEnum);
            Assert.Equal(2019m, row.RevitVersionAsDecimal);
            Assert.Equal("20180216_1515(x64)", row.RevitBuild);
            Assert.Equal("/models/Sample.rvt", row.LastSavedPath);
            Assert.Equal("alice", row.Author);
            Assert.Equal(1, row.OpenWorksetDefault);
            Assert.NotEmpty(row.PreviewImage);
            string centralPath;
            Assert.True(_reader.IsLocalFileFromACentralProjectFile(row, out centralPath));
            Assert.Equal("/models/Sample.rvt", centralPath);
            Assert.False(_reader.IsSingleUserProjectFile(row));
        }

        [Fact]
        public void ReadsTheWorksharedRecordOfACentralModel_AndKeepsThePreviewAsPng()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string tower = Path.Combine(Directory.CreateDirectory(folder).FullName, "Tower.rvt");
            byte[] png;
            using (var ms = new MemoryStream())
            {
                new System.Drawing.Bitmap(2, 2).Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                png = ms.ToArray();
            }
            using (OpenMcdf.RootStorage root = OpenMcdf.RootStorage.Create(tower))
            {
                byte[] info = System.Text.Encoding.Unicode.GetBytes("Workshared: Central\0CentralPath: /models/Tower.rvt\0");
                using (Stream stream = root.CreateStream("1552")) stream.Write(info, 0, info.Length);
                using (Stream stream = root.CreateStream("THUMBNAIL")) stream.Write(new byte[] { 1, 2, 3, 4 }.Concat(png).ToArray(), 0, png.Length + 4);
            }
            try
            {
                RevitFileDS.RevitFileRow row = _reader.GetRevitFileInfo(tower);

                Assert.Equal(WorkSharingMode.Central, row.WorkSharingModeEnum);
                Assert.True(row.IsCentralFile);
                Assert.Equal(png.Take(8), row.PreviewImage.Take(8));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void RefusesAWrongKeyAndFilesThatAreNoRevitModels()
        {
            Assert.Throws<ArgumentOutOfRangeException>(() => new RevitFileReadingFunctions("FILE_READER_AUTHORIZATION_KEY_PLACEHOLDER"));

            string text = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".rvt");
            File.WriteAllText(text, "not a compound file");
            try
            {
                Exception ex = Assert.Throws<Exception>(() => _reader.GetRevitFileInfo(text));
                Assert.Contains("not structured storage file", ex.Message);
                Assert.Throws<Exception>(() => _reader.IsCentralProjectFile(text + ".txt"));
            }
            finally
            {
                File.Delete(text);
            }
        }
    }
}
