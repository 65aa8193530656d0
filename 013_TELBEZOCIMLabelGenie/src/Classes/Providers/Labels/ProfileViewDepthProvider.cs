/*
 * Creates, updates and erases Civil 3D profile view depth labels that span the two ends of a curve
 * segment. Each label is attached to a required profile view and anchored to a segment of an arc,
 * line, polyline or 3D polyline. CreateLabels reads the style, layer, layout-layer affix and X/Y
 * offset once, then walks the segment locations grouped by profile view and then by anchor curve.
 * For each location it either creates a label or reuses the one already stored, and writes the
 * label id back into the location. GetLabelIds gathers depth labels in model space, and
 * DeleteLabels erases the ids it receives.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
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
using CivSettings = Autodesk.Civil.Settings;
using CivStyles = Autodesk.Civil.DatabaseServices.Styles;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels
{
    /// <summary>
    /// The interface list requires a profile view provider and lets each of the four curve
    /// providers serve as both anchor and data source.
    /// </summary>
    class ProfileViewDepthProvider
        : LabelProvider,
          IRequire<ProfileViewProvider>,
          IAnchorTo<ArcProvider>,
          ISourceFrom<ArcProvider>,
          IAnchorTo<LineProvider>,
          ISourceFrom<LineProvider>,
          IAnchorTo<PolylineProvider>,
          ISourceFrom<PolylineProvider>,
          IAnchorTo<Polyline3dProvider>,
          ISourceFrom<Polyline3dProvider>
    {
        public ProfileViewDepthProvider(IList<DataSourceProvider> anchorProviders,
                                      IList<DataSourceProvider> dataSourceProviders,
                                      IList<RequiredSourceProvider> requiredProviders)
            : base(anchorProviders, dataSourceProviders, requiredProviders)
        { }

        /// <summary>
        /// Lists the drawing's profile view depth label styles; the second delegate falls back to
        /// the default depth label style from the profile view settings.
        /// </summary>
        private static readonly SelectionFormattingDefinition StyleDef =
            SelectionFormattingDefinition.Create("Style",
                                                 new LabelStyleTemplate(
                                                     "Profile view depth label",
                                                     l => l.ProfileViewLabelStyles.DepthLabelStyles,
                                                     s => s.GetSettings<CivSettings.SettingsProfileView>()
                                                           .Styles.ProfileDepthLabelStyleId));
        private static readonly SelectionFormattingDefinition LayerDef =
            SelectionFormattingDefinition.Create("Layer", new LayerTemplate());
        /// <summary>
        /// Defaults to Prefix; the value All turns off per-layout layer naming in CreateLabels.
        /// </summary>
        private static readonly EnumFormattingDefinition<LayoutLayerNameAffix> UniqueLayoutLayerNamingAffix =
            EnumFormattingDefinition.Create("Unique Layout Layers", LayoutLayerNameAffix.Prefix);
        /// <summary>
        /// Both offsets default to 0.0 and are applied only when a location has no stored label, so
        /// existing labels keep their placement.
        /// </summary>
        private static readonly NumberFormattingDefinition HorizOffsetDef =
            NumberFormattingDefinition.Create("X Offset", "Horizontal Offset", 0.0);
        private static readonly NumberFormattingDefinition VertOffsetDef =
            NumberFormattingDefinition.Create("Y Offset", "Vertical Offset", 0.0);

        public override string Name => "Profile Views: Depth";
        public override bool SupportsXref => false;
        /// <summary>
        /// Label text comes from the style's text components and is filled in through overrides
        /// rather than a fixed data field.
        /// </summary>
        public override DataContentsType DataContentsType => DataContentsType.OverriddenText;
        public override AnchorPoint AnchorPoints => AnchorPoint.Segments;

        /// <summary>
        /// The order of these yields fixes the order in which the settings are offered.
        /// </summary>
        public override IEnumerable<FormattingDefinition> FormattingDefinitions(LabelSettings settings)
        {
            yield return StyleDef;
            yield return LayerDef;
            yield return UniqueLayoutLayerNamingAffix;
            yield return HorizOffsetDef;
            yield return VertOffsetDef;
        }

        internal override IEnumerable<string> GetDataContentsNames(Database db, LabelSettings labelSettings)
        {
            // The available data contents are the text component names of whichever style StyleDef
            // resolves to.
            return GetTextComponentNames(db, StyleDef, labelSettings);
        }

        /// <summary>
        /// Only the style setting is a dependency, since changing the style changes the available
        /// text components.
        /// </summary>
        internal override IEnumerable<string> GetDataContentsDependencies()
        {
            yield return StyleDef.SerializedName;
        }

        public override void DeleteLabels(Database db, Transaction trans, IEnumerable<ObjectId> toDelete)
        {
            foreach (var id in toDelete)
            {
                // Each id is opened for write as a depth label so that it can be erased.
                using (var l = trans.Get<Autodesk.Civil.DatabaseServices.ProfileViewDepthLabel>(id, OpenMode.ForWrite))
                    l.Erase();
            }
        }

        protected override List<ObjectId> GetLabelIds(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            using (var msBundle = trans.GetModelSpaceBundle(db))
            {
                // Matching on the runtime class lets ids be filtered through ObjectClass without
                // opening each entity, and IsDerivedFrom also accepts subclasses.
                var rxc = Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.ProfileViewDepthLabel));
                return msBundle.ModelSpace
                               .Cast<ObjectId>()
                               .Where(id => id.ObjectClass.IsDerivedFrom(rxc))
                               .ToList();
            }
        }

        public void CreateLabels(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            var labelSettings = processInfo.LabelSettings;
            // Z is always zero; for example, X 2.5 and Y -1 give the vector (2.5, -1, 0).
            var offset = new Vector3d(HorizOffsetDef.Parse(labelSettings),
                                      VertOffsetDef.Parse(labelSettings),
                                      0);
            var styleId = StyleDef.Parse(db, labelSettings);
            var layerId = LayerDef.Parse(db, labelSettings);
            var uniqueLayoutLayerAffix = UniqueLayoutLayerNamingAffix.Parse(labelSettings);
            Func<ObjectId, ObjectId> DefaultLayer;
            // A null layer id means no layer was chosen, so the layer comes from the Civil
            // object-layer setting for profile views, resolved per profile view id.
            if (layerId.IsNull)
            {
                DefaultLayer = GetObjectLayerSetting(db,
                    Autodesk.Civil.Settings.SettingsObjectLayerType.ProfileViews,
                    processInfo.RequiredProvider);
            }
            else
            {
                // The chosen layer ignores the profile view id and is used for every label.
                DefaultLayer = (ObjectId _) => layerId;
            }

            // Grouping by profile view and then by anchor opens each profile view and each curve
            // once per group rather than once per location.
            var srcGroups = locations.Segments.GroupBy(l => l.RequiredId);
            foreach (var srcGroup in srcGroups)
            {
                // The profile view stays open for read while its locations are processed; the
                // returned object is not used otherwise.
                using (trans.Get<Autodesk.Civil.DatabaseServices.ProfileView>(srcGroup.Key, OpenMode.ForRead))
                {
                    var anchorGroups = srcGroup.GroupBy(l => l.AnchorId);
                    foreach (var anchorGroup in anchorGroups)
                    {
                        using (var anchor = trans.Get<Curve>(anchorGroup.Key, OpenMode.ForRead))
                        {
                            foreach (var loc in anchorGroup)
                            {
                                // The segment at this parameter supplies the two end points, which
                                // are reduced to 2D before being handed to the label.
                                anchor.GetSegmentEnds(loc.Parameter, out var start, out var end);
                                Autodesk.Civil.DatabaseServices.ProfileViewDepthLabel label;

                                // A location without a stored label id gets a new label on its
                                // profile view.
                                if (loc.LabelId.IsNull)
                                {
                                    loc.LabelId = Autodesk.Civil.DatabaseServices.ProfileViewDepthLabel.Create(loc.RequiredId, styleId, start.ToPoint2d(), end.ToPoint2d());
                                    label = trans.Get<Autodesk.Civil.DatabaseServices.ProfileViewDepthLabel>(loc.LabelId, OpenMode.ForWrite);

                                    label.LabelLocation += offset;
                                }
                                else
                                {
                                    var oldLabel = trans.Get<Autodesk.Civil.DatabaseServices.ProfileViewDepthLabel>(loc.LabelId, OpenMode.ForRead);
                                    // A stored label still attached to the same profile view is
                                    // reused in place by upgrading it to write.
                                    if (oldLabel.FeatureId == loc.RequiredId)
                                    {
                                        oldLabel.UpgradeOpen();
                                        label = oldLabel;
                                    }
                                    else
                                    {
                                        // A stored label bound to a different profile view is
                                        // replaced: the new label copies the old one's properties,
                                        // and the old one is erased only after that copy.
                                        loc.LabelId = Autodesk.Civil.DatabaseServices.ProfileViewDepthLabel.Create(loc.RequiredId, styleId, start.ToPoint2d(), end.ToPoint2d());
                                        label = trans.Get<Autodesk.Civil.DatabaseServices.ProfileViewDepthLabel>(loc.LabelId, OpenMode.ForWrite);
                                        label.CopyFrom(oldLabel);
                                        oldLabel.UpgradeOpen();
                                        oldLabel.Erase();
                                        oldLabel.Dispose();
                                    }
                                }

                                using (label)
                                {
                                    // Ends and style are set on every path, so reused labels
                                    // follow the current segment and style.
                                    label.StartPoint = start.ToPoint2d();
                                    label.EndPoint = end.ToPoint2d();
                                    label.StyleId = styleId;

                                    // Per-layout layer naming applies only when labeling is not
                                    // model-space only and an affix is chosen. In every other case the base
                                    // layer is used as it is.
                                    if (processInfo.DrawingSettings.LabelingType != LabelingType.ModelSpace
                                        && uniqueLayoutLayerAffix != LayoutLayerNameAffix.All)
                                    {
                                        // The per-layout layer is derived from the default layer,
                                        // the location's layout name and the affix.
                                        label.LayerId = GetUniqueLayoutLayer(db,
                                            DefaultLayer(loc.RequiredId),
                                            loc.LayoutName,
                                            uniqueLayoutLayerAffix);
                                    }
                                    else
                                    {
                                        label.LayerId = DefaultLayer(loc.RequiredId);
                                    }

                                    // Fills the style's text components with the overrides that
                                    // belong to this location.
                                    SetTextComponentOverrides(label, processInfo, loc);
                                }
                                // Reports one update per location, after the label has been
                                // disposed.
                                processInfo.OnLabelUpdated();
                            }
                        }
                    }
                }
            }
        }
    }
}
