/*
 * Creates and restyles the plan or profile labels of pipe network parts (pipes and structures).
 * GetExistingLabels collects the label ids already in model space for the current view type, and
 * DeleteLabels erases the plan ones among the ids it is given. LabelLocations works in two passes.
 * The first creates a label for each location that has none and moves each new label by the
 * configured offset. The second walks every location, resolves its part, and sets the label's
 * layer and style. All user choices come from the static formatting definitions, read from the
 * LabelSettings once per call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Aec.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels
{
    /// <summary>
    /// A vital part of the labelling engine.  This provider knows how to create plan and profile labels for the
    /// pipes and structures of pipe networks.  Existing labels are re-used; missing ones are created per request.
    /// Layers and styles are re-applied as well.
    /// </summary>
    internal class PipeNetworkLabelProvider : LabelProvider, IAnchorTo<PipeNetworkProvider>, ISourceFrom<PipeNetworkProvider>
    {
        /// <summary>
        /// Creates the provider from its data source providers
        /// </summary>
        /// <param name="dataSourceProviders"></param>
        /// <param name="requiredDataSourceProviders"></param>
        public PipeNetworkLabelProvider(IList<DataSourceProvider> dataSourceProviders,
            IList<DataSourceProvider> requiredDataSourceProviders,
            IList<RequiredSourceProvider> requiredSourceProviders
        ) : base(dataSourceProviders, requiredDataSourceProviders, requiredSourceProviders)
        {
        }

        public override string Name => "Pipe Network";

        /// <summary>
        /// Returns a fixed false, so this provider is not the master label provider.
        /// </summary>
        public override bool IsMasterLabelProvider => false;

        public override ViewType ViewTypes => ViewType.All;

        public override DataContentsType DataContentsType => DataContentsType.None;

        /// <summary>
        /// Defaults to 0 and accepts any double between the exclusive bounds. Together with OffsetY
        /// it forms the vector added to the location of each newly created label.
        /// </summary>
        private static readonly NumberFormattingDefinition OffsetX = NumberFormattingDefinition.Create
        (
            "Offset X", "Linear offset toward right", 0.0,
            double.MinValue, double.MaxValue, Inclusivity.Exclusive
        );

        private static readonly NumberFormattingDefinition OffsetY = NumberFormattingDefinition.Create
        (
            "Offset Y", "Linear offset toward top", 0.0,
            double.MinValue, double.MaxValue, Inclusivity.Exclusive
        );

        /// <summary>
        /// When set, this layer is forced onto every pipe label, ahead of the network's style layer
        /// and the classification layer.
        /// </summary>
        private static readonly SelectionFormattingDefinition LayoutLayerStyle = SelectionFormattingDefinition.Create
        (
            "Layout Layer", new LayerTemplate()
        );

        /// <summary>
        /// Defaults to Prefix. With None, or when the drawing's labeling type is Model, no
        /// per-location layer is made, and labels go straight onto the resolved layer.
        /// </summary>
        private static readonly EnumFormattingDefinition<LayoutLayerNameAffix> LayoutLayerNameMod = EnumFormattingDefinition.Create<LayoutLayerNameAffix>
        (
            "Layout Layer Name Affix", LayoutLayerNameAffix.Prefix
        );

        /// <summary>
        /// When set, this layer is forced onto every structure label, just as the layout layer is
        /// for pipes.
        /// </summary>
        private static readonly SelectionFormattingDefinition ModelLayerStyle = SelectionFormattingDefinition.Create
        (
            "Model Layer", new LayerTemplate()
        );

        public override IEnumerable<FormattingDefinition> FormattingDefinitions(LabelSettings settings) // This also must mirror the format definitions of the labels for reset
        {
            // A blank definition leads the sequence, before the five real settings.
            yield return BlankFormattingDefinition.Create(); 
            yield return LayoutLayerStyle;
            yield return LayoutLayerNameMod;
            yield return ModelLayerStyle;
            yield return OffsetX;
            yield return OffsetY;
        }

        /// <summary>
        /// The <see cref="AnchorPoint"/> the provider uses to attach to.
        /// </summary>
        public override AnchorPoint AnchorPoints => AnchorPoint.Vertices;

        /// <summary>
        /// Erases all PipeLabel and StructureLabel instances among the given objects.
        /// </summary>
        /// <param name="database"></param>
        /// <param name="transaction"></param>
        /// <param name="all"></param>
        public override void DeleteLabels(Database database, Transaction transaction, IEnumerable<ObjectId> all)
        {
            // Every id is opened for write, whatever its type. Only PipeLabel and StructureLabel
            // objects are erased; others are disposed unchanged.
            foreach (var id in all)
            {
                using (var dbObject = transaction.GetObject(id, OpenMode.ForWrite))
                {
                    switch (dbObject)
                    {
                        case PipeLabel pipeLabel:
                            pipeLabel.Erase();
                            break;
                        case StructureLabel structureLabel:
                            structureLabel.Erase();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Searches through modelspace and reels in all PipeLabel and StructureLabel instances in plan, or all
        /// PipeProfileLabel and StructureProfileLabel instances otherwise, for deletion or update.
        /// </summary>
        /// <param name="database"></param>
        /// <param name="transaction"></param>
        /// <param name="processingInfo"></param>
        /// <param name="locationsInfo"></param>
        /// <returns></returns>
        protected override List<ObjectId> GetExistingLabels(Database database, Transaction transaction, ProcessingInfo processingInfo, LocationsInfo locationsInfo)
        {
            // The bundle gives access to model space for the scan and is disposed when either
            // branch returns.
            using (var bundle = new ModelSpaceBundle(transaction, database))
            {
                // Only Plan selects the plan label classes. Every other view type falls through to
                // the profile label classes below.
                if (processingInfo.LabelSettings.ViewType == ViewType.Plan)
                {
                    var rxClasses = new[]
                    {
                        RXObject.GetClass(typeof(PipeLabel)),
                        RXObject.GetClass(typeof(StructureLabel))
                    };
                    //Found in modelspace
                    return bundle.ModelSpace.Cast<ObjectId>().Where(id => rxClasses.Any(c => id.ObjectClass.IsDerivedFrom(c))).ToList();
                }

                {
                    var rxClasses = new[]
                    {
                        RXObject.GetClass(typeof(PipeProfileLabel)),
                        RXObject.GetClass(typeof(StructureProfileLabel))
                    };
                    //Found in modelspace
                    return bundle.ModelSpace.Cast<ObjectId>().Where(id => rxClasses.Any(c => id.ObjectClass.IsDerivedFrom(c))).ToList();
                }
            }
        }

        /// <summary>
        /// Yields an empty sequence, so this provider asks for no document layers.
        /// </summary>
        internal override IEnumerable<string> NeededDocumentLayers()
        {
            yield break;
        }

        /// <summary>
        /// Yields an empty sequence, so no model label styles are ever reported missing.
        /// </summary>
        internal override IEnumerable<string> MissingModelLabelStyles(Database database, LabelSettings settings)
        {
            yield break;
        }

        /// <summary>
        /// Creates a label for each label location that has none yet, in plan or in profile, then sets the layer
        /// and style of every label from the network, the chosen layers and the parts list.
        /// </summary>
        /// <param name="database"></param>
        /// <param name="transaction"></param>
        /// <param name="processingInfo"></param>
        /// <param name="locationsInfo"></param>
        public void LabelLocations(Database database, Transaction transaction,
            ProcessingInfo processingInfo, LocationsInfo locationsInfo)
        {
            var settings = processingInfo.LabelSettings;
            var pipeClass = RXObject.GetClass(typeof(Pipe));
            var isPlan = processingInfo.LabelSettings.ViewType == ViewType.Plan;

            // Every setting is read once before any label work, so both passes use the same
            // values.
            var offsetX = OffsetX.GetValue(settings);
            var offsetY = OffsetY.GetValue(settings);
            var vectorOffset = new Vector3d(offsetX, offsetY, 0);
            var layoutStyleId = LayoutLayerStyle.GetValue(database, settings);
            var layoutLayerNameMod = LayoutLayerNameMod.GetValue(settings);
            var modelStyleId = ModelLayerStyle.GetValue(database, settings);
            // These functions are the last fallback for the label layer, taking a part id and
            // returning a layer id. They are used only when neither the chosen layer nor the
            // network's label style gives one.
            Func<ObjectId, ObjectId> pipeStyleFunc = GetClassification(database, SettingsObjectLayerType.Pipes, processingInfo.ClassificationLayerId);
            Func<ObjectId, ObjectId> structureStyleFunc = GetClassification(database, SettingsObjectLayerType.Structures, processingInfo.ClassificationLayerId);
            
            // Creation must come first so the styling loop below finds a LabelId on each location.
            // A view type other than Plan or Profile throws before any label is created.
            if (isPlan)
                LabelLocationsInPlan(transaction, locationsInfo, pipeClass, vectorOffset);
            else if(processingInfo.LabelSettings.ViewType == ViewType.Profile)
                LabelLocationsInProfile(transaction, locationsInfo, pipeClass, vectorOffset);
            else throw new NotSupportedException();
            
            foreach (var location in locationsInfo.GetVerticesAndLinearLocations())
            {
                // Opened for write because both LayerId and StyleId are assigned below.
                using (var label = transaction.GetObject(location.LabelId, OpenMode.ForWrite) as FeatureLabel)
                {
                    Part network;
                    
                    // In plan the label's feature is the part itself. In profile it is the
                    // ProfileViewPart, and its ModelPartId leads back to the model part.
                    if (isPlan)
                        network = transaction.GetObject(label.FeatureId, OpenMode.ForRead) as Part;
                    else
                        using (var ppv = transaction.GetObject(label.FeatureId, OpenMode.ForRead) as ProfileViewPart)
                            network = transaction.GetObject(ppv.ModelPartId, OpenMode.ForRead) as Part;

                    // The id read from the part's COM object is opened below as a PartFamily, and
                    // its Name is used to pick the style.
                    var layerId = GetLayerId(network);

                    using(network)
                    using (var styleDictionary = transaction.GetObject(layerId, OpenMode.ForRead) as PartFamily)
                    using (var networkDocObj = transaction.GetObject(network.NetworkId, OpenMode.ForRead) as Network)
                    {
                        // Decides which of the network's label styles serves as the backup, and
                        // which chosen layer (layout for pipes, model for structures) is tried
                        // first.
                        var pipe = network is Pipe;

                        Func<ObjectId, ObjectId> labelStyleFunc;
                        if (pipe)
                        {
                            // The network's default label style for the current view supplies a
                            // layer only if that style overrides it.
                            var statusStyle = isPlan ? networkDocObj.PipePlanLabelStyleId : networkDocObj.PipeProfileLabelStyleId;
                            labelStyleFunc = WidgetLabelStyleFunc(database, transaction, layoutStyleId, pipeStyleFunc, statusStyle);
                        }
                        else
                        {
                            var statusStyle = isPlan ? networkDocObj.StructurePlanLabelStyleId : networkDocObj.StructureProfileLabelStyleId;
                            labelStyleFunc = WidgetLabelStyleFunc(database, transaction, modelStyleId, structureStyleFunc, statusStyle);
                        }

                        // For example, with labeling type other than Model and affix Prefix,
                        // FindOrMakeLayer receives the resolved base layer, location.LayerName and
                        // the affix, and the label goes on the layer it returns.
                        if (processingInfo.DrawingSettings.LabelingType != LabelingType.Model && layoutLayerNameMod != LayoutLayerNameAffix.None)
                        {
                            label.LayerId = FindOrMakeLayer(database, labelStyleFunc(network.Id), location.LayerName, layoutLayerNameMod);
                        }
                        else
                        {
                            label.LayerId = labelStyleFunc(network.Id);
                        }

                        string st;
                        // PartSizeName is tried first. If reading it throws, the part is treated
                        // as a Structure and its Description is used; a part that is not a
                        // Structure would make the cast throw.
                        try
                        {
                            st = network.PartSizeName;
                        }
                        catch
                        {
                            st = ((Structure) network).Description;
                        }

                        // The style is looked up from the network's parts list name, the pipe
                        // flag, the part family name, the size or description string, the part's
                        // own description and the view type.
                        var styleId = processingInfo.WidgetStyleIdByString(
                            database,
                            networkDocObj.PartsListName,
                            pipe,
                            styleDictionary.Name,
                            st,
                            network.Description,
                            processingInfo.LabelSettings.ViewType);
                        label.StyleId = styleId;
                    }
                }

                // Progress is reported once per location, after its label has been restyled.
                processingInfo.LocationComplete();
            }
        }

        private static ObjectId GetLayerId(Part part)
        {
            // StyleId is read late-bound through the part's COM object, then mapped back to a
            // database ObjectId.
            dynamic localized = part.AcadObject;
            return (ObjectId)Autodesk.AutoCAD.DatabaseServices.DBObject.FromAcadObject(localized.StyleId);
        }

        /// <summary>
        /// Only locations without a LabelId get a new label, so labels found earlier keep their
        /// position and only receive new layer and style.
        /// </summary>
        private static void LabelLocationsInProfile(Transaction transaction, LocationsInfo locationsInfo, RXClass pipeClass, Vector3d vectorOffset)
        {
            foreach (var location in locationsInfo.GetVerticesAndLinearLocations())
            {
                if (!location.LabelId.IsNull) continue;

                using (var part = transaction.GetObject(location.NetworkPartId, OpenMode.ForRead) as Part)
                {
                    // Profile labels attach to the part's ProfileViewPart, not to the model part.
                    ObjectId profileViewPartId = part.ProfileViewPartId;
                    // The class stored on the id decides between pipe and structure without
                    // opening another object. The two Create calls take the station and view-part
                    // id in opposite order.
                    if (location.NetworkPartId.ObjectClass.IsDerivedFrom(pipeClass))
                    {
                        location.LabelId = PipeProfileLabel.Create(profileViewPartId, location.Station);
                    }
                    else
                    {
                        location.LabelId = StructureProfileLabel.Create(location.Station, profileViewPartId);
                    }

                    using (var label = transaction.GetObject(location.LabelId, OpenMode.ForWrite) as Label)
                    {
                        // The offset is applied once at creation, so re-running does not move
                        // existing labels again.
                        label.LabelLocation += vectorOffset;
                    }
                }
            }
        }

        private static void LabelLocationsInPlan(Transaction transaction, LocationsInfo locationsInfo, RXClass pipeClass, Vector3d vectorOffset)
        {
            // Only segments get plan labels here, and each segment is skipped if it already has
            // one.
            foreach (LinearLocation linearLocation in locationsInfo.Segments) // One label per pipe, not one label per station
            {
                if (!linearLocation.LabelId.IsNull) continue;
                if (linearLocation.NetworkPartId.ObjectClass.IsDerivedFrom(pipeClass))
                {
                    // A ratio of 0.5 places the pipe label halfway along the pipe.
                    linearLocation.LabelId = PipeLabel.Create(linearLocation.NetworkPartId, 0.5);
                }
                else
                {
                    // Structure labels take no position argument and are placed by the label
                    // itself.
                    linearLocation.LabelId = StructureLabel.Create(linearLocation.NetworkPartId);
                }

                using (var label = transaction.GetObject(linearLocation.LabelId, OpenMode.ForWrite) as Label)
                {
                    label.LabelLocation += vectorOffset;
                }
            }
        }

        /// <summary>
        /// Returns a function which takes in an ObjectId (a network element) and returns an ObjectId (a layer.)
        /// The given layer is used if set, otherwise the layer overridden in the backup label style, otherwise
        /// the given function.
        /// </summary>
        /// <param name="database"></param>
        /// <param name="transaction"></param>
        /// <param name="modelLayerStyle"></param>
        /// <param name="styleLambda"></param>
        /// <param name="backupStyle"></param>
        /// <returns></returns>
        private static Func<ObjectId, ObjectId> WidgetLabelStyleFunc(
            Database database, Transaction transaction, ObjectId modelLayerStyle,
            Func<ObjectId, ObjectId> styleLambda, ObjectId backupStyle)
        {
            // The layer is chosen in order: the chosen layer if set, else the layer overridden in
            // the backup style, else the classification function. For example, with no chosen
            // layer and a backup style that overrides an existing layer, every part id maps to
            // that one layer.
            ObjectId layer;

            if (!modelLayerStyle.IsNull)
                layer = modelLayerStyle;
            else
                layer = PartFallbackLabelLayer(database, transaction, backupStyle);

            // A resolved layer is captured in a constant function, so the part id passed in is
            // ignored in that case.
            return layer.IsNull ? styleLambda : id => layer;
        }

        private static ObjectId PartFallbackLabelLayer(Database database, Transaction transaction, ObjectId backupStyle)
        {
            // A null backup style yields Null, which hands the choice to the classification
            // function.
            if (!backupStyle.IsNull)
                using (var dictionary =
                    transaction.GetObject(backupStyle, OpenMode.ForRead) as LabelStyle)
                {
                    var wp = dictionary.Properties.Label;
                    // The style's label layer counts only when it is overridden and a layer of
                    // that name exists in the layer table. Otherwise the result is Null.
                    if (wp.Layer.Overridden)
                    {
                        var layerName = wp.Layer.Value;
                        using (var layer = (LayerTable) transaction.GetObject(database.LayerTableId, OpenMode.ForRead))
                        {
                            if (layer.Has(layerName))
                                return layer[layerName];
                        }
                    }
                }

            return ObjectId.Null;
        }
    }
}
