/*
 * Lists a document's Civil 3D style collections lazily and in a fixed order, pairing each
 * collection of style ObjectIds with a string tag. The single static iterator GetStyleCollections
 * reads each collection from civilDoc.Styles only when enumeration reaches that entry, so calling
 * it fetches nothing, and a collection getter that throws does so inside the caller's loop at that
 * entry. Drawing, band, view and other object style collections carry a null tag, while every
 * label style and table style collection carries "NonBreaking". The point cloud collection is
 * yielded only after a probe through TryGet.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.EditorInput;

namespace TELBEZO.C3D.LayerStyles
{
	public partial class Civil3DStyle : LayerResidentObject
	{
		/// <summary>
		/// This is an iterator method, so the compiler builds a state machine that runs the body up
		/// to the next yield return on each MoveNext. A caller that stops early, for example with
		/// First or a break, never touches the later collections, and enumerating twice reads every
		/// collection from the document again. Because civilDoc is dereferenced only inside the
		/// body, a null argument does not throw at the call but throws NullReferenceException on
		/// the first MoveNext. No filtering is applied, so a collection with no styles is still
		/// yielded as its own entry.
		/// </summary>
		private static IEnumerable<Tuple<IEnumerable<ObjectId>, string>> GetStyleCollections(CivilDocument civilDoc)
		{
			// Top-level object styles come first with a null tag. Item2 is the only thing that
			// sets these entries apart from the label and table entries further down.
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.AlignmentStyles, null);
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.AssemblyStyles, null);
			// Band styles are nested under BandStyles with one collection per band kind, so each
			// kind becomes its own entry rather than part of a merged list.
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.BandStyles.ProfileViewHorizontalGeometryBandStyles, null);
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.BandStyles.ProfileViewPipeNetworkBandStyles, null);
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.BandStyles.ProfileViewProfileDataBandStyles, null);
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.BandStyles.ProfileViewSectionalDataBandStyles, null);
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.BandStyles.ProfileViewSuperElevationBandStyles, null);
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.BandStyles.ProfileViewVerticalGeometryBandStyles, null);
			// This band collection comes from a method call rather than a property. Like every
			// entry, it runs only when enumeration gets here. If it throws, the exception leaves
			// MoveNext and ends the sequence, so no entry after it is produced.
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
			// Label style collections start here. From this line through the pressure appurtenance
			// root below, each one is tagged "NonBreaking" instead of null. Alignment labels are
			// split into one collection per label kind under AlignmentLabelStyles.
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.CantCriticalPointsLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.CurveLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.DesignSpeedLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.GeometryPointLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.LineLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.MajorStationLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.MinorStationLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.PointOfIntersectionLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.SpiralLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.StationEquationLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.StationOffsetLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.SuperelevationCriticalPointsLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.TangentIntersectionLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.AlignmentLabelStyles.VerticalGeometryPointLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.CatchmentLabelStyles.AreaLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.CatchmentLabelStyles.FlowSegmentLabelStyles, "NonBreaking");
			// The general label collections (curve, line, link, marker, note, shape) sit directly
			// on LabelStyles instead of under a per-object root like the alignment and catchment
			// groups above.
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.GeneralCurveLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.GeneralLineLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.GeneralLinkLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.GeneralMarkerLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.GeneralNoteLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.GeneralShapeLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.IntersectionLabelStyles.LocationLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.MatchLineLabelStyles.LeftLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.MatchLineLabelStyles.RightLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ParcelLabelStyles.AreaLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ParcelLabelStyles.CurveLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ParcelLabelStyles.LineLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.PipeLabelStyles.CrossSectionLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.PipeLabelStyles.CrossProfileLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.PipeLabelStyles.PlanProfileLabelStyles, "NonBreaking");
			// The point, sample line, structure and view frame roots each expose a single
			// LabelStyles collection, so each of those roots adds exactly one entry.
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.PointLabelStyles.LabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ProfileLabelStyles.CurveLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ProfileLabelStyles.GradeBreakLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ProfileLabelStyles.HorizontalGeometryPointLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ProfileLabelStyles.LineLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ProfileLabelStyles.MajorStationLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ProfileLabelStyles.MinorStationLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ProfileViewLabelStyles.DepthLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ProfileViewLabelStyles.StationElevationLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ProjectionLabelStyles.ProfileViewProjectionLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ProjectionLabelStyles.SectionViewProjectionLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SampleLineLabelStyles.LabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SectionLabelStyles.GradeBreakLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SectionLabelStyles.MajorOffsetLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SectionLabelStyles.MinorOffsetLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SectionLabelStyles.SegmentLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SectionViewLabelStyles.GradeLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SectionViewLabelStyles.OffsetElevationLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.StructureLabelStyles.LabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SurfaceLabelStyles.ContourLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SurfaceLabelStyles.SlopeLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SurfaceLabelStyles.SpotElevationLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.SurfaceLabelStyles.WatershedLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LabelStyles.ViewFrameLabelStyles.LabelStyles, "NonBreaking");

			// The survey label root comes from a method call and is kept in a local, so its three
			// collections are all read from that one root object. The call runs only after the
			// view frame entry has been consumed. The local is held in the iterator's state across
			// the three yields that use it.
			var surveyLabelStyles = civilDoc.Styles.LabelStyles.GetSurveyLabelStyles();
			yield return new Tuple<IEnumerable<ObjectId>, string>(surveyLabelStyles.LineLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(surveyLabelStyles.FigureLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(surveyLabelStyles.CurveLabelStyles, "NonBreaking");

			// Pressure pipe labels follow the same pattern: one call fetches the root, then three
			// collections are read from it. These names use Crossing rather than the Cross prefix
			// of the gravity pipe collections above.
			var pressurePipeLabelStyles = civilDoc.Styles.LabelStyles.GetPressurePipeLabelStyles();
			yield return new Tuple<IEnumerable<ObjectId>, string>(pressurePipeLabelStyles.PlanProfileLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(pressurePipeLabelStyles.CrossingSectionLabelStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(pressurePipeLabelStyles.CrossingProfileLabelStyles, "NonBreaking");

			// The pressure fitting root and the pressure appurtenance root below each contribute
			// only their single LabelStyles collection, still tagged "NonBreaking".
			var pressureFittingLabelStyles = 
				civilDoc.Styles.LabelStyles.GetPressureFittingLabelStyles();
			yield return new Tuple<IEnumerable<ObjectId>, string>(pressureFittingLabelStyles.LabelStyles, "NonBreaking");

			Autodesk.Civil.DatabaseServices.Styles.LabelStylesPressureAppurtenanceRoot pressureAppurtenanceLabelStyles = civilDoc.Styles.LabelStyles.GetPressureAppurtenanceLabelStyles();
			yield return new Tuple<IEnumerable<ObjectId>, string>(pressureAppurtenanceLabelStyles.LabelStyles, "NonBreaking");

			// Here the label section ends and null-tagged object styles resume. They continue up
			// to the table styles, so null entries come in two separate runs rather than one
			// block.
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.LinkStyles, null);
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.MarkerStyles, null);
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.MassHaulLineStyles, null);
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.MassHaulViewStyles, null);
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.MatchLineStyles, null);
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.ParcelStyles, null);
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.PipeStyles, null);
			// PointCloudStyles is probed before it is yielded. The lambda casts every id and
			// copies the ids into a List, which forces a full pass over the collection inside
			// TryGet. The entry is produced only when TryGet's result is not null. Otherwise
			// enumeration goes straight on to PointStyles, and the sequence is one entry shorter.
			if (TryGet<List<ObjectId>>(() => civilDoc.Styles.PointCloudStyles.Cast<ObjectId>().ToList()) != null)
			{
				// The yielded value is a fresh read of the PointCloudStyles property, not the List
				// built for the probe. Callers therefore enumerate the document's collection
				// object itself.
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
			// The three pressure network style collections are obtained through Get methods rather
			// than properties. Like the pressure label roots, they are evaluated only when
			// enumeration reaches each line.
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.GetPressurePipeStyles(), null);
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.GetPressureFittingStyles(), null);
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.GetPressureAppurtenanceStyles(), null);
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.ViewFrameStyles, null);
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.SuperelevationViewStyles, null);
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.SurfaceStyles, null);
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.SurveyFigureStyles, null);
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.SurveyNetworkStyles, null);
			// Table style collections close the sequence and are tagged "NonBreaking" like the
			// labels. Item2 therefore groups tables together with labels and separates both from
			// every null-tagged entry.
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.AlignmentCurveTableStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.AlignmentLineTableStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.AlignmentSegmentTableStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.AlignmentSpiralTableStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.ParcelAreaTableStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.ParcelCurveTableStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.ParcelLineTableStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.ParcelSegmentTableStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.PipeTableStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.PointTableStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.QuantityTakeoffMaterialTableStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.QuantityTakeoffTotalVolumeTableStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.SectionViewMaterialTableStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.SectionViewTotalVolumeTableStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.StructureTableStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.SurfaceContourTableStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.SurfaceDirectionTableStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.SurfaceElevationTableStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.SurfaceSlopeArrowContourTableStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.SurfaceSlopeTableStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.SurfaceUserDefinedContourTableStyles, "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.SurfaceWatershedTableStyles, "NonBreaking");
			// The pressure pipe, fitting and appurtenance table collections are again fetched by
			// method calls, each run only when reached.
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.GetPressurePipeTableStyles(), "NonBreaking");
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.GetPressureFittingTableStyles(), "NonBreaking");
			// This is the last entry. After it is consumed, the next MoveNext returns false and
			// the sequence ends without any further calls into the document.
			yield return new Tuple<IEnumerable<ObjectId>, string>(civilDoc.Styles.TableStyles.GetPressureAppurtenanceTableStyles(), "NonBreaking");
		}
	}
}
