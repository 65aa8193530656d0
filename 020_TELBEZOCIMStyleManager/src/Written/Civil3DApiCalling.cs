using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.CIM.StyleManager.Enums;
using TELBEZO.CIM.StyleManager.Models;

namespace TELBEZO.CIM.StyleManager.Helpers
{
    /// <summary>
    /// The members of Civil3DApiCalling that its callers name and no file holds (written from their callers): its static
    /// state under the names the windows give it, the drawing's style list, the write-back of an edited row under the
    /// names the view model calls, the drawing's layer and text style names, and the collectors FindNoneCategory runs.
    /// Each collector walks its Civil 3D style collections into StyleInfo rows through the row builders of
    /// Civil3DApiCalling.cs: object styles through AlignmentStyle, label styles through AlignmentLabelSetStyle and table
    /// styles through TableStyleFunction, all read in the shared transaction.
    /// </summary>
    partial class Civil3DApiCalling
    {
        // The action the replace, close and trash prompts set is the one action field; the names are the callers'.
        public static ActionEnum ActionEnum { get => action; set => action = value; }
        public static ActionEnum SelectedAction => action;
        public static ActionEnum DeleteAct => action;
        public static ActionEnumAddSection ActionEnumAddSection { get => actionAdd; set => actionAdd = value; }
        public static ActionEnumAddSection SelectedAddSection => actionAdd;

        public static string MessageString, ConfirmationMessage, Filepath, NewNameText, OldCellValue;
        public static int AssCategoryId;

        /// <summary>The drawing's layers and text styles: the lists the sheet's layer and text style columns offer.</summary>
        public static List<string> LayerNames = new List<string>(), TextStyleNames = new List<string>();

        /// <summary>The export's names for the same lists: layers for the layer column, text styles for the text style columns.</summary>
        public static List<string> BoundaryEntitymodel => LayerNames;
        public static List<string> ReadabilityBias => TextStyleNames;

        internal static List<StyleInfo> StyleInfoList_Management { get => StyleInfoList; set => StyleInfoList = value; }
        internal static List<StyleInfo> Objects { get => StyleInfoList; set => StyleInfoList = value; }

        internal static List<StyleInfo> GetAllStylesInformation() => GetStylesList();
        internal static List<StyleInfo> GetStyleObjects() => GetStylesList();

        // The sheet keeps numbers and digit-led names behind a leading apostrophe (a text cell); the drawing takes them without.
        internal static void StyleLabelCategotryUpdate(string id, string name, string description, string createdBy) =>
            ApplySingleMultiple(id, name, description, createdBy);

        internal static void StyleLabelStyleUpdate(string id, string name, string description, string createdBy, string labelVisibility, string textStyle,
            string layer, string orientationReference, string forcedInsertion, string forceInsideCurve, string planReadable, string readabilityBias, string flipAnchorsWithText) =>
            ApplySingleMultiple(id, name, description, createdBy, labelVisibility, textStyle, layer.TrimStart('\''), orientationReference, forcedInsertion,
                forceInsideCurve, planReadable, readabilityBias.TrimStart('\''), flipAnchorsWithText);

        internal static void StyleTableStyleUpdate(string id, string name, string description, string createdBy, string wrapText, string maintainViewOrientation,
            string repeatTitleInSplitTables, string repeatHeaderInSplitTables, string transposeTable, string textHeightTitle, string textHeightHeader,
            string textHeightData, string textStyleTitle, string textStyleHeader, string textStyleData, string sortData, string sortColumn, string sortOrder) =>
            ApplySingleMultiple(id, name, description, createdBy, wrapText, maintainViewOrientation, repeatTitleInSplitTables, repeatHeaderInSplitTables,
                transposeTable, textHeightTitle.TrimStart('\''), textHeightHeader.TrimStart('\''), textHeightData.TrimStart('\''), textStyleTitle,
                textStyleHeader, textStyleData, sortData, sortColumn, sortOrder);

        /// <summary>The label pass: the drawing's layer names, which the label styles' layer column offers.</summary>
        private static void FindLabelStyles(Database db)
        {
            LayerNames = new List<string>();
            foreach (ObjectId id in (LayerTable)trans.GetObject(db.LayerTableId, OpenMode.ForRead))
                LayerNames.Add(((LayerTableRecord)trans.GetObject(id, OpenMode.ForRead)).Name);
        }

        /// <summary>The table pass: the drawing's text style names, which the text style columns offer.</summary>
        private static void FindTableStyles(Database db)
        {
            TextStyleNames = new List<string>();
            foreach (ObjectId id in (TextStyleTable)trans.GetObject(db.TextStyleTableId, OpenMode.ForRead))
                TextStyleNames.Add(((TextStyleTableRecord)trans.GetObject(id, OpenMode.ForRead)).Name);
        }

        private static void ObjectStyles(IEnumerable<ObjectId> styles, List<StyleInfo> list, string styleName, string categoryFilter, string categoryPath)
        {
            foreach (ObjectId id in styles) AlignmentStyle(trans.GetObject(id, OpenMode.ForRead) as StyleBase, id, list, styleName, categoryFilter, categoryPath);
        }

        private static void LabelStyles(IEnumerable<ObjectId> styles, List<StyleInfo> list, string styleName, string categoryFilter, string categoryPath,
            bool orientationReference = true, bool forcedInsertion = false, bool forceInsideCurve = false)
        {
            foreach (ObjectId id in styles) AlignmentLabelSetStyle(id, list, styleName, categoryFilter, orientationReference, forcedInsertion, forceInsideCurve, categoryPath);
        }

        private static void TableStyles(IEnumerable<ObjectId> styles, List<StyleInfo> list, string styleName, string categoryFilter, string categoryPath)
        {
            foreach (ObjectId id in styles) TableStyleFunction(id, list, styleName, categoryFilter, categoryPath, true, true, true);
        }

        /// <summary>The object styles of each kind of Civil object and the table styles.</summary>
        private static void General(CivilDocument civDoc, List<StyleInfo> list)
        {
            StylesRoot s = civDoc.Styles;
            ObjectStyles(s.AlignmentStyles, list, "Alignment.AlignmentStyles", "Alignment Object Styles", "AlignmentStyles");
            ObjectStyles(s.AssemblyStyles, list, "Assembly.AssemblyStyles", "Assembly Object Styles", "AssemblyStyles");
            ObjectStyles(s.CatchmentStyles, list, "Catchment.CatchmentStyles", "Catchment Object Styles", "CatchmentStyles");
            ObjectStyles(s.CorridorStyles, list, "Corridor.CorridorStyles", "Corridor Base Object Styles", "CorridorStyles");
            ObjectStyles(s.FeatureLineStyles, list, "FeatureLine.FeatureLineStyles", "Feature Line Object Styles", "Feature Line Styles");
            ObjectStyles(s.GradingStyles, list, "Grading.GradingStyles", "Grading Object Styles", "GradingStyles");
            ObjectStyles(s.MarkerStyles, list, "Marker.MarkerStyles", "Marker Object Styles", "Marker Styles");
            ObjectStyles(s.MassHaulLineStyles, list, "MassHaul.MassHaulLineStyles", "Mass History Line Object Styles", "EarthworkStyles");
            ObjectStyles(s.MassHaulViewStyles, list, "MassHaul.MassHaulViewStyles", "Mass Haul View Object Styles", "EarthworkStyles");
            ObjectStyles(s.ParcelStyles, list, "Parcel.ParcelStyles", "Parcel Object Styles", "Site Styles");
            ObjectStyles(s.PipeStyles, list, "Pipe.PipeStyles", "Pipe Network Object Styles", "Pipe Network Styles");
            ObjectStyles(s.StructureStyles, list, "Structure.StructureStyles", "Pipe Network Object Styles", "Pipe Network Styles");
            ObjectStyles(s.PressurePipeStyles, list, "PressurePipe.PressurePipeStyles", "Pressure Network Object Styles", "Pressure Network Styles");
            ObjectStyles(s.PointStyles, list, "Point.PointStyles", "Point Style Object Styles", "Point Styles");
            ObjectStyles(s.ProfileStyles, list, "Profile.ProfileStyles", "Profile Object Styles", "Profile and Section View Styles");
            ObjectStyles(s.ProfileViewStyles, list, "ProfileView.ProfileViewStyles", "Profile and Section View Object Styles", "Profile and Section View Styles");
            ObjectStyles(s.SampleLineStyles, list, "SampleLine.SampleLineStyles", "Sample Line Object Styles", "Corridor Section View Styles");
            ObjectStyles(s.SectionStyles, list, "Section.SectionStyles", "Corridor Section Object Styles", "Corridor Section View Styles");
            ObjectStyles(s.SectionViewStyles, list, "SectionView.SectionViewStyles", "Profile and Section View Object Styles", "Profile and Section View Styles");
            ObjectStyles(s.SurfaceStyles, list, "Surface.SurfaceStyles", "TIN Surface Object Styles", "TinSurfaceStyles");
            TableStylesRoot t = s.TableStyles;
            TableStyles(t.AlignmentCurveTableStyles, list, "Alignment.CurveTableStyles", "Alignment Curve Table", "Alignment Grid Table Styles");
            TableStyles(t.AlignmentLineTableStyles, list, "Alignment.LineTableStyles", "Alignment Grid Table Object Styles", "Alignment Grid Table Styles");
            TableStyles(t.AlignmentSegmentTableStyles, list, "Alignment.SegmentTableStyles", "Alignment Grid Table Object Styles", "Alignment Grid Table Styles");
            TableStyles(t.AlignmentSpiralTableStyles, list, "Alignment.SpiralTableStyles", "Alignment Grid Table Object Styles", "Alignment Grid Table Styles");
            TableStyles(t.ParcelAreaTableStyles, list, "Parcel.AreaTableStyles", "General Table Object Styles", "General Table Styles");
            TableStyles(t.ParcelSegmentTableStyles, list, "Parcel.SegmentTableStyles", "General Table Object Styles", "General Table Styles");
            TableStyles(t.PipeTableStyles, list, "Pipe.PipeTableStyles", "General Table Object Styles", "General Table Styles");
            TableStyles(t.PointTableStyles, list, "Point.PointTableStyles", "General Table Object Styles", "General Table Styles");
            TableStyles(t.StructureTableStyles, list, "Structure.StructureTableStyles", "General Table Object Styles", "General Table Styles");
            TableStyles(t.SurfaceElevationTableStyles, list, "Surface.ElevationTableStyles", "General Table Object Styles", "General Table Styles");
        }

        private const string AlignmentLabels = "AlignmentStyles->Alignment Label Styles";

        private static void AlignmentSpiralLabelStyle(CivilDocument civDoc, List<StyleInfo> list) =>
            LabelStyles(civDoc.Styles.LabelStyles.AlignmentLabelStyles.SpiralLabelStyles, list, "Alignment.SpiralLabelStyles", "Alignment Spiral Label", AlignmentLabels, true, true, true);

        private static void AlignmentArcLabelStyle(CivilDocument civDoc, List<StyleInfo> list) =>
            LabelStyles(civDoc.Styles.LabelStyles.AlignmentLabelStyles.CurveLabelStyles, list, "Alignment.CurveLabelStyles", "Alignment Curve Label", AlignmentLabels, true, true, true);

        private static void AlignmentTangentLabelStyle(CivilDocument civDoc, List<StyleInfo> list) =>
            LabelStyles(civDoc.Styles.LabelStyles.AlignmentLabelStyles.LineLabelStyles, list, "Alignment.LineLabelStyles", "Alignment Tangent Label", AlignmentLabels, true, true);

        private static void AlignmentGeometryPointLabelStyle(CivilDocument civDoc, List<StyleInfo> list) =>
            LabelStyles(civDoc.Styles.LabelStyles.AlignmentLabelStyles.GeometryPointLabelStyles, list, "Alignment.GeometryPointLabelStyles", "Alignment Geometry Point Label", AlignmentLabels);

        private static void AlignmentStationingLabelStyle(CivilDocument civDoc, List<StyleInfo> list)
        {
            LabelStylesAlignmentRoot r = civDoc.Styles.LabelStyles.AlignmentLabelStyles;
            LabelStyles(r.MajorStationLabelStyles, list, "Alignment.MajorStationLabelStyles", "Alignment Station Label", AlignmentLabels);
            LabelStyles(r.MinorStationLabelStyles, list, "Alignment.MinorStationLabelStyles", "Alignment Station Label", AlignmentLabels);
            LabelStyles(r.StationEquationLabelStyles, list, "Alignment.StationEquationLabelStyles", "Alignment Station Label", AlignmentLabels);
            LabelStyles(r.StationOffsetLabelStyles, list, "Alignment.StationOffsetLabelStyles", "Alignment Station Offset Label", AlignmentLabels);
        }

        private static void AlignmentSuperelevationLabelStyle(CivilDocument civDoc, List<StyleInfo> list) =>
            LabelStyles(civDoc.Styles.LabelStyles.AlignmentLabelStyles.SuperelevationCriticalPointsLabelStyles, list, "Alignment.SuperelevationCriticalPointsLabelStyles", "Alignment Superelevation Label", AlignmentLabels);

        private static void ProfileGeometryPointLabelStyle(CivilDocument civDoc, List<StyleInfo> list) =>
            LabelStyles(civDoc.Styles.LabelStyles.ProfileLabelStyles.HorizontalGeometryPointLabelStyles, list, "Profile.HorizontalGeometryPointLabelStyles", "Profile Geometry Point Label", "Profile and Section View Styles->Profile Label Styles");

        private static void ProfileLabelSetGradeBreakStyles(CivilDocument civDoc, List<StyleInfo> list) =>
            LabelStyles(civDoc.Styles.LabelStyles.ProfileLabelStyles.GradeBreakLabelStyles, list, "Profile.GradeBreakLabelStyles", "Profile Grade Break Label", "Profile and Section View Styles->Profile Label Styles");

        private static void ProfileViewStationingLabelStyle(CivilDocument civDoc, List<StyleInfo> list)
        {
            ProfileLabelStylesRoot r = civDoc.Styles.LabelStyles.ProfileLabelStyles;
            LabelStyles(r.MajorStationLabelStyles, list, "Profile.MajorStationLabelStyles", "Profile Station Label", "Profile and Section View Styles->Profile Label Styles");
            LabelStyles(r.MinorStationLabelStyles, list, "Profile.MinorStationLabelStyles", "Profile Station Label", "Profile and Section View Styles->Profile Label Styles");
        }

        private static void ProfileViewLabelSetElevationStyles(CivilDocument civDoc, List<StyleInfo> list)
        {
            ProfileViewLabelStylesRoot r = civDoc.Styles.LabelStyles.ProfileViewLabelStyles;
            LabelStyles(r.StationElevationLabelStyles, list, "ProfileView.StationElevationLabelStyles", "Profile View Station Elevation Label", "Profile and Section View Styles->Profile View Label Styles");
            LabelStyles(r.DepthLabelStyles, list, "ProfileView.DepthLabelStyles", "Profile View Depth Label", "Profile and Section View Styles->Profile View Label Styles");
        }

        private static void GradingLabelStyles(CivilDocument civDoc, List<StyleInfo> list) =>
            LabelStyles(civDoc.Styles.LabelStyles.GradingLabelStyles, list, "Grading.GradingLabelStyles", "Grading Label", "GradingStyles->Grading Label Styles");

        /// <summary>The point label styles of both collections that hold them.</summary>
        private static void PointLabelStyles(CivilDocument civDoc, List<StyleInfo> list)
        {
            LabelStyles(civDoc.Styles.PointLabelStyles, list, "Point.PointLabelStyles", "Point Label", "Point Styles->Point Label Styles");
            LabelStyles(civDoc.Styles.LabelStyles.PointLabelStyles.LabelStyles, list, "Point.PointLabelStyles", "Point Label", "Point Styles->Point Label Styles");
        }

        private static void LineLabelStyles(CivilDocument civDoc, List<StyleInfo> list) =>
            LabelStyles(civDoc.Styles.LabelStyles.GeneralLineLabelStyles, list, "General.LineLabelStyles", "Line Label", "General Label Styles", true, true);

        private static void SectionLabelStyle(CivilDocument civDoc, List<StyleInfo> list)
        {
            SectionLabelStylesRoot r = civDoc.Styles.LabelStyles.SectionLabelStyles;
            LabelStyles(r.MajorOffsetLabelStyles, list, "Section.MajorOffsetLabelStyles", "Section Offset Label", "Corridor Section View Styles->Section Label Styles");
            LabelStyles(r.MinorOffsetLabelStyles, list, "Section.MinorOffsetLabelStyles", "Section Offset Label", "Corridor Section View Styles->Section Label Styles");
            LabelStyles(r.GradeBreakLabelStyles, list, "Section.GradeBreakLabelStyles", "Section Grade Break Label", "Corridor Section View Styles->Section Label Styles");
            LabelStyles(r.SegmentLabelStyles, list, "Section.SegmentLabelStyles", "Section Segment Label", "Corridor Section View Styles->Section Label Styles");
        }

        private static void SectionViewGradePointLabelStyle(CivilDocument civDoc, List<StyleInfo> list)
        {
            SectionViewLabelStylesRoot r = civDoc.Styles.LabelStyles.SectionViewLabelStyles;
            LabelStyles(r.GradeLabelStyles, list, "SectionView.GradeLabelStyles", "Section View Grade Label", "Profile and Section View Styles->Section View Label Styles");
            LabelStyles(r.OffsetElevationLabelStyles, list, "SectionView.OffsetElevationLabelStyles", "Section View Offset Elevation Label", "Profile and Section View Styles->Section View Label Styles");
        }

        private static void ParcelSegmentLabelStyles(CivilDocument civDoc, List<StyleInfo> list)
        {
            ParcelLabelStylesRoot r = civDoc.Styles.LabelStyles.ParcelLabelStyles;
            LabelStyles(r.LineLabelStyles, list, "Parcel.LineLabelStyles", "Parcel Segment Label", "Site Styles->Parcel Label Styles", true, true);
            LabelStyles(r.CurveLabelStyles, list, "Parcel.CurveLabelStyles", "Parcel Segment Label", "Site Styles->Parcel Label Styles", true, true, true);
        }

        private static void ParcelAreaLabelStyles(CivilDocument civDoc, List<StyleInfo> list) =>
            LabelStyles(civDoc.Styles.LabelStyles.ParcelLabelStyles.AreaLabelStyles, list, "Parcel.AreaLabelStyles", "Parcel Area Label", "Site Styles->Parcel Label Styles");

        private static void PipeNetworkLabelStyles(CivilDocument civDoc, List<StyleInfo> list) =>
            LabelStyles(civDoc.Styles.LabelStyles.PipeLabelStyles.PlanProfileLabelStyles, list, "Pipe.PlanProfileLabelStyles", "Plan and Profile Pipe Labels", "Pipe Network Styles->Pipe Label Styles");

        private static void PipeNetworkPartLabelStyles(CivilDocument civDoc, List<StyleInfo> list)
        {
            PipeLabelStylesRoot r = civDoc.Styles.LabelStyles.PipeLabelStyles;
            LabelStyles(r.CrossSectionLabelStyles, list, "Pipe.CrossSectionLabelStyles", "Pipe Crossing Label", "Pipe Network Styles->Pipe Label Styles");
            LabelStyles(r.CrossProfileLabelStyles, list, "Pipe.CrossProfileLabelStyles", "Profile Only Pipe Labels", "Pipe Network Styles->Pipe Label Styles");
        }

        private static void SurfaceLabelStyles(CivilDocument civDoc, List<StyleInfo> list) =>
            LabelStyles(civDoc.Styles.LabelStyles.SurfaceLabelStyles.WatershedLabelStyles, list, "Surface.WatershedLabelStyles", "Watershed Label", "TinSurfaceStyles->Surface Label Styles");

        private static void SurfaceSlopeArrowLabelStyle(CivilDocument civDoc, List<StyleInfo> list) =>
            LabelStyles(civDoc.Styles.LabelStyles.SurfaceLabelStyles.SlopeLabelStyles, list, "Surface.SlopeLabelStyles", "Slope Arrow Label", "TinSurfaceStyles->Surface Label Styles");

        private static void SurfaceSpotElevationLabelStyle(CivilDocument civDoc, List<StyleInfo> list) =>
            LabelStyles(civDoc.Styles.LabelStyles.SurfaceLabelStyles.SpotElevationLabelStyles, list, "Surface.SpotElevationLabelStyles", "Spot Elevation Label", "TinSurfaceStyles->Surface Label Styles");

        private static void CorridorAssemblyLabelStyle(CivilDocument civDoc, List<StyleInfo> list) =>
            LabelStyles(civDoc.Styles.LabelStyles.CorridorLabelStyles.AssemblyLabelStyles, list, "Corridor.AssemblyLabelStyles", "Catching Net Label", "AssemblyStyles->Alignment Label Styles");

        private static void CorridorCalloutLabelStyle(CivilDocument civDoc, List<StyleInfo> list) =>
            LabelStyles(civDoc.Styles.LabelStyles.CorridorLabelStyles.CalloutLabelStyles, list, "Corridor.CalloutLabelStyles", "Corridor Section Set Match Line Label", "CorridorStyles->Corridor Label Styles");

        private static void CorridorFeatureLineLabelStyle(CivilDocument civDoc, List<StyleInfo> list) =>
            LabelStyles(civDoc.Styles.LabelStyles.CorridorLabelStyles.FeatureLineLabelStyles, list, "Corridor.FeatureLineLabelStyles", "Feature Line Label", "CorridorStyles->Corridor Label Styles");

        private static void CorridorBaselineRegionLabelStyles(CivilDocument civDoc, List<StyleInfo> list) =>
            LabelStyles(civDoc.Styles.LabelStyles.CorridorLabelStyles.BaselineRegionLabelStyles, list, "Corridor.BaselineRegionLabelStyles", "Corridor Baseline Region Label", "CorridorStyles->Corridor Label Styles");

        private static void StructureLabelStyles(CivilDocument civDoc, List<StyleInfo> list) =>
            LabelStyles(civDoc.Styles.LabelStyles.StructureLabelStyles.LabelStyles, list, "Structure.StructureLabelStyles", "Structure Label", "Pipe Network Styles->Structure Label Styles");

        private static void StructurePartLabelStyles(CivilDocument civDoc, List<StyleInfo> list)
        {
            LabelStyles(civDoc.Styles.LabelStyles.GetPressureFittingLabelStyles().LabelStyles, list, "PressureFitting.FittingLabelStyles", "Plan and Profile Pressure Pipe Labels", "Pressure Network Styles->Part Label Styles");
            LabelStyles(civDoc.Styles.LabelStyles.GetPressureAppurtenanceLabelStyles().LabelStyles, list, "PressureAppurtenance.AppurtenanceLabelStyles", "Plan and Profile Pressure Pipe Labels", "Pressure Network Styles->Part Label Styles");
        }

        private static void FabricStylesEdgeLabelStyle(CivilDocument civDoc, List<StyleInfo> list) =>
            LabelStyles(civDoc.Styles.LabelStyles.FabricEdgeLabelStyles, list, "Fabric.EdgeLabelStyles", "Fabric Edge Label", "Spanning Pipe Network Label Styles->Fabric Label Styles", true, true);
    }
}
