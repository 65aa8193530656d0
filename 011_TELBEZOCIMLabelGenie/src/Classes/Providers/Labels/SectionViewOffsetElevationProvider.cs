/*
 * Creates and updates Civil 3D section view offset/elevation labels for locations taken from
 * hatch, polyline, 3D polyline, block, arc and line sources, each tied to a required section view.
 * The static formatting definitions describe what a user can set: label style, marker style,
 * layer, layout affix, rotation, marker flip and marker X/Y shift. ProcessLabels reads those
 * values once, then walks the unmapped locations grouped by their section view. For each location
 * it turns the plan point into an offset and elevation, creates a new label or reuses or replaces
 * the mapped one, then sets layer, styles, values and rotation. GetExistingLabels and EraseAll
 * both work on the same label class in model space.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels
{
    internal class SectionViewOffsetElevationProvider : LabelProvider, IRequire<SectionViewProvider>,
        IAnchorTo<HatchProvider>, ISourceFrom<HatchProvider>,
        IAnchorTo<PolylineProvider>, ISourceFrom<PolylineProvider>,
        IAnchorTo<Polyline3dProvider>, ISourceFrom<Polyline3dProvider>,
        IAnchorTo<BlockDataProvider>, ISourceFrom<BlockDataProvider>,
        IAnchorTo<ArcProvider>, ISourceFrom<ArcProvider>,
        IAnchorTo<LineProvider>, ISourceFrom<LineProvider>
    {
        /// <summary>
        /// The second lambda reads the offset/elevation label style id from the drawing's section
        /// view settings, and the first picks the offset/elevation list out of the section view
        /// label style collections.
        /// </summary>
        private static readonly SelectionFormattingDefinition LabelStyleDefinition = SelectionFormattingDefinition.Create("LabelStyle", new LabelStyleTemplate("Offset Elevation", l => l.SectionViewLabelStyles.OffsetElevationLabelStyles, s => s.GetSettings<SettingsSectionView>().Styles.SectionViewOffsetElevationLabelStyleId));
        private static readonly SelectionFormattingDefinition MarkerStyleDefinition = SelectionFormattingDefinition.Create("MarkerStyle", new MarkerStyleTemplate(s => s.GetSettings<SettingsSectionView>().Styles.Marker));
        private static readonly SelectionFormattingDefinition LayerDefinition = SelectionFormattingDefinition.Create("Layer", new LayerTemplate());

        /// <summary>
        /// Prefix is the default affix, used only when labeling into layouts.
        /// </summary>
        private static readonly EnumFormattingDefinition<LayoutLayerNameAffix> LayoutSuffixPrefixDefinition = EnumFormattingDefinition.Create<LayoutLayerNameAffix>("SuffixPrefix", LayoutLayerNameAffix.Prefix);

        /// <summary>
        /// The user enters degrees here; ProcessLabels converts them to radians. The bounds are
        /// exclusive, so exactly -360 or 360 falls outside the range.
        /// </summary>
        private static readonly NumberFormattingDefinition RotationAngleDefinition = NumberFormattingDefinition.Create("RotationAngle", 0d, -360, 360, Inclusivity.Exclusive);
        private static readonly BoolFormattingDefinition FlipMarkerDefinition = BoolFormattingDefinition.Create("FlipMarker", false);
        /// <summary>
        /// These are drawing-unit shifts added to LabelLocation only when a label is first created;
        /// reused or replaced labels are not shifted again.
        /// </summary>
        private static readonly NumberFormattingDefinition MarkerOffsetXDefinition = NumberFormattingDefinition.Create("MarkerOffsetX", "Marker Offset X", 0, double.MinValue, double.MaxValue, Inclusivity.Exclusive);
        private static readonly NumberFormattingDefinition MarkerOffsetYDefinition = NumberFormattingDefinition.Create("MarkerOffsetY", "Marker Offset Y", 0, double.MinValue, double.MaxValue, Inclusivity.Exclusive);


        [MethodImpl(MethodImplOptions.NoInlining)]
        public SectionViewOffsetElevationProvider(IList<DataSourceProvider> locationSources, IList<DataSourceProvider> overriddenData, IList<RequiredSourceProvider> requiredSources) : base(locationSources, overriddenData, requiredSources) { }

        public override string Name => "Section View Offset/Elevation Label";

        public override bool IsMultiLocation => false;

        public override DataContentsType DataContentsType => DataContentsType.OverriddenText;

        public override AnchorPoint AnchorPoints => AnchorPoint.StaticLabel;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override IEnumerable<string> GetFormattingErrors()
        {
            // Only the label style definition is checked for errors.
            yield return LabelStyleDefinition.GetFormattingError();
        }

        /// <summary>
        /// Warnings cover only a label style that is missing from the database.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override IEnumerable<string> GetFormattingWarnings(Database db, LabelSettings lblSettings) => CheckIfDefinitionIsMissing(db, LabelStyleDefinition, lblSettings);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IEnumerable<FormattingDefinition> FormattingDefinitions(LabelSettings lblSettings)
        {
            // Every definition read in ProcessLabels is listed here, so each can be set in the
            // label settings.
            yield return LabelStyleDefinition;
            yield return MarkerStyleDefinition;
            yield return LayerDefinition;
            yield return LayoutSuffixPrefixDefinition;
            yield return RotationAngleDefinition;
            yield return FlipMarkerDefinition;
            yield return MarkerOffsetXDefinition;
            yield return MarkerOffsetYDefinition;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void EraseAll(Database db, Transaction tr, IEnumerable<ObjectId> labelIds)
        {
            foreach (var id in labelIds)
            {
                // Each label is opened for write and erased inside the caller's transaction, so
                // the erasure only takes effect when that transaction commits.
                using var label = tr.GetObject<SectionViewOffsetElevationLabel>(id, OpenMode.ForWrite);
                label.Erase();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override List<ObjectId> GetExistingLabels(Database db, Transaction tr, ProcessingInfo pInfo, LocationsInfo lInfo)
        {
            using var msBundle = tr.GetModelSpaceBundle(db, OpenMode.ForRead, OpenMode.ForRead);
            // Testing each id's runtime class against the label class avoids opening every model
            // space entity; only entries derived from SectionViewOffsetElevationLabel are
            // returned.
            var rxclass = RXObject.GetClass(typeof(SectionViewOffsetElevationLabel));
            return msBundle.ModelSpace
                           .Cast<ObjectId>()
                           .Where(id => id.ObjectClass.IsDerivedFrom(rxclass))
                           .ToList();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ProcessLabels(Database db, Transaction tr, ProcessingInfo pInfo, LocationsInfo lInfo)
        {
            LabelSettings labelSettings = pInfo.LabelSettings;          // Get Data from Label Settings and Layer Settings
            // For example, 90 degrees becomes about 1.5708 radians.
            double dRotationAngle = RotationAngleDefinition.GetValue(labelSettings).ToRadians();
            bool isFlip = FlipMarkerDefinition.GetValue(labelSettings);
            double mOffsetX = MarkerOffsetXDefinition.GetValue(labelSettings);
            double mOffsetY = MarkerOffsetYDefinition.GetValue(labelSettings);

            var cDefinition = LabelStyleDefinition.GetValue(db, labelSettings);
            var mDefinition = MarkerStyleDefinition.GetValue(db, labelSettings);
            var layerDefinition = LayerDefinition.GetValue(db, labelSettings);
            LayoutLayerNameAffix layoutPrefixSuffix = LayoutSuffixPrefixDefinition.GetValue(labelSettings);

            // getLayer maps a location's section view id to a layer id, either from the layer
            // settings per object or the single chosen layer.
            var getLayer = layerDefinition.IsNull ?
                GetSettingsLayoutLayer(db, SettingsObjectLayerType.SectionViewOffsetElevationLabel, pInfo.GetLayoutVisibilityMap())
                :
                new System.Func<ObjectId, ObjectId>(oId => layerDefinition);      // if a layer is selected, create delegate that always returns that layer id

            // Z is zero, so the shift only moves the label within the plan.
            Vector3d shiftVector = new Vector3d(mOffsetX, mOffsetY, 0);

            // Grouping by section view means each section view is opened once and shared by all of
            // its locations.
            foreach (IGrouping<ObjectId, Location> gLocs in lInfo.NotInMappedLabels.GroupBy(l => l.MappedStationObjectId())) // Group locations by their base object
            {  // We can assume all of the locations are part of one label, so we can use this opportunity to grab the base object and do computations/math
                using SectionView sectionView = tr.GetObject<SectionView>(gLocs.Key, OpenMode.ForRead);  // Get Section View required to compute the Offset and Elevation
                foreach (Location bLoc in gLocs)
                {
                    double offset = 0;
                    double elevation = 0;
                    // The location's X and Y are turned into the section view's offset and
                    // elevation; its Z is not used.
                    sectionView.FindOffsetAndElevationAtXY(bLoc.GetLocation().X, bLoc.GetLocation().Y, ref offset, ref elevation);
                    
                    var lblId = bLoc.GetMappedLabelId();
                    SectionViewOffsetElevationLabel label = null;

                    if (lblId.IsNull)
                    {
                        // A nested transaction creates, shifts and commits the new label. The
                        // label is then reopened in the outer transaction, so later property
                        // changes belong to that outer transaction.
                        using var ttr = db.TransactionManager.StartTransaction();
                        var id = SectionViewOffsetElevationLabel.Create(sectionView.Id, offset, elevation);
                        label = ttr.GetObject<SectionViewOffsetElevationLabel>(id, OpenMode.ForWrite);      // open if existing otherwise create
                        // Because the shift happens only here, running the process again does not
                        // keep moving labels that already exist.
                        label.LabelLocation += shiftVector;   // adjust offset label marker so its easier to see in plan/elevation, and the text doesn't mess with the profile lines.
                        bLoc.SetLabelId(id);
                        ttr.Commit();
                        label = tr.GetObject<SectionViewOffsetElevationLabel>(id, OpenMode.ForWrite);
                    }
                    else
                    {
                        var existingLabel = tr.GetObject<SectionViewOffsetElevationLabel>(bLoc.GetMappedLabelId(), OpenMode.ForWrite);
                        // The mapped label is reused only when it is already attached to this
                        // location's section view.
                        if (existingLabel.FeatureId == bLoc.MappedStationObjectId())
                            label = existingLabel;
                        else       // make sure station or structure's sectionviewoffseteleveationlabel is not the same one we find because it can vary
                        {
                            // Otherwise a fresh label is created on the current section view and
                            // takes the old label's properties. The location is re-mapped to the
                            // new id, and the old label is erased.
                            var id = SectionViewOffsetElevationLabel.Create(sectionView.Id, offset, elevation);
                            var existingClone = tr.GetObject<SectionViewOffsetElevationLabel>(id, OpenMode.ForWrite);
                            existingClone.CopyFrom(existingLabel);
                            label = existingClone;
                            bLoc.SetLabelId(id);
                            // UpgradeOpen is called only if the object is not already open for
                            // write.
                            if (!existingLabel.IsWriteEnabled)
                                existingLabel.UpgradeOpen();
                            existingLabel.Erase();
                            existingLabel.Dispose();
                        }
                    }

                    // Disposing the label here releases it once its properties are set; the outer
                    // transaction still owns the changes.
                    using (label)
                    {
                        // In layout labeling with an affix set, the base layer is combined with
                        // the location's arrangement name to get a layout layer.
                        if (pInfo.DrawingSettings.LabelingType == LabelingType.Layout && layoutPrefixSuffix != LayoutLayerNameAffix.Null)
                            label.LayerId = GetLayoutLayer(db, getLayer(bLoc.MappedStationObjectId()), bLoc.GetArrangementName(), layoutPrefixSuffix); // apply layout prefix suffix configs
                        else
                        {
                            label.LayerId = getLayer(bLoc.MappedStationObjectId()); // use layer settings from user
                        }
                        
                        label.StyleId = cDefinition;                // Set Label Style
                        label.AnchorMarkerStyleId = mDefinition;    // Set Marker Style
                        label.Offset = offset;                      // Adjust Offset and Elevation
                        label.Elevation = elevation;
                        // The marker only gets the user's rotation when flip is on; otherwise it
                        // is reset to 0, even on a reused label.
                        if (isFlip)
                        {
                            label.AnchorMarkerRotationAngle = dRotationAngle; // Adjust Marker Rotation Angle
                        }
                        else
                        {
                            label.AnchorMarkerRotationAngle = 0;
                        }
                        // Adding 2π keeps the same direction but avoids a negative angle; for
                        // example, -90 degrees (-π/2) becomes 3π/2.
                        label.RotationAngle = (2 * System.Math.PI) + dRotationAngle;        // Adjust Text Rotation Angle
                        // ApplyTransforms runs last, after the layer, styles, values and rotations
                        // above are set.
                        ApplyTransforms(label, pInfo, bLoc);        // apply configs set by user
                    }

                    // The count goes up once per location, whether its label was created, reused
                    // or replaced.
                    pInfo.AddToMappedLabelCount();
                }
            }
            
        }
    }
}
