using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TELBEZO.Products.Data;
using TELBEZO.Products.Enumerations;
using Xunit;

namespace TELBEZO.Tests.ProductsData
{
    public class ProductDeploymentDataTests
    {
        // The key the class checks for; the callers' own keys are stand-ins that it refuses.
        private const string Key = "AUTHORIZATION-KEY-PLACEHOLDER";

        // Data/ProductsData/ProductData.pdd is ProductData.json encrypted outside the program:
        // openssl enc -aes-128-cbc -K <hex of the class's key> -iv <hex of its IV>.
        private static string DataFolder => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "ProductsData");

        private static readonly Guid FreeTool = new Guid("6f1c2a3e-0000-4000-8000-0000000000a1");
        private static readonly Guid PaidTool = new Guid("6f1c2a3e-0000-4000-8000-0000000000a2");

        // A product's start reads ProductData.pdd from its folder and asks per tool whether it is free.
        [Fact]
        public void LoadsTheProductFolderFileAndTellsFreeToolsFromPaid()
        {
            var pdd = ProductDeploymentData.LoadFromProductFolder(Key, DataFolder);

            Assert.Equal("TELBEZO Test Suite", pdd.Name);
            Assert.Equal(42, pdd.LicensingId);
            Assert.True(pdd.SupportedLicensingTypes.HasFlag(LicensingType.Floating));
            Assert.False(pdd.SupportedLicensingTypes.HasFlag(LicensingType.NodeLocked));
            Assert.True(pdd.IsFree(FreeTool));
            Assert.False(pdd.IsFree(PaidTool));
            Assert.Equal("Free tool", pdd.GetDescription(FreeTool));
            var command = pdd.TryGetToolData(FreeTool).Commands.Single();
            Assert.Equal("Free.dll", command.AssemblyName);
            Assert.Equal("1.0", pdd.TryGetToolData(FreeTool).Versions.Single().Name);
        }

        [Fact]
        public void UnknownToolIsNullToTryAndAnErrorToTheOthers()
        {
            var pdd = ProductDeploymentData.LoadFromProductFolder(Key, DataFolder);
            var unknown = Guid.NewGuid();

            Assert.Null(pdd.TryGetToolData(unknown));
            Assert.Throws<KeyNotFoundException>(() => pdd.IsFree(unknown));
            Assert.Throws<KeyNotFoundException>(() => pdd.GetName(unknown));
        }

        [Fact]
        public void SavedDataLoadsBackAndIsNotPlainText()
        {
            string folder = Path.Combine(Path.GetTempPath(), "pdd-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var pdd = ProductDeploymentData.LoadFromProductFolder(Key, DataFolder);
                pdd.Name = "Saved Suite";
                Assert.True(pdd.Save(Key, Path.Combine(folder, "ProductData.pdd")));

                Assert.DoesNotContain("Saved Suite", File.ReadAllText(Path.Combine(folder, "ProductData.pdd")));
                var loaded = ProductDeploymentData.LoadFromProductFolder(Key, folder);
                Assert.Equal("Saved Suite", loaded.Name);
                Assert.True(loaded.IsFree(FreeTool));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void AWrongKeyIsRefusedBeforeTheFileIsRead()
        {
            Assert.Throws<UnauthorizedAccessException>(() => ProductDeploymentData.LoadFromProductFolder("CTLICENSING", DataFolder));
            Assert.Throws<UnauthorizedAccessException>(() => new ProductDeploymentData().Save("1798", Path.GetTempFileName()));
        }

        [Fact]
        public void AMissingOrForeignFileFailsToLoad()
        {
            string folder = Path.Combine(Path.GetTempPath(), "pdd-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var missing = Assert.Throws<Exception>(() => ProductDeploymentData.LoadFromProductFolder(Key, folder));
                Assert.StartsWith("Failed to load product deployment data", missing.Message);

                File.Copy(Path.Combine(DataFolder, "ProductData.json"), Path.Combine(folder, "ProductData.pdd"));
                Assert.Throws<Exception>(() => ProductDeploymentData.LoadFromProductFolder(Key, folder));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        // The suite install and common folders follow from the product's common folder name.
        [Theory]
        [InlineData("TELBEZO BIM RETRO", "Suite", "TELBEZO BIM RETRO Suite", "TELBEZO BIM RETRO Suite Common Files")]
        [InlineData("TELBEZO BIM Beta", "Suite", "TELBEZO BIM Beta Suite", "TELBEZO BIM Beta Suite Common Files")]
        [InlineData("TELBEZO SuperDoor", "Door", "TELBEZO BIM Suites", "TELBEZO SuperDoor Configurator Common Files")]
        [InlineData("TELBEZO CIM Beta", "Suite", "TELBEZO CIM Beta Suite", "TELBEZO CIM Beta Suite Common Files")]
        [InlineData("TELBEZO CIM Suites", "Grader", "TELBEZO CIM Suites", "Grader Common Files")]
        public void InstallAndCommonFoldersFollowTheCommonFolderName(string commonFolder, string name, string installDir, string commonDir)
        {
            var pdd = new ProductDeploymentData { CommonFolder = commonFolder, Name = name };
            string root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TELBEZO Software");

            Assert.Equal(Path.Combine(root, installDir), pdd.GetProductInstallDir());
            Assert.Equal(Path.Combine(root, installDir, commonDir), pdd.GetFullCommonFolderPath());
        }
    }
}
