/*
 * Supplies polylines as a label data source. The constructor creates a shared polyline provider
 * and adds fifteen field definitions to the base class's list. The overridden properties declare
 * which anchor points, segment kinds, vertex kinds and view types apply. Filter fields, filter
 * criteria, object enumeration and manual selection are passed on to the shared provider, while
 * locations are computed by a generic curve helper inside the caller's open transaction.
 * Interactive and nested picks are limited to `Polyline` entities through base-class helpers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Enums;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    internal class PolylineProvider : DataSourceProvider
    {
        /// <summary>
        /// Created once per instance in the constructor and never reassigned, so every delegating
        /// member below uses the same shared instance.
        /// </summary>
        private readonly TELBEZO.C3D.Shared.Classes.Providers.DataSources.PolylineProvider sharedProvider;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PolylineProvider()
        {
            // Assigned before anything else, so the delegating overrides can rely on it being set
            // once construction finishes.
            sharedProvider = new TELBEZO.C3D.Shared.Classes.Providers.DataSources.PolylineProvider();
            // `AddRange` changes the list returned by `GetFieldDefinitions`, so the added
            // definitions stay registered on this provider. Each entry passes `this` as owner and
            // uses either the one-name or the two-name overload. The customization kind chooses
            // Text, Distance, Area or None handling. The trailing argument is null in every entry
            // except two, which pass a resource string.
            GetFieldDefinitions().AddRange(new List<AcadFieldDefinition>()
            {
                OverridePartDefinition.CreateFieldDefinition(this, StringResources.Get(16306), AcadFieldCustomizationDefinition.None, null),
                OverridePartDefinition.CreateFieldDefinition(this, StringResources.Get(17660), AcadFieldCustomizationDefinition.Text, StringResources.Get(17118)),
                OverridePartDefinition.CreateFieldDefinition(this, StringResources.Get(15936), StringResources.Get(16214), AcadFieldCustomizationDefinition.Text, null),
                OverridePartDefinition.CreateFieldDefinition(this, StringResources.Get(17174), AcadFieldCustomizationDefinition.Distance, null),
                OverridePartDefinition.CreateFieldDefinition(this, StringResources.Get(17676), StringResources.Get(17704), AcadFieldCustomizationDefinition.Distance, null),
                OverridePartDefinition.CreateFieldDefinition(this, StringResources.Get(13450), AcadFieldCustomizationDefinition.Text, null),
                OverridePartDefinition.CreateFieldDefinition(this, StringResources.Get(17734), AcadFieldCustomizationDefinition.Distance, null),
                OverridePartDefinition.CreateFieldDefinition(this, StringResources.Get(15964), AcadFieldCustomizationDefinition.Text, null),
                OverridePartDefinition.CreateFieldDefinition(this, StringResources.Get(17750), StringResources.Get(17792), AcadFieldCustomizationDefinition.Text, StringResources.Get(17832)),
                OverridePartDefinition.CreateFieldDefinition(this, StringResources.Get(15984), StringResources.Get(16016), AcadFieldCustomizationDefinition.Distance, null),
                OverridePartDefinition.CreateFieldDefinition(this, StringResources.Get(16046), AcadFieldCustomizationDefinition.Area, null),
                OverridePartDefinition.CreateFieldDefinition(this, StringResources.Get(16392), AcadFieldCustomizationDefinition.Text, null),
                OverridePartDefinition.CreateFieldDefinition(this, StringResources.Get(16070), StringResources.Get(16094), AcadFieldCustomizationDefinition.Text, null),
                OverridePartDefinition.CreateFieldDefinition(this, StringResources.Get(16502), AcadFieldCustomizationDefinition.Distance, null),
                OverridePartDefinition.CreateFieldDefinition(this, StringResources.Get(16574), StringResources.Get(17472), AcadFieldCustomizationDefinition.Text, null)
            });
        }
        public override string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return StringResources.Get(4894);
            }
        }
        public override AnchorPoint AnchorPoints
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Labels may be anchored at any anchor point kind.
                return AnchorPoint.All;
            }
        }
        public override SegmentOptions SegmentOptions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Both straight and arc segments of a polyline can be labelled.
                return SegmentOptions.Line | SegmentOptions.Curve;
            }
        }
        public override VertexOptions VertexOptions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Enables every listed vertex kind, including interval stations, so a single
                // polyline can produce many label positions.
                return VertexOptions.PointOfIntersection | VertexOptions.ThroughPoints | VertexOptions.BeginOfObject | VertexOptions.EndOfObject | VertexOptions.PointOfCurvature | VertexOptions.PointOfTangency | VertexOptions.PointOfCompoundCurvature | VertexOptions.PointOfReverseCurvature | VertexOptions.CurveMidPoints | VertexOptions.LineMidPoints | VertexOptions.Interval;
            }
        }
        public override FilterFields FilterFields
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The filterable fields come entirely from the shared provider.
                return sharedProvider.FilterFields;
            }
        }
        public override List<Type> ObjectTypes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A new list is built on every call, so a caller that changes it does not affect
                // later calls.
                return new List<Type>()
                {
                    typeof(Polyline)
                };
            }
        }
        public override ViewType ViewTypes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Labels from this source are allowed in every view type.
                return ViewType.All;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override FilterCriteria GetFilterCriteria(Database database, Transaction transaction, ObjectId objectId)
        {
            // Criteria for one object are read through the shared provider, using the caller's
            // database and transaction unchanged.
            return sharedProvider.GetFilterCriteria(database, transaction, objectId);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override LocationsInfo GetLocations(Database database, ProcessingInfo processingInfo, FilterSettings filterSettings)
        {
            // Uses the innermost open transaction rather than starting one. The caller must
            // already have a transaction open, or this value is null.
            Transaction transaction = database.TransactionManager.TopTransaction;
            // Passing `this` lets the helper read this provider's segment, vertex and anchor
            // options along with the label and filter settings.
            return GeometryExtensions.GetCurveLocations(database, transaction, processingInfo.LabelSettings, filterSettings, this);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ObjectId GetSelection()
        {
            // Limits the interactive prompt to `Polyline`, the same single type reported by
            // `ObjectTypes`.
            return GetEntitySelection(new Type[]
            {
                typeof(Polyline)
            });
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override List<Handle> GetManualObjectSelection(List<Handle> handles)
        {
            // Resolving manually chosen handles is handled entirely by the shared provider.
            return sharedProvider.GetManualObjectSelection(handles);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override List<ObjectId> GetObjectIds(Database database, Transaction transaction)
        {
            // Enumerating candidate objects is passed to the shared provider within the caller's
            // transaction.
            return sharedProvider.GetObjectIds(database, transaction);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ObjectId GetNestedSelection()
        {
            // Nested picks, such as entities inside blocks, are also limited to `Polyline`.
            return GetNestedEntitySelection(new Type[]
            {
                typeof(Polyline)
            });
        }
    }
}
