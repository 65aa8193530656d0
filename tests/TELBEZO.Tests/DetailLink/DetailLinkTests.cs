using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Products.Data;
using TELBEZO.Products.Enumerations;
using TELBEZO.RET.DetailLink;
using TELBEZO.Tests.Revit;
using Xunit;

namespace TELBEZO.Tests.DetailLink
{
    /// <summary>
    /// DetailLink on a stand-in document: its command, created from the product data's class name as the
    /// suite's button does, up to the licence refusal; then the context checks and the view-type lookup.
    /// </summary>
    [Collection("Revit")]
    public class DetailLinkTests
    {
        private const string CommandClass = "TELBEZO.RET.DetailLink.Command";

        public DetailLinkTests()
        {
            // The suite's product data, with DetailLink under the tool id its Common names.
            ProductDeploymentData data = RevitTestSupport.SuiteData();
            data.Tools.Add(new ToolData
            {
                Id = Common.ProductGuid, Name = "TELBEZO RET DetailLink", Description = "DetailLink", UsageType = UsageType.Paid,
                Commands = new List<CommandData> { new CommandData { Name = "DetailLink", ShortName = "DetailLink", AssemblyName = "TELBEZO.RET.DetailLink.dll", ClassName = CommandClass } },
                Applications = new List<ApplicationData> { new ApplicationData { Name = "DetailLink", AssemblyName = "TELBEZO.RET.DetailLink.dll", ClassName = "TELBEZO.RET.DetailLink.App" } }
            });
            data.Save(RevitTestSupport.DataKey, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProductData.pdd"));
        }

        private static UIApplication Session(string revitVersion)
        {
            UIApplication session = new UIApplication(new Autodesk.Revit.ApplicationServices.Application(revitVersion));
            string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "DetailLink", "Details.json"), copy);
            session.OpenAndActivateDocument(copy);
            return session;
        }

        [Fact]
        public void CommandStopsAtTheLicenceRefusal()
        {
            UIApplication session = Session("2019");
            IExternalCommand command = (IExternalCommand)typeof(Common).Assembly.CreateInstance(CommandClass);
            string message = string.Empty;
            Result result = Result.Succeeded;

            List<string> windows = RevitTestSupport.WithWindowsClosed(() => result = command.Execute(new ExternalCommandData(session), ref message, new ElementSet()));

            Assert.Equal(Result.Cancelled, result);
            Assert.Contains(windows, w => w.Contains("Whilst you were Error getting product licensing") && w.Contains("Invalid Function invoked."));
            Assert.Contains(windows, w => w.Contains("Command name: TELBEZO RET DetailLinkNL") && w.Contains("Note: Monthly Revit User Licenses are required to use Suite"));
        }

        [Fact]
        public void WithoutItsToolInTheProductData_TheCommandStillShowsTheErrorAndCancels()
        {
            // The suite's product data without DetailLink's tool: the product-name lookup of the error dialog fails.
            FieldInfo productData = typeof(Common).GetField("_pdd", BindingFlags.NonPublic | BindingFlags.Static);
            productData.SetValue(null, RevitTestSupport.SuiteData());
            try
            {
                IExternalCommand command = (IExternalCommand)typeof(Common).Assembly.CreateInstance(CommandClass);
                string message = string.Empty;
                Result result = Result.Succeeded;

                List<string> windows = RevitTestSupport.WithWindowsClosed(() => result = command.Execute(new ExternalCommandData(Session("2019")), ref message, new ElementSet()));

                Assert.Equal(Result.Cancelled, result);
                Assert.Contains(windows, w => w.Contains("Whilst you were running DetailLink") && w.Contains("Note: Monthly Revit User Licenses are required to use Suite"));
            }
            finally
            {
                productData.SetValue(null, null);
            }
        }

        [Theory]
        [InlineData(false, false, "2019", "Internal error application is missing the current Revit command data")]
        [InlineData(true, true, "2019", "This DetailLink program cannot be run in a family document, please open a project document.")]
        [InlineData(true, false, "22", "This version of DetailLink is only designed to work with Revit 2019.")]
        public void TheRevitContextIsCheckedInTurn(bool withCommandData, bool familyDocument, string revitVersion, string expected)
        {
            UIApplication session = Session(revitVersion);
            session.ActiveUIDocument.Document.IsFamilyDocument = familyDocument;
            Common.SetCommandData(withCommandData ? new ExternalCommandData(session) : null);
            Common.SetRevitVersionNumber(revitVersion);

            Exception refused = Assert.ThrowsAny<Exception>(() => Common.ValidateRevitContext());

            Assert.Equal(expected, refused.Message);
        }

        [Fact]
        public void TheFirstViewTypeOfTheFamilyIsFound()
        {
            Common.SetCommandData(new ExternalCommandData(Session("2019")));

            Assert.Equal(31, Common.FindViewFamilyTypeId(ViewFamily.Drafting).IntegerValue);
            Assert.Equal(-1, Common.FindViewFamilyTypeId(ViewFamily.Legend).IntegerValue);
        }
    }
}
