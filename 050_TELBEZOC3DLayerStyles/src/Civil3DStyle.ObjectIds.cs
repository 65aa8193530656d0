/*
 * Builds, in a fixed order, the list of Civil 3D style collections that this layer-resident style
 * type works over, by reading the style roots of a CivilDocument. Each entry pairs a collection of
 * style ObjectIds with a group string. The string is null for object, band and table-independent
 * styles, and names a label group such as "Surface" or "Survey" for label styles, or "Table" for
 * table styles. Because the single method is an iterator, no collection is read until a caller
 * enumerates, and a caller that stops early never touches the later roots. Only the point cloud
 * entry is probed before it is yielded; every other entry is yielded unconditionally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
namespace TELBEZO.C3D.LayerStyles;

public partial class Civil3DStyle : LayerResidentObject
{
	/// <summary>
	/// Lazily yields one tuple per style collection, with no filtering, sorting or de-duplication,
	/// so consumers receive them in exactly the order written here. Item1 is the collection as
	/// returned by the Civil API, and reading its ids is left to the caller. Item2 is the group
	/// label. A property that throws does so at the MoveNext that reaches it, after every earlier
	/// tuple has already been handed out. Because civilDoc is captured by the iterator, it must
	/// stay valid for as long as the caller keeps enumerating.
	/// </summary>
	public override IEnumerable<Tuple<IEnumerable<ObjectId>, string>> GetObjectIds(CivilDocument civilDoc)
	{
		// Top-level object styles carry a null group, which lets consumers tell them apart from
		// label and table styles, whose group string is never null here.
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.AlignmentStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.AssemblyStyles, null);
		// Band styles are flattened into separate entries per band kind, and all of them keep a
		// null group like the object styles rather than getting a "Band" label.
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.BandStyles.ProfileViewHorizontalGeometryBandStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.BandStyles.ProfileViewPipeNetworkBandStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.BandStyles.ProfileViewProfileDataBandStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.BandStyles.ProfileViewSectionalDataBandStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.BandStyles.ProfileViewSuperElevationBandStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.BandStyles.ProfileViewVerticalGeometryBandStyles, null);
		// The pressure network band styles come from a Get method rather than a property, but they
		// are yielded the same way. The call happens only when enumeration reaches this entry.
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.BandStyles.GetProfileViewPressureNetworkBandStyles(), null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.BandStyles.SectionViewSectionDataBandStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.BandStyles.SectionViewSegmentsBandStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.BuildingSiteStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.CantViewStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.CatchmentStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.CorridorStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.FeatureLineStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.SlopePatternStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.CodeSetStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.GradingStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.GroupPlotStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.InterferenceStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.IntersectionStyles, null);
		// From here the label styles start, each tagged with the name of its label group. Several
		// consecutive entries share one string, so the string alone does not identify which
		// sub-collection a tuple came from.
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.CantCriticalPointsLabelStyles, "Alignment/Profile");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.CurveLabelStyles, "Alignment/Profile");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.DesignSpeedLabelStyles, "Alignment/Profile");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.GeometryPointLabelStyles, "Alignment/Profile");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.LineLabelStyles, "Alignment/Profile");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.MajorStationLabelStyles, "Alignment/Profile");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.MinorStationLabelStyles, "Alignment/Profile");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.PointOfIntersectionLabelStyles, "Alignment/Profile");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.SpiralLabelStyles, "Alignment/Profile");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.StationEquationLabelStyles, "Alignment/Profile");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.StationOffsetLabelStyles, "Alignment/Profile");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.SuperelevationCriticalPointsLabelStyles, "Alignment/Profile");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.TangentIntersectionLabelStyles, "Alignment/Profile");
		// Vertical geometry point labels stay in the "Alignment/Profile" group because they belong
		// to the alignment label root, while the profile label root's own collections further down
		// use "Profile".
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.VerticalGeometryPointLabelStyles, "Alignment/Profile");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.CatchmentLabelStyles.AreaLabelStyles, "Catchment");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.CatchmentLabelStyles.FlowSegmentLabelStyles, "Catchment");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.GeneralCurveLabelStyles, "General");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.GeneralLineLabelStyles, "General");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.GeneralLinkLabelStyles, "General");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.GeneralMarkerLabelStyles, "General");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.GeneralNoteLabelStyles, "General");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.GeneralShapeLabelStyles, "General");
		// Some groups contribute a single collection, such as "Intersection" here, and others
		// several, such as "Match Line" with left and right.
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.IntersectionLabelStyles.LocationLabelStyles, "Intersection");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.MatchLineLabelStyles.LeftLabelStyles, "Match Line");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.MatchLineLabelStyles.RightLabelStyles, "Match Line");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ParcelLabelStyles.AreaLabelStyles, "Parcel");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ParcelLabelStyles.CurveLabelStyles, "Parcel");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ParcelLabelStyles.LineLabelStyles, "Parcel");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.PipeLabelStyles.CrossSectionLabelStyles, "Pipe");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.PipeLabelStyles.CrossProfileLabelStyles, "Pipe");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.PipeLabelStyles.PlanProfileLabelStyles, "Pipe");
		// Point, structure, sample line and view frame label roots expose one collection named
		// LabelStyles, and each is yielded under its own group string.
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.PointLabelStyles.LabelStyles, "Point");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ProfileLabelStyles.CurveLabelStyles, "Profile");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ProfileLabelStyles.GradeBreakLabelStyles, "Profile");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ProfileLabelStyles.HorizontalGeometryPointLabelStyles, "Profile");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ProfileLabelStyles.LineLabelStyles, "Profile");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ProfileLabelStyles.MajorStationLabelStyles, "Profile");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ProfileLabelStyles.MinorStationLabelStyles, "Profile");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ProfileViewLabelStyles.DepthLabelStyles, "Profile View");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ProfileViewLabelStyles.StationElevationLabelStyles, "Profile View");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ProjectionLabelStyles.ProfileViewProjectionLabelStyles, "Projection");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ProjectionLabelStyles.SectionViewProjectionLabelStyles, "Projection");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SampleLineLabelStyles.LabelStyles, "Sample Line");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SectionLabelStyles.GradeBreakLabelStyles, "Section");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SectionLabelStyles.MajorOffsetLabelStyles, "Section");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SectionLabelStyles.MinorOffsetLabelStyles, "Section");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SectionLabelStyles.SegmentLabelStyles, "Section");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SectionLabelStyles.CorridorPointLabelStyles, "Section");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SectionViewLabelStyles.GradeLabelStyles, "Section View");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SectionViewLabelStyles.OffsetElevationLabelStyles, "Section View");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.StructureLabelStyles.LabelStyles, "Structure");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SurfaceLabelStyles.ContourLabelStyles, "Surface");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SurfaceLabelStyles.SlopeLabelStyles, "Surface");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SurfaceLabelStyles.SpotElevationLabelStyles, "Surface");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SurfaceLabelStyles.WatershedLabelStyles, "Surface");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ViewFrameLabelStyles.LabelStyles, "View Frame");
		// The survey label root is fetched once into a local and reused for its three collections.
		// Like every other read, this happens only when the caller's enumeration gets this far,
		// not when GetObjectIds is called.
		LabelStylesSurveyRoot labelStylesSurveyRoot = civilDoc.Styles.LabelStyles.GetSurveyLabelStyles();
		yield return new Tuple<IEnumerable<ObjectId>, string>(labelStylesSurveyRoot.LineLabelStyles, "Survey");
		yield return new Tuple<IEnumerable<ObjectId>, string>(labelStylesSurveyRoot.FigureLabelStyles, "Survey");
		yield return new Tuple<IEnumerable<ObjectId>, string>(labelStylesSurveyRoot.CurveLabelStyles, "Survey");
		// Pressure pipe, fitting and appurtenance label roots are each fetched through a Get
		// method. All of their collections share the "Pressure Network" group, so a consumer
		// grouping by the string sees them as one group.
		LabelStylesPressureNetworkLinkRoot pressurePipeLabelStyles = civilDoc.Styles.LabelStyles.GetPressurePipeLabelStyles();
		yield return new Tuple<IEnumerable<ObjectId>, string>(pressurePipeLabelStyles.PlanProfileLabelStyles, "Pressure Network");
		yield return new Tuple<IEnumerable<ObjectId>, string>(pressurePipeLabelStyles.CrossingSectionLabelStyles, "Pressure Network");
		yield return new Tuple<IEnumerable<ObjectId>, string>(pressurePipeLabelStyles.CrossingProfileLabelStyles, "Pressure Network");
		// The fitting root exposes a single LabelStyles collection, which lands in the same
		// "Pressure Network" group as the pipe label collections above.
		LabelStylesPressureFittingRoot pressureFittingLabelStyles = civilDoc.Styles.LabelStyles.GetPressureFittingLabelStyles();
		yield return new Tuple<IEnumerable<ObjectId>, string>(pressureFittingLabelStyles.LabelStyles, "Pressure Network");
		LabelStylesPressureAppurtenanceRoot pressureAppurtenanceLabelStyles = civilDoc.Styles.LabelStyles.GetPressureAppurtenanceLabelStyles();
		yield return new Tuple<IEnumerable<ObjectId>, string>(pressureAppurtenanceLabelStyles.LabelStyles, "Pressure Network");
		// The label and table-free section ends here, and the remaining object styles go back to a
		// null group.
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LinkStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.MarkerStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.MassHaulLineStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.MassHaulViewStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.MatchLineStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.ParcelStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.PipeStyles, null);
		// ToList forces a full enumeration inside InvokeOrDefault, so any failure while reading
		// the point cloud style ids is met inside that call rather than in the caller's loop. A
		// null result skips this entry entirely, and enumeration continues with point styles. The
		// probed list is discarded after the check.
		if (InvokeOrDefault(() => civilDoc.Styles.PointCloudStyles.ToList()) != null)
		{
			// The collection itself is yielded, not the probed list, so point cloud styles are
			// enumerated once by the probe and again by whoever consumes this tuple.
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.PointCloudStyles, null);
		}
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.PointStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.ProfileStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.ProfileViewStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.ProjectionStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.SampleLineStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.SectionStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.SectionViewStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.ShapeStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.StructureStyles, null);
		// This call is not wrapped in InvokeOrDefault, so a failure here propagates to the
		// enumerating caller even after the guarded call above has run. Unlike the point cloud
		// styles, pressure pipe styles have no guard.
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.GetPressurePipeStyles(), null);
		// Fitting and appurtenance object styles also come from Get methods on the style root and
		// are yielded with a null group, as are the pressure pipe styles just above.
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.GetPressureFittingStyles(), null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.GetPressureAppurtenanceStyles(), null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.ViewFrameStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.SuperelevationViewStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.SurfaceStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.SurveyFigureStyles, null);
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.SurveyNetworkStyles, null);
		// All table styles share the single group string "Table", whether they belong to
		// alignments, parcels, pipes, points, quantity takeoff, sections, structures or surfaces.
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.AlignmentCurveTableStyles, "Table");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.AlignmentLineTableStyles, "Table");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.AlignmentSegmentTableStyles, "Table");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.AlignmentSpiralTableStyles, "Table");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.ParcelAreaTableStyles, "Table");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.ParcelCurveTableStyles, "Table");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.ParcelLineTableStyles, "Table");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.ParcelSegmentTableStyles, "Table");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.PipeTableStyles, "Table");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.PointTableStyles, "Table");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.QuantityTakeoffMaterialTableStyles, "Table");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.QuantityTakeoffTotalVolumeTableStyles, "Table");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.SectionViewMaterialTableStyles, "Table");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.SectionViewTotalVolumeTableStyles, "Table");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.StructureTableStyles, "Table");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.SurfaceContourTableStyles, "Table");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.SurfaceDirectionTableStyles, "Table");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.SurfaceElevationTableStyles, "Table");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.SurfaceSlopeArrowContourTableStyles, "Table");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.SurfaceSlopeTableStyles, "Table");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.SurfaceUserDefinedContourTableStyles, "Table");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.SurfaceWatershedTableStyles, "Table");
		// The last three entries come from Get methods for the pressure network table styles, also
		// grouped as "Table". After the appurtenance table styles, the iterator ends and the
		// caller's enumeration completes.
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.GetPressurePipeTableStyles(), "Table");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.GetPressureFittingTableStyles(), "Table");
		yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.GetPressureAppurtenanceTableStyles(), "Table");
	}
}
