using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using TELBEZO.Revit.FamilyGeometry;
using Xunit;

namespace TELBEZO.Tests.FamilyGeometry
{
    public class FamilyGeometryTests
    {
        // The geometry classes' own key (Common.AuthorizationKey).
        private const string Key = "YOUR_AUTHORIZATION_KEY";
        private readonly ExtrusionFunctions _extrusions = new ExtrusionFunctions(Key);

        private static Document Family() => new Document { IsFamilyDocument = true, Title = "Box" };

        private static T InTransaction<T>(Document document, Func<T> work)
        {
            using (Transaction transaction = new Transaction(document, "geometry"))
            {
                transaction.Start();
                T result = work();
                transaction.Commit();
                return result;
            }
        }

        private static List<PlanarFace> Faces(Extrusion extrusion) =>
            extrusion.get_Geometry(new Options()).OfType<Solid>().SelectMany(s => s.Faces.Cast<Face>()).OfType<PlanarFace>().ToList();

        private static bool Same(XYZ a, double x, double y, double z) => a.IsAlmostEqualTo(new XYZ(x, y, z), 1e-9);

        [Fact]
        public void RectangularExtrusion_IsABoxOnItsSketchPlane_InTheGivenUnits()
        {
            Document document = Family();
            Extrusion box = InTransaction(document, () => _extrusions.CreateRectangularExtrusion(document, ExtrusionType.Solid, new XYZ(0, 0, 0),
                StandardDirectionTypes.Up, 24, 12, 0, 6, null, false, null, null, true, null, UnitTypeId.Inches));

            Assert.True(box.IsSolid);
            Assert.Same(box, document.GetElement(box.Id));
            Assert.Equal(0.5, box.EndOffset, 9);
            Assert.True(Same(box.SketchPlane.GetPlane().Normal, 0, 0, 1));
            List<PlanarFace> faces = Faces(box);
            Assert.Equal(6, faces.Count);
            // Up: height runs along X and width along Y (2 ft by 1 ft), the top cap half a foot up.
            PlanarFace top = faces.Single(f => Same(f.FaceNormal, 0, 0, 1));
            Assert.Equal(0.5, top.Origin.Z, 9);
            Assert.Contains(faces, f => Same(f.FaceNormal, 1, 0, 0) && Math.Abs(f.Origin.X - 1) < 1e-9);
            Assert.Contains(faces, f => Same(f.FaceNormal, 0, 1, 0) && Math.Abs(f.Origin.Y - 2) < 1e-9);
            Assert.Contains(faces, f => Same(f.FaceNormal, 0, -1, 0));
            Assert.Contains(faces, f => Same(f.FaceNormal, -1, 0, 0));
        }

        [Fact]
        public void ProfilesExtrusion_RefusesBadInput_AndNonFamilyDocuments()
        {
            Document document = Family();
            CurveFunctions curves = new CurveFunctions(Key);
            CurveArrArray square = curves.CreateClosedCurveArrArray(new[] { new XYZ(0, 0, 0), new XYZ(1, 0, 0), new XYZ(1, 1, 0), new XYZ(0, 1, 0) });
            using (Transaction transaction = new Transaction(document, "bad"))
            {
                transaction.Start();
                Assert.Throws<ArgumentNullException>(() => _extrusions.CreateProfilesExtrusion(document, null, ExtrusionType.Solid, null, new XYZ(0, 0, 1), 0, 1, null, false, null, null, true, null, UnitTypeId.Feet));
                Assert.Throws<Exception>(() => _extrusions.CreateProfilesExtrusion(document, new CurveArrArray(), ExtrusionType.Solid, null, new XYZ(0, 0, 1), 0, 1, null, false, null, null, true, null, UnitTypeId.Feet));
                Assert.Throws<Exception>(() => _extrusions.CreateProfilesExtrusion(document, square, ExtrusionType.Solid, null, XYZ.Zero, 0, 1, null, false, null, null, true, null, UnitTypeId.Feet));
                // A profile off the sketch plane is refused by the extrusion itself.
                Assert.Throws<ArgumentException>(() => _extrusions.CreateProfilesExtrusion(document, square, ExtrusionType.Solid, null, new XYZ(1, 0, 0), 0, 1, null, false, null, null, true, null, UnitTypeId.Feet));
                transaction.RollBack();
            }
            Assert.Throws<ArgumentOutOfRangeException>(() => _extrusions.CreateProfilesExtrusion(new Document(), square, ExtrusionType.Solid, null, new XYZ(0, 0, 1), 0, 1, null, false, null, null, true, null, UnitTypeId.Feet));
            Assert.ThrowsAny<Exception>(() => new ExtrusionFunctions("wrong key"));
        }

        [Fact]
        public void SecondExtrusion_IsCombined_AndHiddenOrLinkedSettingsReachItsParameters()
        {
            Document document = Family();
            FamilyParameter material = new FamilyParameter { Name = "Body Material" };
            document.FamilyParameters.Add(material);
            CombinableElementArray parts = new CombinableElementArray();
            XYZ[] square = { new XYZ(0, 0, 0), new XYZ(1, 0, 0), new XYZ(1, 1, 0), new XYZ(0, 1, 0) };
            Extrusion first = InTransaction(document, () => _extrusions.CreatePolygonalExtrusion(document, square, ExtrusionType.Solid, null, new XYZ(0, 0, 1), 0, 1, parts, true, null, material, false, null, UnitTypeId.Feet));
            Assert.Empty(document.Elements.OfType<GeomCombination>());
            Extrusion second = InTransaction(document, () => _extrusions.CreatePolygonalExtrusion(document, square, ExtrusionType.Solid, null, new XYZ(0, 0, 1), 1, 2, parts, true, null, null, true, null, UnitTypeId.Feet));

            GeomCombination combination = document.Elements.OfType<GeomCombination>().Single();
            Assert.Equal(new[] { first.Id, second.Id }, combination.CombinedIds);
            Assert.Equal(1.0, second.StartOffset);
            Assert.Equal(0, first.GetParameter(ParameterTypeId.IsVisibleParam).AsInteger());
            Assert.Equal(1, second.GetParameter(ParameterTypeId.IsVisibleParam).AsInteger());
            Assert.Same(material, document.FamilyManager.GetAssociatedFamilyParameter(first.GetParameter(ParameterTypeId.MaterialIdParam)));
        }

        [Fact]
        public void DuctConnector_SitsOnTheFaceFacingTheDirection_WithWidthAndHeightTransposedForUp()
        {
            Document document = Family();
            InTransaction(document, () => _extrusions.CreateRectangularExtrusionWithDuctConnector(document, ExtrusionType.Solid, XYZ.Zero, StandardDirectionTypes.Up,
                24, null, 12, null, 0, 6, null, false, DuctSystemType.SupplyAir, 300, null, null, null, UnitTypeId.Inches, UnitTypeId.CubicFeetPerMinute));

            ConnectorElement connector = document.Elements.OfType<ConnectorElement>().Single();
            Assert.Equal(Domain.DomainHvac, connector.Domain);
            Assert.True(Same(connector.Direction, 0, 0, 1));
            Assert.Equal(0.5, connector.Origin.Z, 9);
            Assert.Equal((int)DuctSystemType.SupplyAir, connector.GetParameter(ParameterTypeId.RbsDuctConnectorSystemClassificationParam).AsInteger());
            Assert.Equal((int)ConnectorProfileType.Rectangular, connector.GetParameter(ParameterTypeId.ConnectorProfileType).AsInteger());
            Assert.Equal(1.0, connector.GetParameter(ParameterTypeId.ConnectorWidth).AsDouble(), 9);
            Assert.Equal(2.0, connector.GetParameter(ParameterTypeId.ConnectorHeight).AsDouble(), 9);
            Assert.Equal(5.0, connector.GetParameter(ParameterTypeId.RbsDuctFlowParam).AsDouble(), 9);
        }

        [Fact]
        public void DuctConnector_ExtrudedDown_HasWidthAndHeightTransposedLikeUp()
        {
            Document document = Family();
            InTransaction(document, () => _extrusions.CreateRectangularExtrusionWithDuctConnector(document, ExtrusionType.Solid, XYZ.Zero, StandardDirectionTypes.Down,
                24, null, 12, null, 0, 6, null, false, DuctSystemType.SupplyAir, 300, null, null, null, UnitTypeId.Inches, UnitTypeId.CubicFeetPerMinute));

            ConnectorElement connector = document.Elements.OfType<ConnectorElement>().Single();
            Assert.True(Same(connector.Direction, 0, 0, -1));
            // Down, like Up, puts the 1 ft height along X and the 2 ft width along Y.
            Assert.Equal(1.0, connector.GetParameter(ParameterTypeId.ConnectorWidth).AsDouble(), 9);
            Assert.Equal(2.0, connector.GetParameter(ParameterTypeId.ConnectorHeight).AsDouble(), 9);
        }

        [Fact]
        public void PipeConnector_ForAChilledWaterCoilInput_IsSupplyHydronicInflow_LinkedToTheRadiusParameter()
        {
            Document document = Family();
            FamilyParameter radius = new FamilyParameter { Name = "Radius" };
            document.FamilyParameters.Add(radius);
            InTransaction(document, () => { document.FamilyManager.NewType("Small"); document.FamilyManager.Set(radius, 0.25); return 0; });

            Extrusion pipe = InTransaction(document, () => _extrusions.CreateCircularExtrusionWithPipeConnector(document, ExtrusionType.Solid, XYZ.Zero, StandardDirectionTypes.Right,
                1, radius, 0, 2, null, false, PipeConnectionTypes.ChilledWaterCoilIn, 5, null, 0, null, null, null, UnitTypeId.Inches, UnitTypeId.UsGallonsPerMinute, UnitTypeId.PoundsForcePerSquareInch));

            ConnectorElement connector = document.Elements.OfType<ConnectorElement>().Single();
            Assert.Equal(Domain.DomainPiping, connector.Domain);
            Assert.Equal((int)PipeSystemType.SupplyHydronic, connector.GetParameter(ParameterTypeId.RbsPipeConnectorSystemClassificationParam).AsInteger());
            Assert.Equal((int)FlowDirectionType.In, connector.GetParameter(ParameterTypeId.RbsPipeFlowDirectionParam).AsInteger());
            Assert.Same(radius, document.FamilyManager.GetAssociatedFamilyParameter(connector.GetParameter(ParameterTypeId.ConnectorRadius)));
            Assert.True(Same(connector.Direction, 1, 0, 0));
            // Only the circle's two caps are planar faces.
            Assert.Equal(2, Faces(pipe).Count);
        }

        [Fact]
        public void ConnectorPresets_ReturnHydronicIsReturn_AndRoundFreeAreaSupplyIsPresetLikeTheRectangular()
        {
            Document document = Family();
            XYZ[] square = { new XYZ(0, 0, 0), new XYZ(1, 0, 0), new XYZ(1, 1, 0), new XYZ(0, 1, 0) };
            Extrusion box = InTransaction(document, () => _extrusions.CreatePolygonalExtrusion(document, square, ExtrusionType.Solid, null, new XYZ(0, 0, 1), 0, 1, null, false, null, null, true, null, UnitTypeId.Feet));
            PlanarFace top = _extrusions.GetPlanarFaces(box).Single(f => Same(f.FaceNormal, 0, 0, 1));
            // Both classes are internal; their presets are reached as the library reaches them.
            object Preset(string type, string method, params object[] args)
            {
                object functions = Activator.CreateInstance(typeof(ExtrusionFunctions).Assembly.GetType("TELBEZO.Revit.FamilyGeometry." + type, true), Key);
                return InTransaction(document, () => functions.GetType().GetMethod(method).Invoke(functions, args));
            }

            ConnectorElement pipe = (ConnectorElement)Preset("PipeConnectorFunctions", "AddReturnHydronicPipeConnector", document, top, 5.0, null, 1.0, null, null, null, UnitTypeId.Inches, UnitTypeId.UsGallonsPerMinute);
            Assert.Equal((int)PipeSystemType.ReturnHydronic, pipe.GetParameter(ParameterTypeId.RbsPipeConnectorSystemClassificationParam).AsInteger());
            ConnectorElement duct = (ConnectorElement)Preset("DuctConnectorFunctions", "CreateFreeAreaSupplyAirTerminalRoundConnector", document, top, 300.0, null, 6.0, null, null, null, UnitTypeId.Inches, UnitTypeId.CubicFeetPerMinute);
            Assert.Equal((int)DuctFlowConfigurationType.Preset, duct.GetParameter(ParameterTypeId.RbsDuctFlowConfigurationParam).AsInteger());
        }

        [Fact]
        public void PowerConnector_ScalesTheVoltageByTheVoltageUnit_AndTheLoadByTheLoadUnit()
        {
            Document document = Family();
            InTransaction(document, () => _extrusions.CreateCircularExtrusionWithPowerConnector(document, ExtrusionType.Solid, XYZ.Zero, StandardDirectionTypes.Up,
                1, null, 0, 2, null, false, 0.48, null, 3, null, 1500, null, null, null, UnitTypeId.Feet, new ForgeTypeId("autodesk.unit.unit:kilovolts-1.0.1"), UnitTypeId.VoltAmperes));

            ConnectorElement connector = document.Elements.OfType<ConnectorElement>().Single();
            Assert.Equal(480.0, connector.GetParameter(ParameterTypeId.RbsElecVoltage).AsDouble(), 9);
            Assert.Equal(1500.0, connector.GetParameter(ParameterTypeId.RbsElecApparentLoad).AsDouble(), 9);
        }

        [Fact]
        public void ClosedCurveArray_AddsTheClosingEdgeOnlyWhenTheEndIsNotExactlyTheStart()
        {
            CurveFunctions curves = new CurveFunctions(Key);
            PointsDS points = new PointsDS();
            points.Point.AddPointRow(0, 0, 0);
            points.Point.AddPointRow(1, 0, 0);
            points.Point.AddPointRow(1, 1, 0);
            CurveArray open = curves.CreateClosedCurveArray(points.Point);
            Assert.Equal(3, open.Size);
            Assert.True(Same(open[2].GetEndPoint(1), 0, 0, 0));

            CurveArray closed = curves.CreateClosedCurveArray(new[] { new XYZ(0, 0, 0), new XYZ(1, 0, 0), new XYZ(1, 1, 0), new XYZ(0, 0, 0) });
            Assert.Equal(3, closed.Size);
            Assert.Equal(2, curves.CreateCurveArray(points.Point).Size);
            Assert.Throws<ArgumentOutOfRangeException>(() => curves.CreateCurveArray(new[] { new XYZ(0, 0, 0) }));

            CurveArray scaled = closed.Clone();
            scaled.Scale(2);
            Assert.True(Same(scaled[1].GetEndPoint(1), 2, 2, 0));
            Assert.True(Same(closed[1].GetEndPoint(1), 1, 1, 0));
        }

        [Fact]
        public void CurvesFromPoints_CloseWithinToleranceAndUnboundLinesRunTowardTheNextPoint()
        {
            CurveFunctions curves = new CurveFunctions(Key);
            PointsDS points = new PointsDS();
            points.Point.AddPointRow(0.3, 0, 0);
            points.Point.AddPointRow(1, 0, 0);
            points.Point.AddPointRow(1, 1, 0);
            points.Point.AddPointRow(0.1 + 0.2, 0, 0);
            // The last point is the first one computed, a hair off: the loop is already closed.
            CurveArray closed = curves.CreateClosedCurveArray(points.Point);
            Assert.Equal(3, closed.Size);

            CurveArray unbound = new CurveArray();
            unbound.AppendCurves(new[] { new XYZ(1, 1, 0), new XYZ(2, 1, 0), new XYZ(0, 0, 0) }, false);
            Assert.True(Same(((Line)unbound[0]).Direction, 1, 0, 0));
            Assert.True(Same(((Line)unbound[1]).Origin, 2, 1, 0));
            Assert.True(((Line)unbound[1]).Direction.IsAlmostEqualTo(new XYZ(-2, -1, 0).Normalize(), 1e-9));
        }

        [Fact]
        public void NormalVectors_FrontIsMinusY_BackIsPlusY()
        {
            VectorFunctions vectors = new VectorFunctions(Key);
            Assert.True(Same(vectors.GetNormalVector(StandardDirectionTypes.Front), 0, -1, 0));
            Assert.True(Same(vectors.GetNormalVector(StandardDirectionTypes.Back), 0, 1, 0));
            Assert.True(Same(vectors.GetNormalVector(StandardDirectionTypes.Down), 0, 0, -1));
            Assert.Throws<ArgumentException>(() => vectors.GetNormalVector((StandardDirectionTypes)99));
        }

        [Fact]
        public void FamilyTypes_FoundCreatedOrRefused_AndTheCurrentTypeKeptUnlessAsked()
        {
            Document document = Family();
            Assert.Throws<Exception>(() => FamilyLevelFunctions.GetCurrentFamilyType(document, "Default", false));
            Assert.Throws<ArgumentNullException>(() => FamilyLevelFunctions.GetFamilyType(document, " ", true, true));
            using (Transaction transaction = new Transaction(document, "types"))
            {
                transaction.Start();
                FamilyType first = FamilyLevelFunctions.GetCurrentFamilyType(document, "Default", true);
                Assert.Equal("Default", first.Name);
                FamilyType other = FamilyLevelFunctions.GetFamilyType(document, "Large", true, false);
                Assert.Equal("Large", other.Name);
                Assert.Same(first, document.FamilyManager.CurrentType);
                Assert.Same(other, FamilyLevelFunctions.GetFamilyType(document, "Large", false, true));
                Assert.Same(other, document.FamilyManager.CurrentType);
                Assert.False(FamilyLevelFunctions.FamilyTypeExists(document, "Medium"));
                transaction.Commit();
            }
        }
    }
}
