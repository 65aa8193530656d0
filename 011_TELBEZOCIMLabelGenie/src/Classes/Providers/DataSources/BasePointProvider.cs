/*
 * Supplies Civil 3D COGO points as a label data source: a concrete subclass decides which points
 * qualify through CheckPoint, and this base reads those points from the drawing, exposes their
 * fields as override parts and filter criteria, and turns them into located entries carrying
 * draw-order sort handles. GetLocations works inside the database's top transaction, so a caller
 * must already have one open. When user-defined properties are requested, SetDataSourceReference
 * copies each point UDP value into the reference as text, keeping any value already stored under
 * the same name.
 */
namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    using System.Collections.Generic;
    using System.Linq;
    using ACadHelpers.Bundles;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.Civil.ApplicationServices;
    using Autodesk.Civil.DatabaseServices;
    using Autodesk.Civil.DatabaseServices.Styles;
    using Base;
    using Core;
    using Enums;
    using Extensions;
    using OverridePartDefinitions;
    using Settings;
    using Settings.OverrideParts;
    using static OverridePartDefinitions.OverridePartDefinition;
#pragma warning disable CA1507
    /// <summary>
    /// Abstract because the rule for which COGO points belong to a source is left to CheckPoint in
    /// each subclass.
    /// </summary>
    internal abstract class BasePointProvider : DataSourceProvider
#pragma warning restore CA1507
    {
        public BasePointProvider()
        {
            // Registers the point fields labels can use; entries with a bracketed first argument
            // pass a separate second name, while GeometryLayer and Description also carry a
            // customization definition.
            this.OverridePartDefinitions.AddRange
            (
                new List<OverridePartDefinitions.AcadFieldDefinition>
                {
                    Create(this, "[LabelFormula]", "LabelFormula"),
                    Create(this, "Label"),
                    Create(this, "PointName"),
                    Create(this, "GeometryLayer",
                        AcadFieldCustomizationDefinition.GeometryLayer),
                    Create(this, "Description",
                        AcadFieldCustomizationDefinition.AddHandling),
                    Create(this, "[Raw Description]", "RawDesc"),
                    Create(this, "[Full Description]", "FullDesc"),
                }
            );
        }

        /// <summary>
        /// Labels for points are always anchored at the point origin, matching the anchor given to
        /// each Location in GetLocations.
        /// </summary>
        public override AnchorPoint AnchorPoints => AnchorPoint.Origin;

        /// <summary>
        /// The flags are OR-ed together, and each one matches a value that GetFilterCriteria fills
        /// in for a point.
        /// </summary>
        public override FilterFields FilterFields => FilterFields.Layer
                                                     | FilterFields.LayerDesc
                                                     | FilterFields.RawDesc
                                                     | FilterFields.FullDesc
                                                     | FilterFields.PointGroup
                                                     | FilterFields.ObjectName
                                                     | FilterFields.ObjectDesc
                                                     | FilterFields.ObjectStyle;

        public override FilterCriteria GetFilterCriteria(Database database, Transaction trans,
            ObjectId Id)
        {
            using (var cogo = trans.GetObject<CogoPoint>(Id))
            using (var layer = trans.GetObject<LayerTableRecord>(cogo.LayerId))
            using (var pg = trans.GetObject<PointGroup>(cogo.PrimaryPointGroupId))
            {
                string pointType;
                // A point without an explicit style gets the text "<Default>" as its style name,
                // so the ObjectStyle criterion still has a value and no null id is opened.
                if (cogo.StyleId.IsNull)
                {
                    pointType = "<Default>";
                }
                else
                {
                    using (var style = trans.GetObject<PointStyle>(cogo.StyleId))
                    {
                        pointType = style.Name;
                    }
                }

                // The layer record supplies the layer-based criteria, while the remaining values
                // come from the point itself and its primary point group.
                return new FilterCriteria(layer)
                {
                    RawDesc = cogo.RawDescription,
                    FullDesc = cogo.FullDescription,
                    PointGroup = pg.Name,
                    ObjectName = cogo.PointName,
                    ObjectDesc = cogo.DescriptionFormat,
                    ObjectStyle = pointType,
                };
            }
        }

        public override ObjectId GetSelection()
        {
            return this.GetSelection(typeof(CogoPoint));
        }

        public override IEnumerable<Handle> GetManualObjectSelection(
            IEnumerable<Handle> selectedHandles)
        {
            return this.GetManualObjectSelection(selectedHandles, typeof(CogoPoint));
        }

        protected override IEnumerable<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            using (var civilDoc = CivilDocument.GetCivilDocument(db))
            {
                // Each point is opened and disposed inside the predicate, and ToArray runs the
                // query while the civil document is still open.
                return civilDoc.CogoPoints
                    .Where
                    (
                        pointId =>
                        {
                            using (var point = trans.GetObject<CogoPoint>(pointId))
                            {
                                return this.CheckPoint(point);
                            }
                        }
                    )
                    .ToArray();
            }
        }

        internal override LocationsInfo GetLocations(Database db, ProcessingInfo p,
            FilterSettings fs)
        {
            // Relies on an already running top transaction instead of starting one, so every
            // object opened here lives within the caller's transaction.
            var trans = db.TransactionManager.TopTransaction;

            using (var modelSpace = new ModelSpaceBundle(trans, db))
            {
                var drawOrderTable = trans.GetObject<DrawOrderTable>
                (
                    modelSpace.ModelSpace.DrawOrderTableId
                );

                // The try/finally makes sure the draw order table is disposed even when collecting
                // or filtering ids throws.
                try
                {
                    var objectIds = GetObjectIds(db, trans, fs);

                    // The filter-matched ids are passed together with the manually selected
                    // handles from the filter settings to produce the final id set.
                    var objectIdsPlusManualSelection = GetObjectIdsAfterRemovingExcludedObjects
                    (
                        db,
                        trans,
                        objectIds,
                        fs.ManuallySelectedObjects
                    );

                    var locations = objectIdsPlusManualSelection
                        .Select
                        (
                            pointId =>
                            {
                                using (var p2 = trans.GetObject<CogoPoint>(pointId))
                                {
                                    // Each location combines the point id, its 3D location, its
                                    // sort handle from the model space draw order table, the
                                    // origin anchor and the point's label rotation.
                                    return new Location
                                    (
                                        /*UNIQUE ID*/pointId,
                                        /*POSITION*/p2.Location,
                                        /*SORT HANDLE*/
                                        drawOrderTable.GetSortHandle(pointId).Value,
                                        AnchorPoint.Origin,
                                        p2.LabelRotation
                                    );
                                }
                            }
                        );

                    return new LocationsInfo(locations);
                }
                finally
                {
                    drawOrderTable?.Dispose();
                }
            }
        }

        protected override IEnumerable<string> GetUdpDefinitions(Transaction tr,
            IEnumerable<ObjectId> objectIds)
        {
            // Lists the names of all point UDP definitions in the drawing held by DWGDATABASE; the
            // given ids do not affect the result.
            using (var civilDoc = CivilDocument.GetCivilDocument(
                DataSourceProvider.DWGDATABASE))
            {
#pragma warning disable CA1851 // A possible multiple enumeration of IEnumerable.
                // ToArray evaluates the query while the civil document is still open, before the
                // using block disposes it.
                return civilDoc.PointUDPs
                    .OfType<UDP>()
                    .Select(udp => udp.Name)
                    .ToArray();
#pragma warning restore CA1851 // A possible multiple enumeration of IEnumerable.
            }
        }

        internal override void SetDataSourceReference(Database db, Transaction tr,
            DataSourceReferences reference,
            PreprocessOverrideParts preprocessParts)
        {
            // The base class fills the reference first, so this override only adds UDP values on
            // top of it.
            base.SetDataSourceReference(db, tr, reference, preprocessParts);

            // UDP values are read only when the Udp flag is set in the requested preprocessing
            // parts.
            if (preprocessParts.HasFlag(PreprocessOverrideParts.Udp))
            {
                // The civil document is taken from the referenced object's own database and
                // disposed in the finally block.
                var civilDoc = CivilDocument.GetCivilDocument(reference.GetObject().Database);

                try
                {
                    using (var point = tr.GetObject<CogoPoint>(reference.GetObject()))
                    {
                        foreach (UDP udp in civilDoc.PointUDPs)
                        {
                            try
                            {
                                // Names already in the dictionary are skipped, so a value set
                                // earlier is never replaced by the point's UDP value.
                                if (reference.Udps
                                    .ContainsKey(udp.Name))
                                {
                                    continue;
                                }

                                // Enumeration and string UDPs are stored as returned, while
                                // double, boolean and integer values pass through ToString; for
                                // example an integer UDP holding 5 is stored as "5". Any other UDP
                                // type throws NotSupportedException, which the catch below
                                // swallows, so that property is simply left out.
                                var value = udp switch
                                {
                                    UDPEnumeration u => point.GetUDPValue(u),
                                    UDPString u => point.GetUDPValue(u),
                                    UDPDouble u => point.GetUDPValue(u).ToString(),
                                    UDPBoolean u => point.GetUDPValue(u).ToString(),
                                    UDPInteger u => point.GetUDPValue(u).ToString(),
                                    _ => throw new System.NotSupportedException(),
                                };

                                // The indexer adds the entry, since names already present were
                                // skipped above.
                                reference.Udps[udp.Name] = value;
                            }
                            catch
                            {
                                // ignored
                            }
                        }
                    }
                }
                finally
                {
                    civilDoc?.Dispose();
                }
            }
        }

        /// <summary>
        /// Decides, for each COGO point opened in GetObjectIds, whether it belongs to this data
        /// source.
        /// </summary>
        protected abstract bool CheckPoint(CogoPoint p);
    }
}
