using System;
using System.IO;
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
