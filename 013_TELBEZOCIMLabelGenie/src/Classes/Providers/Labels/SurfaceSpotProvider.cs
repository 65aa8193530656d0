/*
 * Creates, updates and deletes Civil 3D surface spot elevation labels at locations supplied by
 * many anchor providers, with a required surface provider giving the surface each label belongs
 * to. CreateSpotLabels reads the style, marker, layer, rotation, orientation and offset settings
 * once. For each location it then creates a label, replaces one bound to another surface, or
 * reuses the existing one, and applies layer, style, position and angles. The X/Y offset in use is
 * stored as JSON in an Xrecord in each label's extension dictionary. On a later run,
 * UpdateLabelLocation compares that record with the label's current position to decide whether a
 * changed offset may move the label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using Newtonsoft.Json;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels
{
    internal sealed class SurfaceSpotProvider : LabelProvider, IRequire<SurfaceProvider>,
        IAnchorTo<AlignmentProvider>, ISourceFrom<AlignmentProvider>,
        IAnchorTo<FeatureLineProvider>, ISourceFrom<FeatureLineProvider>,
        IAnchorTo<HatchProvider>, ISourceFrom<HatchProvider>,
        IAnchorTo<PolylineProvider>, ISourceFrom<PolylineProvider>,
        IAnchorTo<Polyline3dProvider>, ISourceFrom<Polyline3dProvider>,
        IAnchorTo<AssemblyProvider>, ISourceFrom<AssemblyProvider>,
        IAnchorTo<BlockDataProvider>, ISourceFrom<BlockDataProvider>,
        IAnchorTo<ArcProvider>, ISourceFrom<ArcProvider>,
        IAnchorTo<LineProvider>, ISourceFrom<LineProvider>,
        IAnchorTo<ParcelProvider>, ISourceFrom<ParcelProvider>,
        IAnchorTo<CogoPointProvider>, ISourceFrom<CogoPointProvider>,
        IAnchorTo<SurveyPointProvider>, ISourceFrom<SurveyPointProvider>,
        IAnchorTo<SurveyFigureProvider>, ISourceFrom<SurveyFigureProvider>
    {
        public SurfaceSpotProvider(IList<DataSourceProvider> anchorProviders, IList<DataSourceProvider> dataSourceProviders,
            IList<RequiredSourceProvider> requiredProviders)
            : base(anchorProviders, dataSourceProviders, requiredProviders)
        {
        }

        public override string Name => "Surface: Spot";

        public override bool SupportsXref => true;

        public override DataContentsType DataContentsType => DataContentsType.OverriddenText;

        /// <summary>
        /// The text components offered for overriding depend on the chosen label style, so the
        /// style setting is the only dependency reported.
        /// </summary>
        internal override IEnumerable<string> GetDataContentsDependencies()
        {
            yield return StyleDef.SerializedName;
        }

        /// <summary>
        /// Returns the text component names of the style selected in the settings, which can differ
        /// from drawing to drawing.
        /// </summary>
        internal override IEnumerable<string> GetDataContentsNames(Database db, LabelSettings labelSettings)
        {
            return GetTextComponentNames(db, StyleDef, labelSettings);
        }

        /// <summary>
        /// Yields the nine settings that CreateSpotLabels parses; a setting added here is only
        /// applied if it is also parsed there.
        /// </summary>
        public override IEnumerable<FormattingDefinition> FormattingDefinitions(LabelSettings settings)
        {
            yield return StyleDef;
            yield return MarkerStyleDef;
            yield return LayerDef;
            yield return UniqueLayoutLayerNamingAffix;
            yield return RotationDef;
            yield return OrientationDef;
            yield return MarkerRotateDef;
            yield return HorizOffsetDef;
            yield return VertOffsetDef;
        }

        public override AnchorPoint AnchorPoints => AnchorPoint.StaticLabel;

        /// <summary>
        /// Each id is opened for write and erased within the caller's transaction, so the erase
        /// takes effect only when that transaction commits.
        /// </summary>
        public override void DeleteLabels(Database db, Transaction trans, IEnumerable<ObjectId> toDelete)
        {
            foreach (ObjectId id in toDelete)
            {
                using (var label = trans.Get<SurfaceElevationLabel>(id, OpenMode.ForWrite))
                {
                    label.Erase();
                }
            }
        }

        /// <summary>
        /// Collects every spot elevation label on every surface in the drawing, not just those this
        /// tool created. Erased, effectively erased and invalid ids are dropped so later opens do
        /// not fail on them.
        /// </summary>
        protected override List<ObjectId> GetLabelIds(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            using (CivilDocument civDoc = CivilDocument.GetCivilDocument(db))
            {
                return civDoc.GetSurfaceIds()
                                            .Cast<ObjectId>()
                                            .SelectMany(id => SurfaceElevationLabel.GetAvailableSurfaceElevationLabelIds(id).Cast<ObjectId>())
                                            .Where(id => !id.IsErased
                                                         && !id.IsEffectivelyErased
                                                         && id.IsValid)
                                            .ToList();
            }
        }

        /// <summary>
        /// Anchoring to polylines uses the same routine as the public CreateLabels, so labels come
        /// out the same whatever the anchor type.
        /// </summary>
        void IAnchorTo<PolylineProvider>.CreateLabels(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            CreateSpotLabels(db, trans, processInfo, locations);
        }

        private void CreateSpotLabels(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            LabelSettings labelSettings = processInfo.LabelSettings;
            // The rotation setting is held in degrees, within -360 to 360 exclusive, and is
            // converted to radians here before being added to the orientation angle.
            double rotation = RotationDef.Parse(labelSettings).ToRadians();
            bool markerRotationValue = MarkerRotateDef.Parse(labelSettings);
            double horizOffsetValue = HorizOffsetDef.Parse(labelSettings);
            double vertOffsetValue = VertOffsetDef.Parse(labelSettings);
            ObjectId styleId = StyleDef.Parse(db, labelSettings);
            ObjectId markerStyleId = MarkerStyleDef.Parse(db, labelSettings);
            ObjectId layer = LayerDef.Parse(db, labelSettings);
            LayoutLayerNameAffix layoutLayerNameAffix = UniqueLayoutLayerNamingAffix.Parse(labelSettings);

            // When no layer is chosen, the layer comes from the drawing's object layer setting for
            // surface spot labels, resolved per required object id. Otherwise every label goes on
            // the one chosen layer.
            Func<ObjectId, ObjectId> layerFunc;
            if (layer.IsNull)
                layerFunc = GetObjectLayerSetting(db, SettingsObjectLayerType.LABEL_FEATURE_SURF_SPOTELEV, processInfo.RequiredProvider);
            else
                layerFunc = _ => layer;

            Orientation orientation = OrientationDef.Parse(labelSettings);
            // The offset is applied only when a label is first created, or when
            // UpdateLabelLocation allows a move, so a label the user has dragged keeps its
            // position.
            var offsetVector = new Vector3d(horizOffsetValue, vertOffsetValue, 0.0);
            foreach (Location location in locations.AllLocations)
            {
                SurfaceElevationLabel label;

                double angle;
                ObjectId id = location.LabelId;
                if (id.IsNull)
                {
                    // A new label is created on the required surface at the location point and
                    // moved by the offset. The change is committed in its own transaction, and the
                    // label is then reopened through the caller's transaction for the remaining
                    // steps. Example: at point (100, 50) with offsets (2, -1), LabelLocation
                    // becomes (102, 49).
                    using (Transaction tempTrans = db.TransactionManager.StartTransaction())
                    {
                        ObjectId labelId = SurfaceElevationLabel.Create(location.RequiredId, location.Point.ToPoint2d());
                        label = tempTrans.Get<SurfaceElevationLabel>(labelId, OpenMode.ForWrite);
                        label.LabelLocation += offsetVector;
                        // The location now refers to the new label, so a later run finds and
                        // reuses it instead of creating another.
                        location.LabelId = labelId;

                        tempTrans.Commit();
                        label = trans.Get<SurfaceElevationLabel>(labelId, OpenMode.ForWrite);
                    }
                }
                else
                {
                    var existingLabel = trans.Get<SurfaceElevationLabel>(location.LabelId, OpenMode.ForWrite);

                    // A label whose surface differs from the required surface is replaced rather
                    // than edited. A new label on the right surface copies the old one's
                    // properties, the location is pointed at it, and the old label is erased.
                    if (existingLabel.FeatureId != location.RequiredId)
                    {
                        ObjectId labelId = SurfaceElevationLabel.Create(location.RequiredId, location.Point.ToPoint2d());
                        label = trans.Get<SurfaceElevationLabel>(labelId, OpenMode.ForWrite);
                        label.CopyFrom(existingLabel);
                        location.LabelId = labelId;
                        if (!existingLabel.IsWriteEnabled)
                            existingLabel.UpgradeOpen();
                        existingLabel.Erase();
                        existingLabel.Dispose();
                    }
                    else
                        label = existingLabel;
                }

                {
                    Vector3d labelLocation;
                    // With a zero vector, only the angle for the chosen orientation is wanted
                    // here. The computed translation is not used.
                    location.GetTranslation(new Vector2d(0, 0), orientation, out labelLocation, out angle);
                    angle += rotation;

                    using (label)
                    {
                        // When labeling in layouts, each layout gets its own layer derived from
                        // the base layer and the layout name, unless the affix setting is All.
                        if (processInfo.DrawingSettings.LabelingType != LabelingType.ModelSpace
                            && layoutLayerNameAffix != LayoutLayerNameAffix.All)
                            label.LayerId = GetUniqueLayoutLayer(db, layerFunc(location.RequiredId), location.LayoutName,
                                layoutLayerNameAffix);
                        else
                            label.LayerId = layerFunc(location.RequiredId);
                        label.StyleId = styleId;
                        label.AnchorMarkerStyleId = markerStyleId;
                        // The anchor point is set to the location on every run, so labels follow
                        // moved source objects. LabelLocation, the text position, is changed
                        // separately.
                        label.Location = location.Point.ToPoint2d();

                        if (markerRotationValue)
                            label.AnchorMarkerRotationAngle = angle;
                        else
                            label.AnchorMarkerRotationAngle = 0.0;

                        // Adding a full turn leaves the direction unchanged but keeps sums down to
                        // -2π non-negative. Example: -π/2 becomes 3π/2.
                        label.RotationAngle = Math.PI * 2.0 + angle;

                        // The label is moved back to its point plus the new offset only when the
                        // option is on and the stored record shows an unmoved label whose offsets
                        // changed. Example: stored offsets (1, 2) and new settings (3, 2) give
                        // Location + (3, 2).
                        if (labelSettings.UpdateXYOffsetOnUpdate && UpdateLabelLocation(trans, label.Id, label.LabelLocation, horizOffsetValue, vertOffsetValue))
                        {
                            Point2d locus = label.Location.Add(new Vector2d(horizOffsetValue, vertOffsetValue));
                            label.LabelLocation = new Point3d(locus.X, locus.Y, 0.0);
                        }
                        SetTextComponentOverrides(label, processInfo, location);
                        // The record is rewritten after every update with the final LabelLocation
                        // and offsets, giving the next run its comparison baseline.
                        WriteSurfaceLabelXData(trans, label.Id, new SurfaceSpotOffsetData(label.LabelLocation, horizOffsetValue, vertOffsetValue));
                    }
                    processInfo.OnLabelUpdated();
                }
            }
        }

        public void CreateLabels(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            CreateSpotLabels(db, trans, processInfo, locations);
        }

        /// <summary>
        /// Returns true only when the stored record's LabelLocation equals the label's current one
        /// and at least one stored offset differs from the current setting. A missing record, a
        /// first value that is not text, or JSON that fails to deserialize all yield false.
        /// </summary>
        private bool UpdateLabelLocation(Transaction trans, ObjectId id, Point3d labelLocation, double xOffset, double yOffset)
        {
            var changed = false;
            var resultBuffer = ReadSurfaceLabelXData(trans, id, labelLocation, xOffset, yOffset);
            if(resultBuffer == null)
            {
                return false;
            }

            var typedValues = resultBuffer.AsArray();
            if(typedValues.Length > 0 && typedValues[0].TypeCode == (int)DxfCode.Text)
            {
                try
                {
                    var surfaceLabelGridOffsetData = JsonConvert.DeserializeObject<SurfaceSpotOffsetData>(typedValues[0].Value as string);
                    // Equality is exact on the coordinates, so any drag of the label, however
                    // small, makes this false and leaves the label where the user put it.
                    if(surfaceLabelGridOffsetData.LabelLocation.Equals(labelLocation))
                    {
                        if(!surfaceLabelGridOffsetData.XOffset.Equals(xOffset) || !surfaceLabelGridOffsetData.YOffset.Equals(yOffset))
                        {
                            changed = true;
                        }
                    }
                }
                catch
                {
                    // Do nothing.  Just return false
                }
            }
            return changed;
        }

        /// <summary>
        /// Looks up the Xrecord named "Surface Spot Offset" in the object's extension dictionary.
        /// Returns null when the object has no dictionary or no such entry.
        /// </summary>
        private ResultBuffer ReadSurfaceLabelXData(Transaction trans, ObjectId id, Point3d labelLocation, double xOffset, double yOffset)
        {
            using(var obj = trans.GetObject(id, OpenMode.ForRead))
            {
                var extId = obj.ExtensionDictionary;
                if(extId == ObjectId.Null)
                {
                    return null;
                }
                using(var extDic = trans.Get<DBDictionary>(obj.ExtensionDictionary, OpenMode.ForRead))
                {
                    if(extDic.Contains("Surface Spot Offset"))
                    {
                        var offsetId = extDic.GetAt("Surface Spot Offset");
                        if(offsetId != ObjectId.Null)
                        {
                            using (var xRecord = trans.Get<Xrecord>(offsetId, OpenMode.ForRead))
                            {
                                return xRecord.Data;
                            }
                        }
                    }
                    return null;
                }
            }
        }

        /// <summary>
        /// Creates the extension dictionary if it is absent, then stores the offset data as one
        /// text value in a fresh Xrecord. SetAt under the same key replaces any record from an
        /// earlier run, and the new record is registered with the transaction so it is saved on
        /// commit.
        /// </summary>
        private void WriteSurfaceLabelXData(Transaction trans, ObjectId id, SurfaceSpotOffsetData surfaceOffsetData)
        {
            var obj = trans.GetObject(id, OpenMode.ForWrite);
            if(obj.ExtensionDictionary == ObjectId.Null)
            {
                obj.CreateExtensionDictionary();
            }
            using(var extDic = trans.Get<DBDictionary>(obj.ExtensionDictionary, OpenMode.ForWrite))
            {
                string offsetData = JsonConvert.SerializeObject(surfaceOffsetData);
                var rb = new ResultBuffer(
                                new TypedValue((int)DxfCode.Text, offsetData));
                using (var xRec = new Xrecord())
                {
                    extDic.SetAt("Surface Spot Offset", xRec);
                    trans.AddNewlyCreatedDBObject(xRec, true);
                    xRec.Data = rb;
                }
            }
        }

        /// <summary>
        /// Default style is the drawing's surface spot elevation label style from the surface
        /// settings. The choices are the drawing's spot elevation label styles.
        /// </summary>
        private static readonly SelectionFormattingDefinition StyleDef =
            SelectionFormattingDefinition.Create("Style", 
                new LabelStyleTemplate("Surface spot", s => s.SurfaceLabelStyles.SpotElevationLabelStyles,
                    s => s.GetSettings<SettingsSurface>().Styles.SurfaceSpotElevationLabelStyleId));

        /// <summary>
        /// Default marker style is the marker style from the drawing's surface settings.
        /// </summary>
        private static readonly SelectionFormattingDefinition MarkerStyleDef =
            SelectionFormattingDefinition.Create("Marker Style", new MarkerStyleTemplate(
                s => s.GetSettings<SettingsSurface>().Styles.Marker));

        private static readonly SelectionFormattingDefinition LayerDef =
            SelectionFormattingDefinition.Create("Layer", new LayerTemplate());

        /// <summary>
        /// Default Prefix means layout labeling gets a unique layer per layout unless the user
        /// picks All.
        /// </summary>
        private static readonly EnumFormattingDefinition<LayoutLayerNameAffix> UniqueLayoutLayerNamingAffix =
            EnumFormattingDefinition.Create("Unique Layout Layers", LayoutLayerNameAffix.Prefix);

        private static readonly NumberFormattingDefinition RotationDef =
            NumberFormattingDefinition.Create("Rotation", 0, -360, 360, Inclusivity.Exclusive);

        /// <summary>
        /// Default View orientation is passed to the location's GetTranslation to compute each
        /// label's angle.
        /// </summary>
        private static readonly EnumFormattingDefinition<Orientation> OrientationDef =
            EnumFormattingDefinition.Create("Orientation", Orientation.View);

        /// <summary>
        /// Off by default, so markers keep a zero rotation while the label text turns.
        /// </summary>
        private static readonly BoolFormattingDefinition MarkerRotateDef =
            BoolFormattingDefinition.Create("Rotate Marker", false);

        /// <summary>
        /// Offsets are in drawing units and accept any finite value. They default to zero, so by
        /// default labels sit on their point.
        /// </summary>
        private static readonly NumberFormattingDefinition HorizOffsetDef =
            NumberFormattingDefinition.Create("X Offset", "Horizontal Offset", 0, double.MinValue, double.MaxValue, Inclusivity.Exclusive);

        private static readonly NumberFormattingDefinition VertOffsetDef =
            NumberFormattingDefinition.Create("Y Offset", "Vertical Offset", 0, double.MinValue, double.MaxValue, Inclusivity.Exclusive);
    }
}
