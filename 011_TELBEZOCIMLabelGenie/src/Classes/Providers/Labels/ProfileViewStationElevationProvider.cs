/*
 * Places Civil 3D station/elevation labels on profile views at supplied locations, reading
 * rotation, offsets, styles and layer from the label settings. Get groups the locations by their
 * containing profile view and turns each location's top-left point into a station and elevation.
 * It then creates a label, reuses an existing one on the same view, or replaces one that belongs
 * to another view. Each label then gets its layer, styles, position and rotation, and the
 * processing counter advances once per location. Existing labels are found by scanning model
 * space, and Erase removes them by id.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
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
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels
{
   internal class ProfileViewStationElevationProvider
      : LabelProvider,
        IRequire<ProfileViewProvider>,
        IAnchorTo<HatchProvider>, ISourceFrom<HatchProvider>,
        IAnchorTo<PolylineProvider>, ISourceFrom<PolylineProvider>,
        IAnchorTo<Polyline3dProvider>, ISourceFrom<Polyline3dProvider>,
        IAnchorTo<BlockDataProvider>, ISourceFrom<BlockDataProvider>,
        IAnchorTo<ArcProvider>, ISourceFrom<ArcProvider>,
        IAnchorTo<LineProvider>, ISourceFrom<LineProvider>
   {
      #region Formatting Definitions

      /// <summary>
      /// The label style is chosen from the profile view station/elevation label styles, and its
      /// default comes from the profile view settings.
      /// </summary>
      private static readonly SelectionFormattingDefinition LabelStyleDefinition =
         SelectionFormattingDefinition.Create("Label Style",
            new LabelStyleTemplate("Station Elevation",
               root => root.ProfileViewLabelStyles.StationElevationLabelStyles,
               s => s.GetSettings<SettingsProfileView>().Styles.ProfileStationAndElevationLabelStyleId));

      private static readonly SelectionFormattingDefinition MarkerStyleDefinition =
         SelectionFormattingDefinition.Create("Marker Style",
            new MarkerStyleTemplate(s => s.GetSettings<SettingsProfileView>().Styles.MarkerStyle));

      private static readonly SelectionFormattingDefinition LayerDefinition =
         SelectionFormattingDefinition.Create("Layer", new LayerTemplate());

      private static readonly EnumFormattingDefinition<LayoutLayerNameAffix> LayoutNameAffixDefinition =
         EnumFormattingDefinition.Create<LayoutLayerNameAffix>("Layout Name Affix", LayoutLayerNameAffix.Prefix);

      /// <summary>
      /// The value is in degrees, strictly between -360 and 360; Get converts it to radians.
      /// </summary>
      private static readonly NumberFormattingDefinition RotationDefinition =
         NumberFormattingDefinition.Create("Rotation", 0, -360, 360, Inclusivity.Exclusive);

      /// <summary>
      /// When true, the anchor marker takes the same rotation as the label; when false, the marker
      /// angle is set to 0.
      /// </summary>
      private static readonly BoolFormattingDefinition EvenWhenFlippedDefinition =
         BoolFormattingDefinition.Create("Rotate Marker", false);

      /// <summary>
      /// The offset is added to a label's location only when a label is first created with no
      /// existing id, not when one is reused or replaced.
      /// </summary>
      private static readonly NumberFormattingDefinition XOffsetDefinition =
         NumberFormattingDefinition.Create("X Offset", "Horizontal offset of the label", 0, double.MinValue, double.MaxValue, Inclusivity.Exclusive);

      private static readonly NumberFormattingDefinition YOffsetDefinition =
         NumberFormattingDefinition.Create("Y Offset", "Vertical offset of the label", 0, double.MinValue, double.MaxValue, Inclusivity.Exclusive);

      #endregion


      #region Constructor

      public ProfileViewStationElevationProvider(IList<DataSourceProvider> sources, IList<DataSourceProvider> potentialSatisfiers, IList<RequiredSourceProvider> requirements) : base(sources, potentialSatisfiers, requirements)
      {
      }

      #endregion


      #region Base Members

      public override string Name => "Profile View Station/Elevation Labeler";

      public override bool ModifiesDatabase => false;

      public override DataContentsType DataContentsType => DataContentsType.OverriddenText;

      public override AnchorPoint AnchorPoints => AnchorPoint.StaticLabel;

      /// <summary>
      /// Only the label style's default name is reported; the marker style and layer add no names
      /// here.
      /// </summary>
      internal override IEnumerable<string> CustomStyleNames
      {
         get { yield return LabelStyleDefinition.GetDefaultName(); }
      }

      internal override IEnumerable<string> GetStyleNamesInUse(Database database, LabelSettings settings)
         => LabelProvider.GetStyleNames(database, LabelStyleDefinition, settings);

      public override IEnumerable<FormattingDefinition> GetFormattingDefinitions(LabelSettings settings)
      {
         yield return LabelStyleDefinition;
         yield return MarkerStyleDefinition;
         yield return LayerDefinition;
         yield return LayoutNameAffixDefinition;
         yield return RotationDefinition;
         yield return EvenWhenFlippedDefinition;
         yield return XOffsetDefinition;
         yield return YOffsetDefinition;
      }

      /// <summary>
      /// Each id is opened for write as a StationElevationLabel and erased; the using block
      /// disposes each opened object after it is erased.
      /// </summary>
      public override void Erase(Database database, Transaction transaction, IEnumerable<ObjectId> labelIds)
      {
         foreach (ObjectId labelId in labelIds)
         {
            using (StationElevationLabel label = transaction.OpenObject<StationElevationLabel>(labelId, OpenMode.ForWrite))
            {
               label.Erase();
            }
         }
      }

      #endregion


      #region Overrides

      /// <summary>
      /// Any model space entity whose class is StationElevationLabel or derives from it counts as
      /// existing. The ids are gathered with ToList while the bundle is still open, because a
      /// deferred query would be enumerated after the bundle is disposed.
      /// </summary>
      protected override List<ObjectId> GetExistingLabels(Database database, Transaction transaction, ProcessingInfo processingInfo, LocationsInfo locationsInfo)
      {
         using (ModelSpaceBundle bundle = transaction.GetModelSpace(database, OpenMode.ForRead, OpenMode.ForRead))
         {
            RXClass rxclass = RXObject.GetClass(typeof(StationElevationLabel));

            return bundle.ModelSpace
                         .Cast<ObjectId>()
                         .Where(id => id.ObjectClass.IsDerivedFrom(rxclass))
                         .ToList();
         }
      }

      public void Get(Database database, Transaction transaction, ProcessingInfo processingInfo, LocationsInfo locationsInfo)
      {
         LabelSettings labelSettings = processingInfo.LabelSettings;

         // A setting of 90 becomes π/2 here.
         double rotation = RotationDefinition.GetValue(labelSettings).DegreesToRadians();
         bool evenWhenFlipped = EvenWhenFlippedDefinition.GetValue(labelSettings);
         double xAffix = XOffsetDefinition.GetValue(labelSettings);
         double yAffix = YOffsetDefinition.GetValue(labelSettings);

         ObjectId labelStyleId = LabelStyleDefinition.GetValue(database, labelSettings);
         ObjectId markerStyleId = MarkerStyleDefinition.GetValue(database, labelSettings);
         ObjectId layerId = LayerDefinition.GetValue(database, labelSettings);
         LayoutLayerNameAffix layoutLayerAffix = LayoutNameAffixDefinition.GetValue(labelSettings);

         Func<ObjectId, ObjectId> layerIdFetcher;

         // A null id from the layer setting means no fixed layer was chosen, so a fetcher is built
         // from the layer type and the label layer name in processingInfo. Otherwise every label
         // gets the same fixed layer.
         if (layerId.IsNull)
            layerIdFetcher = LabelProvider.GetLayerIdFetcher(database, (SettingsObjectLayerType)34, processingInfo.GetLabelLayerName());
         else
            layerIdFetcher = (l) => layerId;

         Vector3d vArrowStrik = new Vector3d(xAffix, yAffix, 0);

         // Grouping by container lets each profile view be opened once for all of its locations.
         var locationsByContainingObject = locationsInfo.GetLocations().GroupBy(es => es.GetContainerId());
         foreach (var locations in locationsByContainingObject)
         {
            ObjectId containerId = locations.Key;
            using (ProfileView profileView = transaction.OpenObject<ProfileView>(containerId, OpenMode.ForRead))
            {
               foreach (Location location in locations)
               {
                  // Both values start at 0 because they are passed by ref and are filled in by the
                  // profile view.
                  double station = 0;
                  double elevation = 0;
                  profileView.FindStationAndElevationAtXY(location.GetTopLeft().X, location.GetTopLeft().Y, ref station, ref elevation);

                  ObjectId existingId = location.GetLabelId();
                  StationElevationLabel label;
                  // A null label id means this location has no label yet. The new label is created
                  // and offset in its own transaction, which is committed. It is then reopened in
                  // the outer transaction, so the using block below works on a handle from the
                  // same transaction as the other labels.
                  if (existingId.IsNull)
                  {
                     using (Transaction createTransaction = database.TransactionManager.StartTransaction())
                     {
                        ObjectId objectId = Autodesk.Civil.DatabaseServices.StationElevationLabel.Create(profileView.Id, labelStyleId, markerStyleId, station, elevation);
                        label = createTransaction.OpenObject<StationElevationLabel>(objectId, OpenMode.ForWrite);
                        label.LabelLocation += vArrowStrik;

                        location.SetLabelId(objectId);
                        createTransaction.Commit();
                        label = transaction.OpenObject<StationElevationLabel>(objectId, OpenMode.ForWrite);
                     }
                  }
                  else
                  {
                     StationElevationLabel existingLabel = transaction.OpenObject<StationElevationLabel>(location.GetLabelId(), OpenMode.ForWrite);
                     // A label whose FeatureId is this profile view is reused as is. Otherwise a
                     // new label is created on this view, takes the old label's properties through
                     // CopyFrom, and the location's id is switched to it before the old label is
                     // erased.
                     if (existingLabel.FeatureId == location.GetContainerId())
                     {
                        label = existingLabel;
                     }
                     else
                     {
                        ObjectId objectId = Autodesk.Civil.DatabaseServices.StationElevationLabel.Create(profileView.Id, labelStyleId, markerStyleId, station, elevation);
                        StationElevationLabel stationElevationLabel = transaction.OpenObject<StationElevationLabel>(objectId, OpenMode.ForWrite);
                        stationElevationLabel.CopyFrom(existingLabel);
                        label = stationElevationLabel;

                        location.SetLabelId(objectId);
                        // The label was opened for write above; UpgradeOpen is only called before
                        // Erase if it is not write-enabled, and Dispose closes it because it is
                        // not passed on to the using block below.
                        if (!existingLabel.IsWriteEnabled)
                           existingLabel.UpgradeOpen();
                        existingLabel.Erase();
                        existingLabel.Dispose();
                     }
                  }

                  using (label)
                  {
                     // The layout name is added to the layer only when labels are paired and an
                     // affix other than None is chosen. With NoPairing or None, the fetched layer
                     // is used unchanged.
                     if (processingInfo.DrawingSettings.LabelingType != LabelingType.NoPairing && layoutLayerAffix != LayoutLayerNameAffix.None)
                        label.LayerId = SetLayerWithPossibleAffix(database, layerIdFetcher(location.GetContainerId()), location.GetLayoutName(), layoutLayerAffix);
                     else
                        label.LayerId = layerIdFetcher(location.GetContainerId());

                     label.StyleId = labelStyleId;
                     label.AnchorMarkerStyleId = markerStyleId;

                     // This moves the label from its own stored station/elevation to the one found
                     // for this location. For a label just created at that same station and
                     // elevation, the shift is zero.
                     var labelLoc = CalculateLabelLocation(profileView, label.Station, label.Elevation, station, elevation);
                     label.TransformBy(labelLoc);

                     if (evenWhenFlipped)
                     {
                        label.AnchorMarkerRotationAngle = rotation;
                     }
                     else
                     {
                        label.AnchorMarkerRotationAngle = 0;
                     }

                     // Adding 2π leaves the direction unchanged: a rotation of π/2 is stored as
                     // 5π/2.
                     label.RotationAngle = System.Math.PI * 2 + rotation;
                     // This runs after every property above has been set, so it sees the label's
                     // final state.
                     ApplyFormattingToHandleUndefinedValues(label, processingInfo, location);
                  }

                  processingInfo.IncrementProcessingCounter();
               }
            }
         }
      }
      #endregion

      /// <summary>
      /// Both station/elevation pairs are converted to drawing XY on the profile view, and the
      /// result is a pure translation by their difference. For example, if the first pair is at
      /// (100, 50) and the second at (130, 45), the displacement is (30, -5, 0). The same x and y
      /// variables are reused, so the first point is copied into basePoint before the second call
      /// overwrites them.
      /// </summary>
      private static Matrix3d CalculateLabelLocation(ProfileView profileView, double fromStation, double fromElevation, double toStation, double toElevation)
      {
         double x = 0;
         double y = 0;
         profileView.FindXYAtStationAndElevation(fromStation, fromElevation, ref x, ref y);

         Point3d basePoint = new Point3d(x, y, 0);
         profileView.FindXYAtStationAndElevation(toStation, toElevation, ref x, ref y);
         Vector3d diff = new Point3d(x, y, 0) - basePoint;
         return Matrix3d.Displacement(diff);
      }
   }
}
