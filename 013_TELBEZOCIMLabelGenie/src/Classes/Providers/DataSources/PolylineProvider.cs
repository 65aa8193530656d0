/*
 * Makes AutoCAD lightweight polylines available as a label data source. It registers the label
 * fields a polyline offers and declares which anchors, segment kinds, vertex kinds and view types
 * apply. Filtering, object lookup and manual selection are passed to a shared-library provider
 * with the same class name. Label locations come from the database extension GetPointsForSettings,
 * which receives this provider together with the run's label settings and filter.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.Shared.Enums;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Colors;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    /// <summary>
    /// Interactive picks, nested picks and ObjectTypes all name the same single type,
    /// Autodesk.AutoCAD.DatabaseServices.Polyline.
    /// </summary>
    internal class PolylineProvider : DataSourceProvider
    {
        public PolylineProvider()
        {
            // Adds to the inherited _FieldDefinitions list instead of replacing it, so any
            // definitions already in it are kept. Each entry gives a display name, sometimes
            // followed by a second, differently spelled name (for example Color paired with
            // TrueColor), and then a formatting customization. Area, the lengths and the
            // short-length Lineweight use numeric customizations, and the rest use text.
            _FieldDefinitions.AddRange(new List<AcadFieldDefinition>
            {
                OverridePartDefinition.CreateField(this, "Area", AcadFieldCustomizationDefinition.StandardArea),
                OverridePartDefinition.CreateField(this, "Closed", AcadFieldCustomizationDefinition.StandardText, "bl2"),
                OverridePartDefinition.CreateField(this, "Color", "TrueColor", AcadFieldCustomizationDefinition.StandardText),
                OverridePartDefinition.CreateField(this, "Elevation", AcadFieldCustomizationDefinition.StandardLength),
                OverridePartDefinition.CreateField(this, "Global Width", "ConstantWidth", AcadFieldCustomizationDefinition.StandardLength),
                OverridePartDefinition.CreateField(this, "Layer", AcadFieldCustomizationDefinition.StandardText),
                OverridePartDefinition.CreateField(this, "Length", AcadFieldCustomizationDefinition.StandardLength),
                OverridePartDefinition.CreateField(this, "Linetype", AcadFieldCustomizationDefinition.StandardText),
                OverridePartDefinition.CreateField(this, "Linetype Generation", "LinetypeGeneration", AcadFieldCustomizationDefinition.StandardText, "bl4"),
                OverridePartDefinition.CreateField(this, "Linetype Scale", "LinetypeScale", AcadFieldCustomizationDefinition.StandardLength),
                OverridePartDefinition.CreateField(this, "Lineweight", AcadFieldCustomizationDefinition.StandardShortLength),
                OverridePartDefinition.CreateField(this, "Material", AcadFieldCustomizationDefinition.StandardText),
                OverridePartDefinition.CreateField(this, "Plot Style", "PlotStyleName", AcadFieldCustomizationDefinition.StandardText),
                OverridePartDefinition.CreateField(this, "Thickness", AcadFieldCustomizationDefinition.StandardLength),
                OverridePartDefinition.CreateField(this, "Transparency", "EntityTransparency", AcadFieldCustomizationDefinition.StandardText)
            });
        }

        /// <summary>
        /// This is a field initializer, so the shared-library instance exists before the
        /// constructor body runs. FilterFields, GetFilterCriteria, GetManualObjectSelection and
        /// GetObjectIds all forward to this one instance for the whole life of the provider.
        /// </summary>
        readonly TELBEZO.C3D.Shared.Classes.Providers.DataSources.PolylineProvider _polylineProvider = new C3D.Shared.Classes.Providers.DataSources.PolylineProvider();

        public override string Name => "Polylines";

        public override AnchorPoint AnchorPoints => AnchorPoint.All;

        /// <summary>
        /// Both straight and curved polyline segments can carry labels.
        /// </summary>
        public override SegmentOptions SegmentOptions
            => SegmentOptions.Line | SegmentOptions.Curve;

        /// <summary>
        /// Vertex labels can go on every listed geometric point kind, on line and curve midpoints,
        /// and at fixed intervals along the object.
        /// </summary>
        public override VertexOptions VertexOptions
            => VertexOptions.PointOfIntersection | VertexOptions.ThroughPoints | VertexOptions.BeginOfObject | VertexOptions.EndOfObject | VertexOptions.PointOfCurvature |
                    VertexOptions.PointOfTangency | VertexOptions.PointOfCompoundCurvature | VertexOptions.PointOfReverseCurvature | VertexOptions.CurveMidPoints |
                    VertexOptions.LineMidPoints | VertexOptions.Interval;

        public override FilterFields FilterFields => _polylineProvider.FilterFields;

        /// <summary>
        /// A new list is built on every read, so a caller that changes it does not affect later
        /// reads.
        /// </summary>
        public override List<Type> ObjectTypes => new List<Type> { typeof(Autodesk.AutoCAD.DatabaseServices.Polyline) };

        public override ViewType ViewTypes => ViewType.All;

        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
            => _polylineProvider.GetFilterCriteria(db, trans, id);

        internal override LocationsInfo GetLocations(Database db, ProcessingInfo processInfo, FilterSettings filter)
        {
            // Reuses the database's current top transaction instead of opening a new one, so the
            // caller must already have a transaction active. Every object read while collecting
            // points belongs to that caller-owned transaction.
            var trans = db.TransactionManager.TopTransaction;
            return db.GetPointsForSettings(trans, processInfo.LabelSettings, filter, this);
        }

        public override ObjectId GetSelection()
            => GetEntitySelection(new[] { typeof(Autodesk.AutoCAD.DatabaseServices.Polyline) });

        public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles)
            => _polylineProvider.GetManualObjectSelection(selectedObjectHandles);

        public override List<ObjectId> GetObjectIds(Database db, Transaction trans)
            => _polylineProvider.GetObjectIds(db, trans);

        /// <summary>
        /// Uses the same Polyline restriction as GetSelection, but through the base helper that
        /// picks entities nested inside other objects.
        /// </summary>
        public override ObjectId GetNestedSelection()
            => GetNestedEntitySelection(new[] { typeof(Autodesk.AutoCAD.DatabaseServices.Polyline) });
    }
}
