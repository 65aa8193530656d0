using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.C3D.LayerStyles;
using TELBEZO.C3D.LayerStyles.Extensions;
using TELBEZO.Tests.Acad;
using Xunit;

namespace TELBEZO.Tests.LayerStyles
{
    /// <summary>LAYERTRACE started through the host example up to its licence refusal, then the layer work behind it
    /// (LayerStyles, which LayerTrace and LayerBoss rest on) on a stand-in drawing with styles on several layers.</summary>
    [Collection("Acad")]
    public class LayerStylesTests
    {
        private const string Drawing = "../LayerStyles/styles.json";

        private static T Get<T>(AcadSession s, long handle) where T : DBObject =>
            (T)s.Document.Database.GetObjectId(false, new Handle(handle), 0).GetObject(OpenMode.ForRead);

        [Fact]
        public void HostRunsLayerTrace_WhichStopsAtTheLicenceRefusal_AndLeavesTheDrawingAsItWas()
        {
            var (text, saved) = AcadHostRun.Run("127_TELBEZOCIMLayerTrace/bin/Debug/TELBEZO.CIM.LayerTrace.dll", "LAYERTRACE",
                "LayerStyles/styles.json", "dialog: OK", "dialog: OK");

            Assert.Contains("Command: LAYERTRACE", text);
            Assert.Contains("The authorization key is invalid.", text);
            Assert.Contains("\"Layer\": \"C-ROAD\"", saved);
            Assert.DoesNotContain("C-NEW", saved);
        }

        [Fact]
        public void StylesListTheirLayers_AndASwapMovesEveryPartOnTheLayer_WhateverItsCase()
        {
            using (var s = new AcadSession(Drawing))
            {
                var doc = s.Document;
                var styles = Civil3DStyle.GetAllStyles(doc, CivilDocument.GetCivilDocument(doc.Database));
                Assert.Equal(new[] { "Alignment : Road", "Point Label : Station", "Surface : Contours" }, styles.Select(x => x.TypeName + " : " + x.Name));
                var road = styles[0];
                using (var tr = doc.TransactionManager.StartTransaction())
                {
                    Assert.Equal(new[] { "C-ROAD", "C-OLD" }, road.GetLayers(tr));
                    Assert.Equal(new[] { "C-ANNO" }, styles[1].GetLayers(tr));
                    Assert.Equal(new[] { "ByLayer", "DASHED" }, road.GetLineTypes(tr));
                }

                road.SwapLayer(doc, "c-road", "C-NEW");
                styles[1].SwapLayer(doc, "C-ANNO", "C-NEW");
                road.SwapLayer(doc, "C-OLD", " ");

                var alignment = Get<AlignmentStyle>(s, 100);
                Assert.Equal("C-NEW", alignment.DisplayStyles["Plan.Default"].Layer);
                Assert.Equal("C-NEW", alignment.DisplayStyles["Model.Default"].Layer);
                Assert.Equal("C-OLD", alignment.DisplayStyles["Section"].Layer);
                Assert.Equal("C-NEW", Get<LabelStyle>(s, 102).Properties.Label.Layer.Value);
                using (var tr = doc.TransactionManager.StartTransaction())
                    Assert.Equal(new[] { "C-NEW", "C-OLD" }, road.GetLayers(tr));
            }
        }

        [Fact]
        public void ObjectsCurrentLayerAndObjectLayers_SwapOnlyFromTheLayerTheyAreOn()
        {
            using (var s = new AcadSession(Drawing))
            {
                var doc = s.Document;
                var civil = CivilDocument.GetCivilDocument(doc.Database);
                var onRoad = EntityOnLayer.GetAllEntities(doc, civil, "C-ROAD");
                Assert.Equal(new long[] { 10, 200 }, onRoad.Select(e => e.Id.Handle.Value));
                Assert.Equal("Line", onRoad[0].TypeName);
                Assert.Equal("Main Street", onRoad[1].Name);

                var objectLayers = ObjectLayer.GetAllObjectLayers(doc, civil);
                var alignmentLayer = objectLayers.Single(o => o.Name == "Alignment");
                Assert.Equal("C-ROAD", alignmentLayer.LayerName);
                Assert.All(objectLayers.Where(o => o != alignmentLayer), o => Assert.Equal("0", o.LayerName));

                onRoad[0].SwapLayer(doc, "C-ANNO", "C-NEW");
                Assert.Equal("C-ROAD", Get<Line>(s, 10).Layer);
                foreach (LayerResidentObject o in onRoad.Cast<LayerResidentObject>().Concat(new[] { alignmentLayer }))
                    o.SwapLayer(doc, "C-ROAD", "C-TOPO");
                Assert.Equal("C-TOPO", Get<Line>(s, 10).Layer);
                Assert.Equal("C-TOPO", civil.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(Autodesk.Civil.Settings.SettingsObjectLayerType.Alignment).LayerName);

                var current = CurrentLayer.GetCurrentLayer(doc, civil);
                Assert.Equal("0", current.LayerName);
                current.SwapLayer(doc, "0", "C-OLD");
                Assert.Equal("C-OLD", CurrentLayer.GetCurrentLayer(doc, civil).LayerName);
            }
        }

        [Fact]
        public void EntitiesOfALayerNamedWithAWildcardCharacter_AreListed_AndEqualWrappersShareAHashCode()
        {
            using (var s = new AcadSession(Drawing))
            {
                var doc = s.Document;
                var civil = CivilDocument.GetCivilDocument(doc.Database);
                using (var tr = doc.TransactionManager.StartTransaction())
                {
                    ((Line)tr.GetObject(doc.Database.GetObjectId(false, new Handle(13), 0), OpenMode.ForWrite)).Layer = "C-LOT#1";
                    tr.Commit();
                }
                var onLot = EntityOnLayer.GetAllEntities(doc, civil, "C-LOT#1");
                Assert.Equal(new long[] { 13 }, onLot.Select(e => e.Id.Handle.Value));
                Assert.Single(onLot.Concat(EntityOnLayer.GetAllEntities(doc, civil, "C-LOT#1")).Distinct());
            }
        }

        [Fact]
        public void ColourPlotStyleSwap_RecoloursTheBlocksEntitiesOfThatColourOnly()
        {
            using (var s = new AcadSession(Drawing))
            {
                var doc = s.Document;
                var block = new BlockTableRecord { Name = "Tree" };
                var red = new Line { ColorIndex = 1 };
                var blue = new Line { ColorIndex = 5 };
                using (var tr = doc.TransactionManager.StartTransaction())
                {
                    ((BlockTable)tr.GetObject(doc.Database.BlockTableId, OpenMode.ForWrite)).Add(block);
                    tr.AddNewlyCreatedDBObject(block, true);
                    foreach (var e in new[] { red, blue })
                    {
                        block.AppendEntity(e);
                        tr.AddNewlyCreatedDBObject(e, true);
                    }
                    tr.Commit();
                }

                new Civil3DBlock(block, null, null, null, null, null).SwapPlotStyle(doc, "ACI Color 1", "ACI Color 3", false);
                Assert.Equal(3, Get<Line>(s, red.Handle.Value).ColorIndex);
                Assert.Equal(5, Get<Line>(s, blue.Handle.Value).ColorIndex);
            }
        }

        [Fact]
        public void PurgeAndDelete_RefuseWhatIsInUse_AndEraseWhatIsNot()
        {
            using (var s = new AcadSession(Drawing))
            {
                var doc = s.Document;
                var styles = Civil3DStyle.GetAllStyles(doc, CivilDocument.GetCivilDocument(doc.Database));
                Assert.False(styles[0].Purge(doc));
                Assert.True(styles[2].Purge(doc));
                Assert.True(doc.Database.GetObjectId(false, new Handle(101), 0).IsErased);

                var layers = LayerUtilities.GetAllLayers(doc);
                Assert.Equal(new[] { "0", "C-ANNO", "C-OLD", "C-ROAD", "C-TOPO" }, layers.Select(l => l.Name));
                Assert.False(LayerUtilities.DeleteLayer(doc, layers[0]));
                Assert.False(LayerUtilities.DeleteLayer(doc, layers[3]));
                Assert.False(LayerUtilities.DeleteLayer(doc, layers[4]));
                Get<Line>(s, 12).Erase();
                Assert.True(LayerUtilities.DeleteLayer(doc, layers[4]));
                Assert.Equal(4, LayerUtilities.GetAllLayers(doc).Count);
            }
        }
    }
}
