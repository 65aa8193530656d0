using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using TELBEZO.Util.CompressionTools;
using Xunit;

namespace TELBEZO.Tests.CompressionTools
{
    public class CompressionFunctionsTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "utils_zip_" + Guid.NewGuid().ToString("N"));

        public CompressionFunctionsTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private List<string> MakeFolder(string name)
        {
            string folder = Directory.CreateDirectory(Path.Combine(_dir, name)).FullName;
            File.WriteAllText(Path.Combine(folder, "data.xml"), "<SuitesDataDS><Schema Version=\"3\" /></SuitesDataDS>");
            File.WriteAllText(Path.Combine(folder, "version.txt"), "3");
            File.WriteAllBytes(Path.Combine(folder, "blob.bin"), Enumerable.Range(0, 5000).Select(i => (byte)(i * 7)).ToArray());
            return Directory.GetFiles(folder).ToList();
        }

        [Fact]
        public void FolderRoundTripsThroughAPasswordedArchive()
        {
            List<string> files = MakeFolder("in");
            string archive = Path.Combine(_dir, "out", "suites.dat");
            CompressionFunctions functions = new CompressionFunctions("key");

            functions.CompressFiles(archive, true, files, "archive-password");
            List<string> extracted = new CompressionFunctions("key").UncompressAllFiles(archive, Path.Combine(_dir, "extract"), "archive-password");

            Assert.Equal(files.Select(Path.GetFileName).OrderBy(f => f), extracted.Select(Path.GetFileName).OrderBy(f => f));
            foreach (string file in files)
            {
                Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Path.Combine(_dir, "extract", Path.GetFileName(file))));
            }
            Assert.ThrowsAny<CryptographicException>(() => functions.UncompressAllFiles(archive, Path.Combine(_dir, "wrong"), "other"));
        }

        [Fact]
        public void AddingToAnArchiveReplacesOnlyTheSameNamedEntry()
        {
            List<string> files = MakeFolder("in");
            string archive = Path.Combine(_dir, "plain.zip");
            CompressionFunctions functions = new CompressionFunctions("key");
            functions.CompressFiles(archive, true, files);
            File.WriteAllText(files.Single(f => f.EndsWith("version.txt")), "4");

            functions.CompressFiles(archive, false, files.Where(f => f.EndsWith("version.txt")).ToList());
            List<string> extracted = functions.UncompressAllFiles(archive, Path.Combine(_dir, "extract"), "");

            Assert.Equal(3, extracted.Count);
            Assert.Equal("4", File.ReadAllText(extracted.Single(f => f.EndsWith("version.txt"))));

            functions.CompressFiles(archive, true, files.Where(f => f.EndsWith("blob.bin")).ToList());
            Assert.Single(functions.UncompressAllFiles(archive, Path.Combine(_dir, "extract2")));
        }

        [Fact]
        public void StringsUncompressOnlyWithTheKeyTheyWereCompressedWith()
        {
            string xml = string.Concat(Enumerable.Repeat("<PipePlannerTemplate><PartsGridWidth>250</PartsGridWidth></PipePlannerTemplate>", 50));
            CompressionFunctions functions = new CompressionFunctions("settings-key");

            string compressed = functions.CompressString(xml, true);
            byte[] bytes = functions.CompressStringToBytes(xml);

            Assert.True(compressed.Length < xml.Length);
            Assert.Equal(xml, new CompressionFunctions("settings-key").UncompressString(compressed));
            Assert.Equal(xml, functions.UncompressStringFromBytes(bytes));
            Assert.ThrowsAny<Exception>(() => new CompressionFunctions("other-key").UncompressString(compressed));
        }
    }
}
