using System;
using System.IO;
using System.Linq;
using System.Text;
using TELBEZO.Revit.SharedParametersFileTools;
using TELBEZO.Util.LoggingTools;
using Xunit;

namespace TELBEZO.Tests.SharedParametersFileTools
{
    public class SharedParametersFileTests : IDisposable
    {
        private const string Key = "SharedParametersFileTools";
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "spfile_" + Guid.NewGuid().ToString("N"));
        private readonly string _file = Path.Combine(AppContext.BaseDirectory, "Data", "SharedParametersFileTools", "SharedParameters.txt");

        public SharedParametersFileTests() => Directory.CreateDirectory(_dir);

        public void Dispose() => Directory.Delete(_dir, true);

        [Fact]
        public void AFileMadeByHandIsReadAndWrittenBackLineForLine()
        {
            SharedParametersFileFunctions functions = new SharedParametersFileFunctions(Key);
            SharedParametersFileDS data = functions.Load(_file, false, out EventLoggingDS log);

            Assert.Empty(log.Event);
            Assert.Equal("Doors", data.Group.Single().Name);
            Assert.Equal(new[] { "Fire Rating Note", "Leaf Width" }, data.Parameter.Select(p => p.Name));
            Assert.Equal("LENGTH", data.Parameter.Single(p => p.Name == "Leaf Width").DataType);
            Assert.Equal("Doors", data.Parameter[0].GroupRow.Name);

            string saved = Path.Combine(_dir, "saved.txt");
            functions.Save(data, saved, true);
            Assert.Equal(File.ReadAllLines(_file), File.ReadAllLines(saved, Encoding.Unicode));
        }

        [Fact]
        public void ARowLeavingUserModifiableEmptyIsSavedWithEveryColumnTheHeaderNames()
        {
            string file = Path.Combine(_dir, "short.txt");
            File.WriteAllText(file, File.ReadAllText(_file).Replace("\tLENGTH\t\t1\t1\t\t1", "\tLENGTH\t\t1\t1\t\t"));
            SharedParametersFileFunctions functions = new SharedParametersFileFunctions(Key);
            SharedParametersFileDS data = functions.Load(file, false, out EventLoggingDS log);

            string saved = Path.Combine(_dir, "saved.txt");
            functions.Save(data, saved, true);
            Assert.Equal(File.ReadAllLines(_file), File.ReadAllLines(saved, Encoding.Unicode));
        }

        [Fact]
        public void AParameterOfAnUndeclaredGroupIsLoggedAndLeftOut()
        {
            string file = Path.Combine(_dir, "bad.txt");
            File.WriteAllText(file, File.ReadAllText(_file).Replace("\tLENGTH\t\t1\t", "\tLENGTH\t\t7\t"));

            SharedParametersFileDS data = new SharedParametersFileFunctions(Key).Load(file, false, out EventLoggingDS log);

            Assert.Equal("Fire Rating Note", data.Parameter.Single().Name);
            Assert.Contains(log.Event, e => e.Message.Contains("Leaf Width"));
        }

        [Fact]
        public void OnlyTheLibraryKeyOpensIt()
        {
            Assert.Throws<ArgumentOutOfRangeException>(() => new SharedParametersFileFunctions("other"));
        }
    }
}
