using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.PipePlanner;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using NetworkType = TELBEZO.CIM.PipePlanner.Enums.NetworkType;
using TELBEZO.Tests.Acad;
using Xunit;

namespace TELBEZO.Tests.PipePlanner
{
    /// <summary>
    /// PIPESEDIT and PIPESIMPORT: started through the host example, then the steps behind the windows (which Mono
    /// can't load) on a stand-in storm network (MH-1, P-1, MH-2, P-2, MH-3; the drawing in meters).
    /// </summary>
    [Collection("Acad")]
    public class PipePlannerTests
    {
        private const string Drawing = "../PipeDesigner/network.json";

        /// <summary>Opens the drawing with the planner's settings in memory (the settings file lives in the add-in's folder) and its units read.</summary>
        private static AcadSession Open(params string[] script)
        {
            typeof(UserSettings).GetField("defaultInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new UserSettings());
            var s = new AcadSession(Drawing, script);
            Common.CivilDocument = CivilApplication.ActiveDocument;
            Common.ACADDocument = s.Document;
            return s;
        }

        private static void ShowUnits(LinearUnitType elevation, LinearUnitType distance)
        {
            var ambient = CivilApplication.ActiveDocument.Settings.DrawingSettings.AmbientSettings;
            ambient.Elevation.Unit.Value = elevation;
            ambient.Distance.Unit.Value = distance;
            PropUnitConverter.SetUnit();
        }

        private static T Get<T>(AcadSession s, long handle) where T : DBObject =>
            (T)s.Document.Database.GetObjectId(false, new Handle(handle), 0).GetObject(OpenMode.ForRead);

        private static PartAttribute Attribute(string name) => Common.allPipePlannerAttributes.First(a => a.Name == name);

        /// <summary>The parts and attributes as the edit window's view model reads them.</summary>
        private static List<PipeNetworkPart> ReadParts(AcadSession s)
        {
            Common.allPipePlannerAttributes = AttributeUtility.GetPartAttributes(Common.CivilDocument, s.Document);
            return PipeNetworkUtility.GetAllNetworkParts(Common.CivilDocument, s.Document);
        }

        /// <summary>Sets an attribute's value on a part as the sheet's Apply and the import do (one transaction).</summary>
        private static bool Write(AcadSession s, long handle, string attribute, string value)
        {
            using (var transaction = s.Document.Database.TransactionManager.StartTransaction())
            {
                var part = PipeNetworkUtility.GetDbObjectFromHandleWriteMode(handle, s.Document, transaction);
                bool written = AttributeUtility.SetAttributeValue(part, Common.CivilDocument, s.Document, transaction, Attribute(attribute), value);
                transaction.Commit();
                return written;
            }
        }

        private static string Read(AcadSession s, long handle, string attribute)
        {
            using (var transaction = s.Document.Database.TransactionManager.StartTransaction())
            {
                return AttributeUtility.GetAttributeValue(Attribute(attribute), PipeNetworkUtility.GetDbObjectFromHandleReadMode(handle, s.Document, transaction), transaction, s.Document);
            }
        }

        [Theory]
        [InlineData("PIPESEDIT")]
        [InlineData("PIPESIMPORT")]
        public void HostRunsEachCommand_WhichStopsWhereMonoCantLoadItsWindow(string command)
        {
            var (text, saved) = AcadHostRun.Run("136_TELBEZOCIMPipePlanner/bin/Debug/TELBEZO.CIM.PipePlanner.dll", command,
                "PipeDesigner/network.json", "dialog: OK", "dialog: OK");

            Assert.Contains("Exception in TELBEZO.CIM.PipePlanner.Commands.Initialize: The authorization key is invalid.", text);
            Assert.Contains("Command: " + command, text);
            Assert.Contains("Could not load file or assembly 'PresentationFramework", text);
            Assert.Contains("\"Name\": \"P-1\"", saved);
        }

        /// <summary>The commands' sign-in check (ValidateEnvironment) refuses the add-in's key.</summary>
        [Fact]
        public void SignInCheck_RefusesTheAddInsKey()
        {
            var refused = Assert.Throws<Exception>(() => TELBEZO.C3D.Shared.Authenticator.Authentication(TELBEZO.API.CIM.Commands.Lib.Common.ProductKey()));

            Assert.Equal("Powered by TELBEZO.", refused.Message);
        }

        /// <summary>
        /// The networks' parts are read with the attributes the sheet offers as properties; each part's row takes the
        /// values of its own part, matched by the property's name.
        /// </summary>
        [Fact]
        public void Parts_AreReadIntoAttributeValues_AndEachPropertyRowTakesItsOwnPartsValue()
        {
            using (var s = Open())
            {
                ShowUnits(LinearUnitType.Meter, LinearUnitType.Meter);
                var parts = ReadParts(s);

                Assert.Equal("Storm", PipeNetworkUtility.GetNetworks(Common.CivilDocument, s.Document).Single().Name);
                Assert.Equal(new[] { "P-1", "P-2", "MH-1", "MH-2", "MH-3" }, parts.Select(p => p.Name));
                Assert.Equal(new[] { NetworkType.Pipe, NetworkType.Pipe, NetworkType.Structure, NetworkType.Structure, NetworkType.Structure }, parts.Select(p => p.Type).ToArray());

                var start = Attribute("XX_PP_START_ELEVATION").ToPropertyItem();
                var rim = Attribute("XX_PP_RIM_ELEVATION").ToPropertyItem();
                var values = AttributeUtility.GetAttributeValues(parts, Common.allPipePlannerAttributes.Where(a => a.Id == start.Id || a.Id == rim.Id), s.Document);
                string Value(long part, PropertyItem item) => values.Single(v => v.Handle == part && v.PartPropertyName == item.MapName).Value;

                Assert.Equal(NetworkType.Pipe, start.Type);
                Assert.Equal(100.3, double.Parse(Value(110, start)), 6);
                Assert.Equal(99.95, double.Parse(Value(111, start)), 6);
                Assert.Equal(104, double.Parse(Value(101, rim)), 6);
                Assert.Equal(string.Empty, Value(101, start));
                // The pipe rule's parameters are offered as properties too (P-2 overrides its rule).
                Assert.Equal("3.5", Read(s, 111, "Minimum Cover"));
            }
        }

        /// <summary>Values show in the drawing's ambient units and are typed in them: elevations and lengths in feet on a drawing in meters.</summary>
        [Fact]
        public void Units_ShowValuesInTheAmbientUnits_AndTakeTypedValuesBackIntoTheDrawingsUnit()
        {
            using (var s = Open())
            {
                ShowUnits(LinearUnitType.Foot, LinearUnitType.Foot);
                ReadParts(s);

                Assert.Equal(100.3 / 0.3048, double.Parse(Read(s, 110, "XX_PP_START_ELEVATION")), 6);
                Assert.Equal(50 / 0.3048, double.Parse(Read(s, 110, "XX_PP_PLAN_LENGTH")), 6);
                Assert.Equal(105 / 0.3048, double.Parse(Read(s, 100, "XX_PP_RIM_ELEVATION")), 6);

                Assert.True(Write(s, 110, "XX_PP_START_ELEVATION", "330"));

                Assert.Equal(330 * 0.3048, Get<Pipe>(s, 110).StartPoint.Z, 6);
            }
        }

        /// <summary>Values show in centimetres where the ambient unit is the centimeter (its name singular, as the drawing gives it).</summary>
        [Fact]
        public void Units_ShowValuesInCentimetres()
        {
            using (var s = Open())
            {
                ShowUnits(LinearUnitType.Centimeter, LinearUnitType.Centimeter);
                ReadParts(s);

                Assert.Equal(5000, double.Parse(Read(s, 110, "XX_PP_PLAN_LENGTH")), 6);
            }
        }

        /// <summary>The sheet's edits go into the parts: an invert, a name, a rule parameter; a read-only value is refused.</summary>
        [Fact]
        public void Edits_AreWrittenBackIntoThePartsAndTheirRules()
        {
            using (var s = Open())
            {
                ShowUnits(LinearUnitType.Meter, LinearUnitType.Meter);
                ReadParts(s);

                Assert.True(Write(s, 111, "XX_PP_END_ELEVATION", "99.5"));
                Assert.True(Write(s, 101, "XX_PP_PART_NAME", "MH-20"));
                Assert.True(Write(s, 111, "Minimum Cover", "2.5"));

                Assert.Equal(99.5, Get<Pipe>(s, 111).EndPoint.Z, 6);
                Assert.Equal("MH-20", Read(s, 101, "XX_PP_PART_NAME"));
                Assert.Equal("2.5", Read(s, 111, "Minimum Cover"));
                Assert.False(Write(s, 110, "XX_PP_PIPE_LENGTH", "12"));
                Assert.Equal(50, double.Parse(Read(s, 110, "XX_PP_PLAN_LENGTH")), 6);
            }
        }

        /// <summary>A hydraulic limit typed as text that is no number is refused and the value kept.</summary>
        [Theory]
        [InlineData("XX_PP_MAXIMUM_VELOCITY")]
        [InlineData("XX_PP_MINIMUM_VELOCITY")]
        [InlineData("XX_PP_MAXIMUM_CAPACITY")]
        [InlineData("XX_PP_MINIMUM_CAPACITY")]
        public void HydraulicLimit_TypedAsText_IsRefusedAndKept(string attribute)
        {
            using (var s = Open())
            {
                ReadParts(s);
                Assert.True(Write(s, 110, attribute, "2.5"));
                Assert.False(Write(s, 110, attribute, "fast"));
                Assert.Equal(2.5, double.Parse(Read(s, 110, attribute)), 6);
            }
        }

        /// <summary>
        /// The planner's own values live in the part's XData (application TELBEZO_PIPEPLANNER), as JSON in strings of at
        /// most 255 characters, so a long remark spans several; they survive a save and a reopening, and the record's
        /// hash follows its values.
        /// </summary>
        [Fact]
        public void XData_KeepsThePlannersValues_InStringsOfAtMost255_AcrossASave()
        {
            string saved = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
            try
            {
                string remark = new string('r', 600);
                using (var s = Open())
                {
                    ShowUnits(LinearUnitType.Meter, LinearUnitType.Meter);
                    ReadParts(s);

                    Assert.True(Write(s, 110, "XX_PP_REMARK", remark));

                    var strings = Get<Pipe>(s, 110).GetXDataForApplication(TELBEZOPipePlannerXData.ApplicationName).AsArray()
                        .Where(v => v.TypeCode == (short)DxfCode.ExtendedDataAsciiString).Select(v => (string)v.Value).ToList();
                    Assert.True(strings.Count >= 3);
                    Assert.All(strings, text => Assert.True(text.Length <= 255));
                    Assert.False(string.IsNullOrEmpty(TELBEZOPipePlannerXData.Get(Get<Pipe>(s, 110)).HashCode));
                    s.Document.Database.SaveAs(saved, DwgVersion.Current);
                }

                var database = new Database(false, true);
                database.ReadDwgFile(saved, FileShare.Read, true, null);
                using (var transaction = database.TransactionManager.StartTransaction())
                {
                    var pipe = transaction.GetObject(database.GetObjectId(false, new Handle(110), 0), OpenMode.ForRead);
                    var other = transaction.GetObject(database.GetObjectId(false, new Handle(111), 0), OpenMode.ForRead);

                    Assert.Equal(remark, TELBEZOPipePlannerXData.Get(pipe).Remark);
                    Assert.Equal(string.Empty, TELBEZOPipePlannerXData.Get(other).Remark);
                    Assert.NotEqual(TELBEZOPipePlannerXData.Get(pipe).HashCode, TELBEZOPipePlannerXData.Get(other).HashCode);
                }
            }
            finally
            {
                File.Delete(saved);
            }
        }

        /// <summary>
        /// Depths along a pipe are its surface's ground less the invert line (the pipe's slope a rise over run), one
        /// sample every 10 m; the depth bands reach past the deepest sample though the range is no multiple of the interval.
        /// </summary>
        [Fact]
        public void PipeDepths_FollowTheInvertLine_AndTheDepthBandsCoverTheDeepestSample()
        {
            using (var s = Open())
            {
                ShowUnits(LinearUnitType.Meter, LinearUnitType.Meter);
                var pipes = ReadParts(s).Where(p => p.Type == NetworkType.Pipe).ToList();
                UserSettings.Default.RangeInterval = 0.75;

                var bands = PartAttribute.GetCalculatedAttributes(pipes, s.Document, 1000, Common.allPipePlannerAttributes);

                // P-1's invert runs from 100.15 down 0.25 over 50 m; the sample at 40 m is 0.2 below its start.
                Assert.Equal(Get<TinSurface>(s, 20).FindElevationAtXY(40, 25) - 99.95, (double)pipes[0].lstPipeDepthsAtInterval[4], 6);
                Assert.True(bands.Max(b => b.EndRange) >= pipes.SelectMany(p => p.lstPipeDepthsAtInterval).Max());
            }
        }

        /// <summary>
        /// Each depth band of a pipe holds one value, its length in the band; depths to the crown of a box pipe (wider
        /// than high) are taken from its invert plus its inner height.
        /// </summary>
        [Fact]
        public void DepthBands_HoldOneValuePerPipe_AndCrownDepthsUseTheInnerHeight()
        {
            using (var s = Open())
            {
                ShowUnits(LinearUnitType.Meter, LinearUnitType.Meter);
                var pipes = ReadParts(s).Where(p => p.Type == NetworkType.Pipe).ToList();
                var bands = PartAttribute.GetCalculatedAttributes(pipes, s.Document, 1000, Common.allPipePlannerAttributes);

                var values = AttributeUtility.GetAttributeValues(pipes, bands, s.Document);
                Assert.Contains(values, v => v.Value != string.Empty);
                Assert.All(values.GroupBy(v => new { v.PartId, v.AttributeId }), g => Assert.Single(g));

                using (var transaction = s.Document.Database.TransactionManager.StartTransaction())
                {
                    ((Pipe)transaction.GetObject(s.Document.Database.GetObjectId(false, new Handle(110), 0), OpenMode.ForWrite)).InnerDiameterOrWidth = 1.2;
                    transaction.Commit();
                }
                UserSettings.Default.Measurement = Measurement.Crown;
                PartAttribute.GetCalculatedAttributes(pipes, s.Document, 1000, Common.allPipePlannerAttributes);

                Assert.Equal(Get<TinSurface>(s, 20).FindElevationAtXY(40, 25) - 99.95 - 0.3, (double)pipes[0].lstPipeDepthsAtInterval[4], 6);
            }
        }

        /// <summary>A sheet whose header holds the same text three times is read with a column for each.</summary>
        [Fact]
        public void SheetWithAHeaderThreeTimes_IsReadWithAColumnForEach()
        {
            var sheet = SpreadsheetGear.Factory.GetWorkbook().Worksheets[0];
            for (int c = 0; c < 3; c++)
            {
                sheet.Cells[0, c].Value = "Depth";
                sheet.Cells[1, c].Value = c;
            }

            var table = ExcelOperations.RangeToDataTable(sheet.UsedRange, new List<PropertyItem>(), SpreadsheetGear.Data.GetDataFlags.None);

            Assert.Equal(new[] { "Depth", "Depth1", "Depth2" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
        }

        /// <summary>The pipe-in and pipe-out attributes made for the structures' pipes each get an id of their own.</summary>
        [Fact]
        public void PipeInOutAttributes_EachGetAnIdOfTheirOwn()
        {
            using (var s = Open())
            {
                var attributes = AttributeUtility.GetPartAttributes(Common.CivilDocument, s.Document);
                var inOut = AttributeUtility.GetAllAttributesForPipeInAndOut(attributes, Common.CivilDocument, s.Document);

                Assert.NotEmpty(inOut);
                Assert.Equal(attributes.Count + inOut.Count, attributes.Concat(inOut).Select(a => a.Id).Distinct().Count());
            }
        }

        /// <summary>Text sorts by its digit runs as numbers, a serial number longer than ten digits among them.</summary>
        [Fact]
        public void TextSort_ComparesDigitRunsOfAnyLength()
        {
            Assert.Equal(new[] { "SN2", "SN10", "SN12345678901" },
                new[] { "SN12345678901", "SN10", "SN2" }.OrderBy(x => x, new Extensions.AlphanumComparator<string>()));
        }

        /// <summary>An area typed in square metres goes into a metric drawing's square feet as 10.764 of them.</summary>
        [Fact]
        public void AreaInSquareMetres_IsTakenIntoTheDrawingsSquareFeet()
        {
            using (Open())
            {
                ShowUnits(LinearUnitType.Meter, LinearUnitType.Meter);

                Assert.Equal(10.7639, PropUnitConverter.ToAreaUnitFactor(Autodesk.Civil.AreaUnitType.SquareMeters), 3);
            }
        }

        /// <summary>
        /// Export writes the pipes and the structures to their sheets (a part-id column, then the properties' values
        /// and the custom cells); the import reads the sheets back by their part ids.
        /// </summary>
        [Fact]
        public void Workbook_ExportsPipesAndStructuresToTheirSheets_AndTheImportReadsThemBackByPartId()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            try
            {
                using (var s = Open())
                {
                    ShowUnits(LinearUnitType.Meter, LinearUnitType.Meter);
                    var parts = ReadParts(s);
                    var properties = new[] { "XX_PP_PART_NAME", "XX_PP_START_ELEVATION", "XX_PP_RIM_ELEVATION" }
                        .Select(n => Attribute(n).ToPropertyItem()).ToList();
                    properties.Add(new PropertyItem { Id = 900, Name = "Owner", DisplayName = "Owner", IsCustomProperty = true, Type = NetworkType.Both, Group = new ExpandableGroupName { Name = AttributeGroup.Custom } });

                    // The sheet's table: a row per part keyed by its id, a column per property (as the edit window keeps it).
                    var table = new DataTable();
                    table.PrimaryKey = new[] { table.Columns.Add("Id", typeof(long)) };
                    properties.ForEach(p => table.Columns.Add(p.DisplayName));
                    var values = AttributeUtility.GetAttributeValues(parts, Common.allPipePlannerAttributes.Where(a => properties.Any(p => p.Id == a.Id)), s.Document);
                    foreach (var part in parts)
                    {
                        var row = table.Rows.Add(part.PipeNetworkPartId);
                        properties.Where(p => !p.IsCustomProperty).ToList()
                            .ForEach(p => row[p.DisplayName] = values.Single(v => v.Handle == part.PipeNetworkPartId && v.PartPropertyName == p.MapName).Value);
                    }
                    table.Rows.Find(110L)["Owner"] = "City";

                    Assert.True(ExcelOperations.ExportToExcel(path, true, parts, properties, null, null, true, "Pipes", "Structures", false, "A1", "A1", table));
                }

                Assert.Equal(new[] { "Pipes", "Catchments" }, ExcelOperations.GetSheetNames(path));
                var book = SpreadsheetGear.Factory.GetWorkbook(path);
                var pipes = book.Worksheets["Pipes"];
                Assert.Equal(new object[] { "PartID", "XX_PP_PART_NAME", "XX_PP_START_ELEVATION_FORM", "Owner" }, Enumerable.Range(0, 4).Select(c => pipes.Cells[0, c].Value));
                Assert.Equal("110", pipes.Cells[1, 0].Text);
                Assert.Equal("P-1", pipes.Cells[1, 1].Text);
                Assert.Equal(100.3, double.Parse(pipes.Cells[1, 2].Text), 6);
                Assert.Equal("City", pipes.Cells[1, 3].Text);
                var structures = book.Worksheets["Catchments"];
                Assert.Equal("XX_PP_RIM_ELEVATION_FORM", structures.Cells[0, 2].Text);
                Assert.Equal(105, double.Parse(structures.Cells[1, 2].Text), 6);

                var imported = ExcelOperations.GetExcelData(path, "Pipes");
                Assert.Equal(new[] { "110", "111" }, imported.AsEnumerable().Select(r => r["PartID"].ToString()));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
