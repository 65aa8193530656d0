using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LinetypeManager;
using TELBEZO.Tests.Acad;
using Xunit;
using SegmentType = TELBEZO.CIM.LinetypeManager.SegmentType;

namespace TELBEZO.Tests.LinetypeManager
{
    /// <summary>
    /// LINETYPEMANAGER through the host example to where Mono can't load the main window; the main view model up to
    /// the licence check; behind it, a .lin file read, and the import's steps below its windows on a stand-in drawing
    /// (DASHED on layer C-FENCE, FENCE with a shape of ltypeshp.shx): a drawing's linetype read back and its rotation
    /// settled, and the import list checked against the names the target has. Loading the linetypes into the drawing
    /// writes them to a .lin through WPF's CollectionViewSource, which Mono can't load: it is not run here.
    /// </summary>
    [Collection("Acad")]
    public class LinetypeManagerTests
    {
        private const string AddIn = "128_TELBEZOCIMLinetypeManager/bin/Debug/TELBEZO.CIM.LinetypeManager.dll";
        private const string Drawing = "../LinetypeManager/linetypes.json";

        private static string Lin => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "LinetypeManager", "sample.lin");

        [Fact]
        public void Command_EndsWhereMonoCannotLoadTheMainWindow()
        {
            var (text, saved) = AcadHostRun.Run(AddIn, "LINETYPEMANAGER", "LinetypeManager/linetypes.json");

            Assert.Contains("Command: LINETYPEMANAGER\nUnhandled exception: System.TypeLoadException: Could not load file or assembly 'PresentationFramework", text);
            Assert.Contains("\"Name\": \"FENCE\"", saved);
        }

        [Fact]
        public void MainViewModel_IsRefusedByTheLicenceLibrary()
        {
            using (var s = new AcadSession(Drawing, "dialog: OK", "dialog: OK", "dialog: OK"))
            {
                // The add-in reads its product data beside itself (other add-ins built here bring their own).
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                File.Copy(Path.Combine(dir, "../../../../128_TELBEZOCIMLinetypeManager/ProductData.pdd"), Path.Combine(dir, "ProductData.pdd"), true);

                Assert.Equal("5208", Assert.ThrowsAny<Exception>(() => new ViewModelMain()).Message);
                Assert.Contains(s.Dialogs, d => d.Contains("The serial number for product 128 is not valid."));
            }
        }

        [Fact]
        public void LinFile_IsRead_AndTheDefinitionsItCannotTakeAreListed()
        {
            var file = new LinetypeFile(Lin);

            Assert.Equal(new[] { "DASHED", "GAS_LINE", "FENCELINE1" }, file.Linetypes.Select(l => l.Name));
            Assert.Equal("*GAS_LINE,Gas line ----GAS----GAS----", file.GetLinetype("GAS_LINE").GetCode());
            Assert.Equal("A,0.5,-0.2,[\"GAS\",STANDARD,s=.1,x=-0.1,y=-.05,r=0.0],-0.25", file.GetLinetype("GAS_LINE").CodeLine2);
            Assert.Equal(new[] { SegmentType.LineOrDot, SegmentType.Space, SegmentType.Text, SegmentType.Space },
                file.GetLinetype("GAS_LINE").Segments.Select(g => g.SegmentType).ToArray());
            Assert.Equal("A,0.25,-0.1,[CIRC1,ltypeshp.shx,s=.1,x=-.1,y=0,r=0],-0.1,1", file.GetLinetype("FENCELINE1").CodeLine2);
            // BROKEN's pattern line is not an "A," line; the second DASHED repeats a name.
            Assert.Equal(2, file.GetLoadErrors().Count);
            Assert.Contains("*BROKEN,Broken", file.GetLoadErrors()[0]);
            Assert.Contains("already loaded", file.GetLoadErrors()[1]);
            Assert.False(file.GetMinimalChangesMade());
            file.Linetypes.RemoveAt(0);
            Assert.True(file.GetMinimalChangesMade());
        }

        [Fact]
        public void DrawingLinetype_IsReadBack_AndItsRotationSettled()
        {
            using (var s = new AcadSession(Drawing))
            {
                var fence = new ImportedLinetype(s.Document, s.Document.Database.GetObjectId(false, new Handle(21), 0));

                Assert.Equal("*FENCE,Fence --O--", fence.GetCode());
                Assert.Equal("A,0.25,-0.1,[CIRC1,ltypeshp.shx,s=0.1,x=-0.1,y=0,r=0],-0.1,1", fence.CodeLine2);
                // A drawing doesn't tell how its shapes turn: the correction window asks.
                Assert.True(fence.IsUndeterminedRotation);
                Assert.Null(fence.RotationType);
                fence.RotationType = "a";
                Assert.False(fence.IsUndeterminedRotation);
                Assert.Equal("A,0.25,-0.1,[CIRC1,ltypeshp.shx,s=0.1,x=-0.1,y=0,a=0],-0.1,1", fence.CodeLine2);
            }
        }

        [Fact]
        public void LinetypeEditor_KeepsTheSegmentsShapeFile_WhenTheShapeFileListIsReplaced()
        {
            var fence = new LinetypeFile(Lin).GetLinetype("FENCELINE1");
            var files = new List<ShapeFile> { new ShapeFile("other.shx", new List<string> { "BOX" }), new ShapeFile("ltypeshp.shx", new List<string> { "TRACK1", "CIRC1" }) };
            var model = new ViewModelLinetype(fence, files, new List<string>());
            model.SelectedSegment = fence.Segments.Single(g => g.SegmentType == SegmentType.Shape);

            model.ShapeFiles = new ObservableCollection<ShapeFile>(files);

            Assert.Equal("ltypeshp.shx", model.ShapeFile.Name);
            Assert.Equal("A,0.25,-0.1,[CIRC1,ltypeshp.shx,s=.1,x=-.1,y=0,r=0],-0.1,1", fence.CodeLine2);
        }

        [Fact]
        public void ImportList_AddsNewNames_ReplacesTakenOnes_AndIsNotReadyWithOneNameTwice()
        {
            // As LinetypeManager.ImportLinetypes makes the list from the linetypes chosen.
            var list = new LinetypeFile(Lin).Linetypes.Select(l => new ImportedLinetype(l.GetCode(), l.CodeLine2)).ToList();
            var model = new ViewModelImportLinetype(list, new List<string> { "Dashed", "Continuous" });

            Assert.Equal(new[] { "Replace", "Add", "Add" }, list.Select(l => l.Status));
            Assert.True(model.Ready);

            list[1].Name = "DASHED";
            list[2].IsChecked = false;
            model.TestData();

            Assert.Equal(new[] { "Replace", "Replace", "Skip" }, list.Select(l => l.Status));
            Assert.False(model.Ready);
        }
    }
}
