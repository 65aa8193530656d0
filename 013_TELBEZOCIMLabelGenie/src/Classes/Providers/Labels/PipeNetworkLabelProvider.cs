/*
 * Creates, lays out and deletes Civil 3D pipe and structure labels for pipe network parts in plan
 * or profile view. CreateLabels first creates a label for each location that lacks one and shifts
 * it by the user's X/Y offset. It then goes back over every location to give each label a layer
 * and a style. The layer comes from the user's choice, else from a layer overridden in the
 * network's label style, else from a settings-based default generator, and is optionally turned
 * into a per-layout layer. GetLabelIds and DeleteLabels find and erase existing labels by their
 * object class.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Civil.Settings;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using PartFamily = Autodesk.Civil.DatabaseServices.Styles.PartFamily;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels
{
    internal class PipeNetworkLabelProvider : LabelProvider, IAnchorTo<PipeNetworkProvider>, ISourceFrom<PipeNetworkProvider>
    {
        /// <summary>
        /// The horizontal and vertical offsets default to 0 and are combined in CreateLabels into a
        /// Vector3d with Z of 0, which is added to each new label's location.
        /// </summary>
        private static readonly NumberFormattingDefinition HorizOffsetDef =
            NumberFormattingDefinition.Create(
                "X Offset",
                "Horizontal Offset",
                defaultValue: 0,
                min: double.MinValue,
                max: double.MaxValue,
                inclusivity: Inclusivity.Exclusive);

        private static readonly NumberFormattingDefinition VertOffsetDef =
            NumberFormattingDefinition.Create(
                "Y Offset",
                "Vertical Offset",
                defaultValue: 0,
                min: double.MinValue,
                max: double.MaxValue,
                inclusivity: Inclusivity.Exclusive);

        /// <summary>
        /// When no layer is chosen, the parsed value is tested with IsNull in SelectLayerGenerator,
        /// and the choice falls through to the label style's layer or the defaults.
        /// </summary>
        private static readonly SelectionFormattingDefinition PipeLayerDef =
            SelectionFormattingDefinition.Create("Pipe Layer", new LayerTemplate());

        /// <summary>
        /// Defaults to Prefix; the value All turns off per-layout layers even when labeling in
        /// layouts (see the check in CreateLabels).
        /// </summary>
        private static readonly EnumFormattingDefinition<LayoutLayerNameAffix> UniqueLayoutLayerNamingAffix =
            EnumFormattingDefinition.Create("Unique Layout Layers", LayoutLayerNameAffix.Prefix);

        private static readonly SelectionFormattingDefinition StructureLayerDef =
            SelectionFormattingDefinition.Create("Structure Layer", new LayerTemplate());

        public PipeNetworkLabelProvider(IList<DataSourceProvider> anchorProviders,
            IList<DataSourceProvider> dataSourceProviders, IList<RequiredSourceProvider> requiredProviders) : base(
            anchorProviders, dataSourceProviders, requiredProviders)
        {
        }

        public override string Name => "Pipe Network Labels";

        public override bool SupportsXref => false;

        public override ViewType ViewTypes => ViewType.All;

        public override DataContentsType DataContentsType => DataContentsType.None;

        public override IEnumerable<FormattingDefinition> FormattingDefinitions(LabelSettings settings)
        {
            yield return BlankFormattingDefinition.Instance;
            yield return PipeLayerDef;
            yield return UniqueLayoutLayerNamingAffix;
            yield return StructureLayerDef;
            yield return HorizOffsetDef;
            yield return VertOffsetDef;
        }

        public override AnchorPoint AnchorPoints { get; } = AnchorPoint.Vertices;

        public override void DeleteLabels(Database db, Transaction trans, IEnumerable<ObjectId> toDelete)
        {
            foreach (var labelId in toDelete)
            {
                // Every id is opened for write, but only PipeLabel and StructureLabel objects are
                // erased; ids of any other class are left as they are.
                using var label = trans.GetObject(labelId, OpenMode.ForWrite);
                switch (label)
                {
                    case PipeLabel pipeLabel:
                        pipeLabel.Erase();
                        break;
                    case StructureLabel structLabel:
                        structLabel.Erase();
                        break;
                }
            }
        }

        protected override List<ObjectId> GetLabelIds(Database db, Transaction trans, ProcessingInfo processInfo,
            LocationsInfo locations)
        {
            using var mSpace = new ModelSpaceBundle(trans, db);
            // Plan view collects plan labels; every other view type collects profile labels.
            // IsDerivedFrom also matches subclasses of these label classes.
            if (processInfo.LabelSettings.ViewType == ViewType.Plan)
            {
                RXClass[] rxClasses = new[]
                {
                    RXObject.GetClass(typeof(PipeLabel)),
                    RXObject.GetClass(typeof(StructureLabel))
                };
                return mSpace.ModelSpace.Cast<ObjectId>().Where(id => rxClasses.Any(c => id.ObjectClass.IsDerivedFrom(c)))
                    .ToList();
            }
            else
            {
                RXClass[] rxClasses = new[]
                {
                    RXObject.GetClass(typeof(PipeProfileLabel)),
                    RXObject.GetClass(typeof(StructureProfileLabel))
                };
                return mSpace.ModelSpace.Cast<ObjectId>().Where(id => rxClasses.Any(c => id.ObjectClass.IsDerivedFrom(c)))
                    .ToList();
            }
        }

        /// <summary>
        /// Yields nothing, matching DataContentsType.None.
        /// </summary>
        internal override IEnumerable<string> GetDataContentsDependencies()
        {
            yield break;
        }

        internal override IEnumerable<string> GetDataContentsNames(Database db, LabelSettings labelSettings)
        {
            yield break;
        }


        /// <summary>
        /// Runs in two passes over the same LocationsInfo: a creation pass that fills in missing
        /// LabelIds, then a styling pass that needs every location's LabelId to point to a
        /// FeatureLabel. Settings are parsed once up front, not once per label.
        /// </summary>
        public void CreateLabels(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        {
            LabelSettings settings = processInfo.LabelSettings;
            RXClass pipeClass = RXObject.GetClass(typeof(Pipe));
            bool isPlan = processInfo.LabelSettings.ViewType == ViewType.Plan;
            double xSetting = HorizOffsetDef.Parse(settings);
            double ySetting = VertOffsetDef.Parse(settings);
            Vector3d offset = new(xSetting, ySetting, 0);
            ObjectId pipeLayerSetting = PipeLayerDef.Parse(db, settings);
            LayoutLayerNameAffix naming = UniqueLayoutLayerNamingAffix.Parse(settings);
            ObjectId structLayerSetting = StructureLayerDef.Parse(db, settings);
            // These generators map a feature id to a layer id from the drawing's label layer
            // settings for the anchor provider. They are used only when neither a chosen layer nor
            // a style-overridden layer exists.
            Func<ObjectId, ObjectId> pipeLayerGenFromDefaults = GetObjectLayerSetting(db,
                SettingsObjectLayerType.PipeLabelLayer, processInfo.AnchorProvider);
            Func<ObjectId, ObjectId> structLayerGenFromDefaults = GetObjectLayerSetting(db,
                SettingsObjectLayerType.StructureLabelLayer, processInfo.AnchorProvider);
            // Create
            if (isPlan)
            {
                // Plan labels are made only for Segments, while profile labels are made for
                // AllLocations.
                CreatePlanLabels(trans, locations, pipeClass, offset);
            }
            else if (processInfo.LabelSettings.ViewType == ViewType.Profile)
            {
                CreateProfileLabels(trans, locations, pipeClass, offset);
            }
            else
            {
                // Any view type other than Plan or Profile throws here, before any label is
                // styled.
                throw new NotImplementedException();
            }

            // Style
            foreach (var location in locations.AllLocations)
            {
                // In plan view the label's FeatureId is the network Part itself. In profile view
                // it is a ProfileViewPart, whose ModelPartId leads back to the Part.
                using var label = trans.Get<FeatureLabel>(location.LabelId, OpenMode.ForWrite);
                Part feature;
                if (isPlan)
                {
                    feature = trans.Get<Part>(label.FeatureId, OpenMode.ForRead);
                }
                else
                {
                    using var profilePart = trans.Get<ProfileViewPart>(label.FeatureId, OpenMode.ForRead);
                    feature = trans.Get<Part>(profilePart.ModelPartId);
                }

                ObjectId familyId = GetFamily(feature);
                // The feature stays open after GetFamily reads it and is disposed when this block
                // ends.
                using (feature)
                using (var family = trans.Get<PartFamily>(familyId, OpenMode.ForRead))
                using (var net = trans.Get<Network>(feature.NetworkId, OpenMode.ForRead))
                {
                    bool isPipe = feature is Pipe;
                    Func<ObjectId, ObjectId> selectLayerGen;
                    if (isPipe)
                    {
                        ObjectId labelStyle =
                            isPlan ? net.PipePlanLabelStyleId : net.PipeProfileLabelStyleId;
                        selectLayerGen = SelectLayerGenerator(db, trans, pipeLayerSetting, pipeLayerGenFromDefaults,
                            labelStyle);
                    }
                    else
                    {
                        ObjectId labelStyle =
                            isPlan ? net.StructurePlanLabelStyleId : net.StructureProfileLabelStyleId;
                        selectLayerGen = SelectLayerGenerator(db, trans, structLayerSetting, structLayerGenFromDefaults,
                            labelStyle);
                    }

                    // A per-layout layer is built from the chosen layer only when labels go
                    // outside model space and the affix is not All. For example, with
                    // LabelingType.ModelSpace the chosen layer is used directly, whatever the
                    // affix.
                    if (processInfo.DrawingSettings.LabelingType != LabelingType.ModelSpace &&
                        naming != LayoutLayerNameAffix.All)
                    {
                        label.LayerId =
                            GetUniqueLayoutLayer(
                                db, selectLayerGen(feature.Id), location.LayoutName, naming);
                    }
                    else
                    {
                        label.LayerId = selectLayerGen(feature.Id);
                    }

                    string sizeName;
                    // When reading PartSizeName throws, the feature is treated as a Structure and
                    // its Description is used as the size name instead.
                    try
                    {
                        sizeName = feature.PartSizeName;
                    }
                    catch
                    {
                        sizeName = ((Structure) feature).Description;
                    }

                    // The label style is looked up from the network's parts list by pipe or
                    // structure, family name, size name, part description and view type.
                    ObjectId partStyle = processInfo.GetPartStyleId(db, net.PartsListName, isPipe,
                        family.Name, sizeName, feature.Description, processInfo.LabelSettings.ViewType);
                    label.StyleId = partStyle;
                }

                // Finally, update the progress bar
                processInfo.OnLabelUpdated();
            }
        }

        /// <summary>
        /// Reaches the part family through the COM object with late binding, then turns the
        /// returned COM family back into an ObjectId.
        /// </summary>
        private static ObjectId GetFamily(Part feature)
        {
            // Another Dynamic work around
            // Pipes don't support the automated connection for whatever reason
            dynamic f = feature.AcadObject;
            var fam = f.PartFamily;
            return DBObject.FromAcadObject(fam);
        }


        private static void CreateProfileLabels(Transaction trans, LocationsInfo locations, RXClass pipeClass,
            Vector3d offset)
        {
            foreach (var location in locations.AllLocations)
            {
                // Locations that already have a label are skipped, so existing labels keep their
                // position and never receive the offset a second time.
                if (!location.LabelId.IsNull)
                {
                    continue;
                }

                using var anchor = trans.Get<Part>(location.AnchorId, OpenMode.ForRead);
                // Profile labels anchor to the part's projection in the profile view, not to the
                // model part.
                ObjectId anchorId = anchor.ProfileViewPartId;
                if (location.AnchorId.ObjectClass.IsDerivedFrom(pipeClass))
                {
                    // The two Create calls take their arguments in different orders: the pipe
                    // label takes the part first and the view second, while the structure label
                    // takes the view first and the part second.
                    location.LabelId = PipeProfileLabel.Create(anchorId, location.ViewId);
                }
                else
                {
                    location.LabelId = StructureProfileLabel.Create(location.ViewId, anchorId);
                }

                // Here we have to apply the label since the projection location will be lost
                // once the structure moves
                using var label = trans.Get<Label>(location.LabelId, OpenMode.ForWrite);
                // For example, offsets X=2 and Y=-1 move the new label 2 units right and 1 unit
                // down from where Create placed it.
                label.LabelLocation += offset;
            }
        }

        private static void CreatePlanLabels(Transaction trans, LocationsInfo locations, RXClass pipeClass,
            Vector3d offset)
        {
            foreach (var location in locations.Segments)
            {
                if (!location.LabelId.IsNull)
                {
                    continue;
                }

                // Any anchor that is not a Pipe or a class derived from Pipe gets a
                // StructureLabel.
                if (location.AnchorId.ObjectClass.IsDerivedFrom(pipeClass))
                {
                    location.LabelId = PipeLabel.Create(location.AnchorId, 0.5);
                }
                else
                {
                    location.LabelId = StructureLabel.Create(location.AnchorId);
                }

                using var label = trans.Get<Label>(location.LabelId, OpenMode.ForWrite);
                label.LabelLocation += offset;
            }
        }

        /// <summary>
        /// Sets the order of precedence: a chosen layer wins, then the layer overridden in the
        /// label style, then the default generator. When a fixed layer is found, the returned
        /// function ignores the feature id and returns that layer for every feature.
        /// </summary>
        private static Func<ObjectId, ObjectId> SelectLayerGenerator(Database db, Transaction trans,
            ObjectId featureLayer, Func<ObjectId, ObjectId> defaultPipeLayerGenerator, ObjectId styleId)
        {
            ObjectId layer = featureLayer.IsNull ? GetLayerFromLabelStyle(db, trans, styleId) : featureLayer;
            Func<ObjectId, ObjectId> result =
                layer.IsNull ? defaultPipeLayerGenerator : _ => layer;
            return result;
        }

        /// <summary>
        /// Returns a real layer id only when the style id is not null, the style overrides its
        /// label layer, and a layer with that name exists in the drawing. Otherwise it returns
        /// ObjectId.Null, which makes SelectLayerGenerator fall back to the defaults.
        /// </summary>
        private static ObjectId GetLayerFromLabelStyle(Database db, Transaction trans, ObjectId style)
        {
            if (!style.IsNull)
            {
                using var labelStyle = trans.Get<LabelStyle>(style, OpenMode.ForRead);
                if (labelStyle.Properties.Label.Layer.Overridden)
                {
                    string layerName = labelStyle.Properties.Label.Layer.Value;
                    using LayerTable layers = trans.Get<LayerTable>(db.LayerTableId);
                    if (layers.Has(layerName))
                    {
                        return layers[layerName];
                    }
                }
            }

            return ObjectId.Null;
        }
    }
}
