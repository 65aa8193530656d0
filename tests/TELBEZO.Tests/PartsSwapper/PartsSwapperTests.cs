using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Newtonsoft.Json.Linq;
using TELBEZO.CIM.PartsSwapper;
using TELBEZO.Products.Data;
using TELBEZO.Tests.Acad;
using Xunit;

namespace TELBEZO.Tests.PartsSwapper
{
    /// <summary>TELBEZO_PartsSwapper and the window command, on a stand-in network (MH-1, P-1, MH-2, P-2, MH-3) whose
    /// parts list offers PVC and concrete pipes and concentric and eccentric manholes.</summary>
    [Collection("Acad")]
    public class PartsSwapperTests
    {
        private const string AddIn = "130_TELBEZOCIMPartsSwapper/bin/Debug/TELBEZO.CIM.PartsSwapper.dll";
        private const string Drawing = "../PartsSwapper/network.json";

        private static Part Get(AcadSession s, long handle) =>
            (Part)s.Document.Database.GetObjectId(false, new Handle(handle), 0).GetObject(OpenMode.ForRead);

        [Fact]
        public void HostRunsTheSwap_ThePipeTakesTheTemplatesTypeAndItsPartsListData_AndIsReconnected()
        {
            var (text, saved) = AcadHostRun.Run(AddIn, "TELBEZO_PartsSwapper", "PartsSwapper/network.json", "111", "110");

            Assert.Contains("Select objects: 110", text);
            JToken pipe = JObject.Parse(saved)["Objects"].Single(o => (long)o["Handle"] == 110);
            Assert.Equal("Concrete Pipe", (string)pipe["Description"]);
            Assert.Equal("450 mm Concrete", (string)pipe["PartSizeName"]);
            Assert.Equal(0.45, (double)pipe["InnerDiameterOrWidth"]);
            Assert.True((bool)pipe["ConnectToCorridor"]);
            Assert.All(pipe["PartData"]["Fields"], f => Assert.StartsWith("concrete", (string)f["Value"]));
        }

        [Fact]
        public void HostRunsTheWindowCommand_WhichEndsAtTheLicenceRefusalInTheWindowsConstructor()
        {
            var (text, _) = AcadHostRun.Run(AddIn, "PARTSSWAPPER", "PartsSwapper/network.json", "dialog: OK", "dialog: OK", "dialog: OK");

            Assert.Contains("The serial number for product 130 is not valid.", text);
            Assert.Contains("Current user doesn't have any license for this product.", text);
        }

        /// <summary>An error report (the licence check's, say) gives the host's version in its version slot, and the product's name as the command's.</summary>
        [Fact]
        public void AnErrorReportGivesTheHostVersion()
        {
            FieldInfo data = typeof(Common).GetField("productDeploymentData", BindingFlags.Static | BindingFlags.NonPublic);
            data.SetValue(null, new ProductDeploymentData { Tools = new List<ToolData> { new ToolData { Id = Common.ProductId, Description = "Parts Swapper" } } });
            try
            {
                using (var s = new AcadSession(Drawing, "dialog: OK"))
                {
                    Common.Initialize();
                    Common.HandleException(new Exception("No licence."), "License Check Error:", null);

                    Assert.Contains("Revit version number: 25.0", s.Dialogs.Single());
                    Assert.Contains("Command name: Parts Swapper", s.Dialogs.Single());
                }
            }
            finally
            {
                data.SetValue(null, null);
            }
        }

        /// <summary>The structure's record has both shape-code fields, which every swap copies, or only one of them
        /// (both the manhole's and its new type's record lack the other), which is copied alone. A pipe picked with it,
        /// which no part of its parts list can replace by the manhole template, keeps its description and corridor connection.</summary>
        [Theory]
        [InlineData("")]
        [InlineData("TELBEZO-OPERATIONAL-SHAPE-CODE")]
        [InlineData("TELBEZO-SHAPE-CODE")]
        public void AStructureSwap_CopiesTheStructureFieldsOfItsNewType(string missingField)
        {
            using (var s = new AcadSession(Drawing, "101", "100 110"))
            {
                Get(s, 24).PartData.RecordFields.RemoveAll(f => f.Name == missingField);
                Get(s, 100).PartData.RecordFields.RemoveAll(f => f.Name == missingField);

                new MainForm().TELBEZO_PartsSwapper();

                var manhole = (Structure)Get(s, 100);
                Assert.Empty(s.Dialogs);
                Assert.Equal(1.5, manhole.InnerDiameterOrWidth);
                Assert.All(manhole.PartData.RecordFields, f => Assert.StartsWith("eccentric", (string)f.FieldValue));
                var pipe = Get(s, 110);
                Assert.Equal("PVC Pipe", pipe.Description);
                Assert.True(pipe.ConnectToCorridor);
            }
        }

        /// <summary>No template picked, or a template and then nothing selected: the command ends and changes nothing.</summary>
        [Theory]
        [InlineData("CANCEL")]
        [InlineData("111|")]
        public void WithoutATemplateOrASelection_NothingChanges(string answers)
        {
            using (var s = new AcadSession(Drawing, answers.Split('|')))
            {
                new MainForm().TELBEZO_PartsSwapper();

                var pipe = Get(s, 110);
                Assert.Empty(s.Dialogs);
                Assert.Equal("PVC Pipe", pipe.Description);
                Assert.Equal("300 mm PVC", pipe.PartSizeName);
                Assert.True(pipe.ConnectToCorridor);
            }
        }
    }
}
