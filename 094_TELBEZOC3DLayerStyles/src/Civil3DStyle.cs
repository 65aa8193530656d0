/*
 * Produces the Civil 3D style collections that this partial class works through, as a lazily built
 * sequence of pairs in a fixed order. Each pair holds the ObjectId collection of one style group
 * and a string, which is null for document-level collections and band styles and is a dotted group
 * path for label and table style groups. GetStyleCollections is an iterator, so no part of the
 * CivilDocument is read until a caller enumerates, and each collection is read only when its pair
 * is reached. The point cloud group is the one pair produced conditionally, through the class's
 * TryGet helper, and the survey and pressure label groups come from getter methods whose results
 * are held in locals across several yields.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.AutoCAD.DatabaseServices;

using Autodesk.AutoCAD.Runtime;

using Autodesk.Civil.DatabaseServices.Styles;

namespace TELBEZO.C3D.LayerStyles
{
    public partial class Civil3DStyle: LayerResidentObject
    {
        // return a flat zip of the style collections and the
        // function to get their names.

        public IEnumerable<Tuple<IEnumerable<ObjectId>, string>>
          GetStyleCollections(
            Autodesk.Civil.DatabaseServices.CivilDocument civilDoc
          )
        {
            // Nothing in the method body runs when GetStyleCollections is called; civilDoc.Styles
            // is first read when the caller asks for the first element. A null civilDoc therefore
            // throws a NullReferenceException at that first MoveNext, not at the call. Item1 is
            // the style collection itself, typed as IEnumerable<ObjectId>, and Item2 is null
            // because alignment styles sit directly under Styles.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.AlignmentStyles,
              null
            );
            // Assembly styles are another collection directly under Styles, so the pair carries no
            // group text, and a caller gets only the ids to identify it.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.AssemblyStyles,
              null
            );

            // Band style groups are nested under Styles.BandStyles, yet their pairs still carry
            // null, unlike the nested label and table groups further down. The string therefore
            // marks label and table groups, not nesting in general.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.BandStyles.ProfileViewHorizontalGeometryBandStyles,
              null
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.BandStyles.ProfileViewPipeNetworkBandStyles,
              null
            );
            // Profile view band groups come one after another, each as its own pair, so a caller
            // sees six separate collections and not one merged band list.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.BandStyles.ProfileViewProfileDataBandStyles,
              null
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.BandStyles.ProfileViewSectionalDataBandStyles,
              null
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.BandStyles.ProfileViewSuperElevationBandStyles,
              null
            );
            // The last of the profile view band groups; the section view band groups follow
            // directly.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.BandStyles.ProfileViewVerticalGeometryBandStyles,
              null
            );

            // Section view band groups follow the profile view ones. A caller that matches results
            // by position depends on this exact order, and inserting or moving a yield shifts
            // every later pair.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.BandStyles.SectionViewSectionDataBandStyles,
              null
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.BandStyles.SectionViewSegmentsBandStyles,
              null
            );

            // Document-level collections resume here, each paired with null, until the label style
            // groups begin.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.BuildingSiteStyles,
              null
            );

            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.CantViewStyles,
              null
            );
            // Each property access such as CatchmentStyles happens only when the consumer advances
            // to this pair. If an access throws, enumeration stops there and the pairs after it
            // are never produced.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.CatchmentStyles,
              null
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.CorridorStyles,
              null
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.FeatureLineStyles,
              null
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.SlopePatternStyles,
              null
            );
            // Code set styles are yielded like the other top-level groups; only the ObjectId
            // collection is passed on and no text identifies it.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.CodeSetStyles,
              null
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.GradingStyles,
              null
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.GroupPlotStyles,
              null
            );

            // Interference and intersection style collections each get their own null-labelled
            // pair, kept separate from the intersection label styles that appear later with a
            // string.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.InterferenceStyles,
              null
            );

            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.IntersectionStyles,
              null
            );

            // Label style groups start here, and Item2 carries the path below Styles.LabelStyles.
            // For example, Styles.LabelStyles.AlignmentLabelStyles.CurveLabelStyles gets
            // "AlignmentLabelStyles.CurveLabelStyles". The leading LabelStyles segment is always
            // left out of the string.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.AlignmentLabelStyles.CantCriticalPointsLabelStyles,
              "AlignmentLabelStyles.CantCriticalPointsLabelStyles"
            );

            // The string repeats the property chain as literal text, so renaming or moving a
            // property here does not update the label; the two have to be edited together.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.AlignmentLabelStyles.CurveLabelStyles,
              "AlignmentLabelStyles.CurveLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.AlignmentLabelStyles.DesignSpeedLabelStyles,
              "AlignmentLabelStyles.DesignSpeedLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.AlignmentLabelStyles.GeometryPointLabelStyles,
              "AlignmentLabelStyles.GeometryPointLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.AlignmentLabelStyles.LineLabelStyles,
              "AlignmentLabelStyles.LineLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.AlignmentLabelStyles.MajorStationLabelStyles,
              "AlignmentLabelStyles.MajorStationLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.AlignmentLabelStyles.MinorStationLabelStyles,
              "AlignmentLabelStyles.MinorStationLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.AlignmentLabelStyles.PointOfIntersectionLabelStyles,
              "AlignmentLabelStyles.PointOfIntersectionLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.AlignmentLabelStyles.SpiralLabelStyles,
              "AlignmentLabelStyles.SpiralLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.AlignmentLabelStyles.StationEquationLabelStyles,
              "AlignmentLabelStyles.StationEquationLabelStyles"
            );
            // Each alignment label group is its own pair with its own string, so a caller can
            // tell, for example, station offset labels from major station labels even though both
            // are alignment labels.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.AlignmentLabelStyles.StationOffsetLabelStyles,
              "AlignmentLabelStyles.StationOffsetLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.AlignmentLabelStyles.SuperelevationCriticalPointsLabelStyles,
              "AlignmentLabelStyles.SuperelevationCriticalPointsLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.AlignmentLabelStyles.TangentIntersectionLabelStyles,
              "AlignmentLabelStyles.TangentIntersectionLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.AlignmentLabelStyles.VerticalGeometryPointLabelStyles,
              "AlignmentLabelStyles.VerticalGeometryPointLabelStyles"
            );
            // Catchment label groups use the same two-segment form, group then collection, as the
            // alignment ones above.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.CatchmentLabelStyles.AreaLabelStyles,
              "CatchmentLabelStyles.AreaLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.CatchmentLabelStyles.FlowSegmentLabelStyles,
              "CatchmentLabelStyles.FlowSegmentLabelStyles"
            );
            // The General* label groups sit directly under LabelStyles, so their strings have a
            // single segment, such as "GeneralCurveLabelStyles", with no dot.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.GeneralCurveLabelStyles,
              "GeneralCurveLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.GeneralLineLabelStyles,
              "GeneralLineLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.GeneralLinkLabelStyles,
              "GeneralLinkLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.GeneralMarkerLabelStyles,
              "GeneralMarkerLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.GeneralNoteLabelStyles,
              "GeneralNoteLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.GeneralShapeLabelStyles,
              "GeneralShapeLabelStyles"
            );
            // Unlike the neighbouring pairs, this string names only the group
            // IntersectionLabelStyles and not the LocationLabelStyles collection actually read, so
            // the text does not spell out the full property path.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.IntersectionLabelStyles.LocationLabelStyles,
              "IntersectionLabelStyles"
            );
            // Match line labels are split into left and right collections, which produce two pairs
            // whose strings differ only in the last segment.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.MatchLineLabelStyles.LeftLabelStyles,
              "MatchLineLabelStyles.LeftLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.MatchLineLabelStyles.RightLabelStyles,
              "MatchLineLabelStyles.RightLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.ParcelLabelStyles.AreaLabelStyles,
              "ParcelLabelStyles.AreaLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.ParcelLabelStyles.CurveLabelStyles,
              "ParcelLabelStyles.CurveLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.ParcelLabelStyles.LineLabelStyles,
              "ParcelLabelStyles.LineLabelStyles"
            );
            // Pipe label groups read three collections from PipeLabelStyles, each with a matching
            // two-segment string.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.PipeLabelStyles.CrossSectionLabelStyles,
              "PipeLabelStyles.CrossSectionLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.PipeLabelStyles.CrossProfileLabelStyles,
              "PipeLabelStyles.CrossProfileLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.PipeLabelStyles.PlanProfileLabelStyles,
              "PipeLabelStyles.PlanProfileLabelStyles"
            );
            // For point labels the collection property is itself named LabelStyles, so the string
            // ends in ".LabelStyles" rather than a more specific name. The same holds for the
            // sample line, structure and view frame groups.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.PointLabelStyles.LabelStyles,
              "PointLabelStyles.LabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.ProfileLabelStyles.CurveLabelStyles,
              "ProfileLabelStyles.CurveLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.ProfileLabelStyles.GradeBreakLabelStyles,
              "ProfileLabelStyles.GradeBreakLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.ProfileLabelStyles.HorizontalGeometryPointLabelStyles,
              "ProfileLabelStyles.HorizontalGeometryPointLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.ProfileLabelStyles.LineLabelStyles,
              "ProfileLabelStyles.LineLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.ProfileLabelStyles.MajorStationLabelStyles,
              "ProfileLabelStyles.MajorStationLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.ProfileLabelStyles.MinorStationLabelStyles,
              "ProfileLabelStyles.MinorStationLabelStyles"
            );
            // Profile view label groups are a separate set from the profile label groups just
            // above, and the string's first segment keeps the two apart.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.ProfileViewLabelStyles.DepthLabelStyles,
              "ProfileViewLabelStyles.DepthLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.ProfileViewLabelStyles.StationElevationLabelStyles,
              "ProfileViewLabelStyles.StationElevationLabelStyles"
            );
            // Projection label groups are split by the view they appear in, profile view or
            // section view, and each becomes its own pair.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.ProjectionLabelStyles.ProfileViewProjectionLabelStyles,
              "ProjectionLabelStyles.ProfileViewProjectionLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.ProjectionLabelStyles.SectionViewProjectionLabelStyles,
              "ProjectionLabelStyles.SectionViewProjectionLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.SampleLineLabelStyles.LabelStyles,
              "SampleLineLabelStyles.LabelStyles"
            );
            // Section label groups follow the same group.collection naming; grade break, offset
            // and segment collections are yielded in turn.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.SectionLabelStyles.GradeBreakLabelStyles,
              "SectionLabelStyles.GradeBreakLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.SectionLabelStyles.MajorOffsetLabelStyles,
              "SectionLabelStyles.MajorOffsetLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.SectionLabelStyles.MinorOffsetLabelStyles,
              "SectionLabelStyles.MinorOffsetLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.SectionLabelStyles.SegmentLabelStyles,
              "SectionLabelStyles.SegmentLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.SectionViewLabelStyles.GradeLabelStyles,
              "SectionViewLabelStyles.GradeLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.SectionViewLabelStyles.OffsetElevationLabelStyles,
              "SectionViewLabelStyles.OffsetElevationLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.StructureLabelStyles.LabelStyles,
              "StructureLabelStyles.LabelStyles"
            );

            // Surface label groups cover contour, slope, spot elevation and watershed labels, each
            // read from SurfaceLabelStyles when enumeration reaches it.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.SurfaceLabelStyles.ContourLabelStyles,
              "SurfaceLabelStyles.ContourLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.SurfaceLabelStyles.SlopeLabelStyles,
              "SurfaceLabelStyles.SlopeLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.SurfaceLabelStyles.SpotElevationLabelStyles,
              "SurfaceLabelStyles.SpotElevationLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.SurfaceLabelStyles.WatershedLabelStyles,
              "SurfaceLabelStyles.WatershedLabelStyles"
            );

            // View frame labels are the last group read straight from a LabelStyles property; the
            // groups after this one come from getter methods.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LabelStyles.ViewFrameLabelStyles.LabelStyles,
              "ViewFrameLabelStyles.LabelStyles"
            );
            // GetSurveyLabelStyles is called once and its result is kept in a local. Because the
            // local is part of the iterator's saved state, the three survey pairs below reuse that
            // object instead of calling the getter on each yield. The call happens only when
            // enumeration reaches this point.
            var surveyLabelStyles = civilDoc.Styles.LabelStyles.GetSurveyLabelStyles();
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              surveyLabelStyles.LineLabelStyles,
              "SurveyLabelStyles.LineLabelStyles"
            );
            // This pair and the next read other collections from the same surveyLabelStyles object
            // fetched above.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              surveyLabelStyles.FigureLabelStyles,
              "SurveyLabelStyles.FigureLabelStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              surveyLabelStyles.CurveLabelStyles,
              "SurveyLabelStyles.CurveLabelStyles"
            );

            // Each pressure label group comes from its own getter on LabelStyles, called only when
            // enumeration gets here, and is stored in a local used for a single pair.
            var pressurePipeLabelStyles = civilDoc.Styles.LabelStyles.GetPressurePipeLabelStyles();
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              pressurePipeLabelStyles.LabelStyles,
              "PressurePipeLabelStyles.LabelStyles"
            );
            // Pressure fitting labels follow the same pattern as pressure pipe labels: one getter
            // call, one pair, and a string ending in ".LabelStyles".
            var pressureFittingLabelStyles = civilDoc.Styles.LabelStyles.GetPressureFittingLabelStyles();
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              pressureFittingLabelStyles.LabelStyles,
              "PressureFittingLabelStyles.LabelStyles"
            );
            // The last label group; after this pair the strings go back to null.
            var pressureAppurtenanceLabelStyles = civilDoc.Styles.LabelStyles.GetPressureAppurtenanceLabelStyles();
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              pressureAppurtenanceLabelStyles.LabelStyles,
              "PressureAppurtenanceLabelStyles.LabelStyles"
            );
            // Document-level collections resume with null strings and run from link styles through
            // survey network styles, before the table groups.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.LinkStyles,
              null
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.MarkerStyles,
              null
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.MassHaulLineStyles,
              null
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.MassHaulViewStyles,
              null
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.MatchLineStyles,
              null
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.ParcelStyles,
              null
            );
            // Pipe styles are the document-level styles for pipes, kept separate from the pipe
            // label and pipe table groups, which carry strings.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.PipeStyles,
              null
            );
            // TryGet receives a lambda instead of a value, so reading PointCloudStyles and copying
            // it with ToList happens inside TryGet. Only a non-null result lets the pair be
            // yielded. Otherwise the sequence goes straight on to PointStyles with no placeholder,
            // so every later pair moves one position earlier.
            if (TryGet<List<ObjectId>>(() => civilDoc.Styles.PointCloudStyles.ToList()) != null)
            {
                // The pair holds the PointCloudStyles property read again, not the List built for
                // the check, so the caller enumerates the collection itself.
                yield return new Tuple<IEnumerable<ObjectId>, string>(
                  civilDoc.Styles.PointCloudStyles,
                  null
                );
            }
            // This is the first pair after the point cloud check and is always produced, whether
            // or not the point cloud pair came before it.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.PointStyles,
              null
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.ProfileStyles,
              null
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.ProfileViewStyles,
              null
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.ProjectionStyles,
              null
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.SampleLineStyles,
              null
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.SectionStyles,
              null
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.SectionViewStyles,
              null
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.ShapeStyles,
              null
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.StructureStyles,
              null
            );
            // Pressure network styles are reached through getter methods on Styles, not
            // properties. Their pairs still carry null, like the other document-level collections.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.GetPressurePipeStyles(),
              null
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.GetPressureFittingStyles(),
              null
            );
            // Like the two pressure getters before it, GetPressureAppurtenanceStyles is called
            // afresh when this pair is reached; no local holds its result.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.GetPressureAppurtenanceStyles(),
              null
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.ViewFrameStyles,
              null
            );

            // Superelevation view, surface and survey style collections finish the null-labelled
            // document-level run.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.SuperelevationViewStyles,
              null
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.SurfaceStyles,
              null
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.SurveyFigureStyles,
              null
            );
            // The last document-level pair with a null string; every pair after it is a table
            // group.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.SurveyNetworkStyles,
              null
            );

            // Table style groups carry strings that start with "TableStyles.", the form used for
            // nested label groups but keeping the parent name. For example,
            // Styles.TableStyles.PipeTableStyles gets "TableStyles.PipeTableStyles".
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.TableStyles.AlignmentCurveTableStyles,
              "TableStyles.AlignmentCurveTableStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.TableStyles.AlignmentLineTableStyles,
              "TableStyles.AlignmentLineTableStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.TableStyles.AlignmentSegmentTableStyles,
              "TableStyles.AlignmentSegmentTableStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.TableStyles.AlignmentSpiralTableStyles,
              "TableStyles.AlignmentSpiralTableStyles"
            );
            // Parcel table groups cover area, curve, line and segment tables, each yielded as its
            // own pair.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.TableStyles.ParcelAreaTableStyles,
              "TableStyles.ParcelAreaTableStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.TableStyles.ParcelCurveTableStyles,
              "TableStyles.ParcelCurveTableStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.TableStyles.ParcelLineTableStyles,
              "TableStyles.ParcelLineTableStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.TableStyles.ParcelSegmentTableStyles,
              "TableStyles.ParcelSegmentTableStyles"
            );
            // Pipe and point table groups each get one pair; their strings differ only in the
            // final segment.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.TableStyles.PipeTableStyles,
              "TableStyles.PipeTableStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.TableStyles.PointTableStyles,
              "TableStyles.PointTableStyles"
            );
            // Quantity takeoff tables come as material and total volume collections, mirrored
            // below by the section view table pair.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.TableStyles.QuantityTakeoffMaterialTableStyles,
              "TableStyles.QuantityTakeoffMaterialTableStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.TableStyles.QuantityTakeoffTotalVolumeTableStyles,
              "TableStyles.QuantityTakeoffTotalVolumeTableStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.TableStyles.SectionViewMaterialTableStyles,
              "TableStyles.SectionViewMaterialTableStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.TableStyles.SectionViewTotalVolumeTableStyles,
              "TableStyles.SectionViewTotalVolumeTableStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.TableStyles.StructureTableStyles,
              "TableStyles.StructureTableStyles"
            );
            // Surface table groups take up the end of the sequence, one pair per table type.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.TableStyles.SurfaceContourTableStyles,
              "TableStyles.SurfaceContourTableStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.TableStyles.SurfaceDirectionTableStyles,
              "TableStyles.SurfaceDirectionTableStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.TableStyles.SurfaceElevationTableStyles,
              "TableStyles.SurfaceElevationTableStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.TableStyles.SurfaceSlopeArrowContourTableStyles,
              "TableStyles.SurfaceSlopeArrowContourTableStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.TableStyles.SurfaceSlopeTableStyles,
              "TableStyles.SurfaceSlopeTableStyles"
            );
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.TableStyles.SurfaceUserDefinedContourTableStyles,
              "TableStyles.SurfaceUserDefinedContourTableStyles"
            );
            // The final pair. After it the iterator ends, and a caller that stops enumerating
            // earlier never reads the collections that come later.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
              civilDoc.Styles.TableStyles.SurfaceWatershedTableStyles,
              "TableStyles.SurfaceWatershedTableStyles"
            );
        }
    }
}
