/*
 * Supplies CogoPoints as a label data source, with each concrete subclass choosing which points it
 * owns through IsCorrectCogoPoint. GetObjectIds scans every CogoPoint in the drawing's civil
 * document and keeps the ones the subclass accepts. GetFilterCriteria gathers the layer, primary
 * point group, descriptions and style used for filtering. GetLocations maps the filtered ids and
 * the manually added ids to Locations. When user-defined properties are requested,
 * SetDataSourceReference copies each point UDP value as text into the references so labels can use
 * it.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Enums;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;

internal abstract class BasePointProvider : DataSourceProvider
{
    /// <summary>
    /// GetObjectIds calls this once for each CogoPoint in the document, with the point opened in
    /// the caller's transaction and disposed right after.
    /// </summary>
    protected abstract bool IsCorrectCogoPoint(CogoPoint point);

    public BasePointProvider()
    {
        _FieldDefinitions.AddRange([
            OverridePartDefinition.CreateField(this, "Color", "color"),
            OverridePartDefinition.CreateField(this, "Layer"),
            OverridePartDefinition.CreateField(this, "Linetype"),
            OverridePartDefinition.CreateField(this, "Linetype scale",
                AcadFieldCustomizationDefinition.StandardLength),
            OverridePartDefinition.CreateField(this, "Lineweight",
                AcadFieldCustomizationDefinition.StandardShortLength),
            OverridePartDefinition.CreateField(this, "Plot style", "PlotStyleName"),
            OverridePartDefinition.CreateField(this, "True Color", "TrueColor")
        ]);
    }

    public override AnchorPoint AnchorPoints => AnchorPoint.Origin;
    public override FilterFields FilterFields => FilterFields.All;
    public override List<System.Type> ObjectTypes => new() { typeof(CogoPoint) };

    public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
    {
        // The point, its layer and its primary point group stay open while the criteria are built;
        // the group name comes only from the primary group, not from any other group the point
        // belongs to.
        using (var point = trans.Get<CogoPoint>(id))
        using (var layer = trans.Get<LayerTableRecord>(point.LayerId))
        using (var pointGroup = trans.Get<PointGroup>(point.PrimaryPointGroupId))
        {
            string style;
            // A null style id means the point has no style of its own, so the placeholder text
            // serves as the style name for filtering and no style object is opened.
            if (point.StyleId.IsNull)
            {
                style = "< default >";
            }
            else
            {
                using (var pointStyle = trans.Get<PointStyle>(point.StyleId))
                {
                    style = pointStyle.Name;
                }
            }

            return new FilterCriteria(layer)
            {
                RawDesc = point.RawDescription,
                FullDesc = point.FullDescription,
                PointGroup = pointGroup.Name,
                ObjectName = point.PointName,
                ObjectDesc = point.DescriptionFormat,
                ObjectStyle = style
            };
        }
    }

    public override ObjectId GetSelection()
    {
        return GetEntitySelection(typeof(CogoPoint));
    }

    public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles)
    {
        return GetEntitiesSelection(selectedObjectHandles, typeof(CogoPoint));
    }

    public override List<ObjectId> GetObjectIds(Database db, Transaction trans)
    {
        // Using passed in database instead of CurrentDatabase because if we are operating on a database that was
        // just opened then it is the current document but its database has not yet been set to the
        // CurrentDocument database yet so things aren't quite working for us during this time period
        using (var civilDoc = CivilDocument.GetCivilDocument(db))
        {
            // Each point is opened and disposed inside the predicate; ToList has to run inside the
            // using so the scan finishes before the civil document is disposed.
            return civilDoc.CogoPoints.Where(pointId =>
            {
                using (var point = trans.Get<CogoPoint>(pointId))
                {
                    return IsCorrectCogoPoint(point);
                }
            }).ToList();
        }
    }

    internal override LocationsInfo GetLocations(Database db, ProcessingInfo processInfo, FilterSettings filter)
    {
        // Relies on a transaction already open on db; the draw order table supplies each point's
        // sort handle.
        var trans = db.TransactionManager.TopTransaction;
        using (var modelSpaceBundle = new ModelSpaceBundle(trans, db))
        {
            using (var drawOrderTable = trans.Get<DrawOrderTable>(modelSpaceBundle.ModelSpace.DrawOrderTableId))
            {
                var array = GetFilteredIds(db, trans, filter);
                return new LocationsInfo(AddManualSelectionIds(db, trans, array, filter.ManuallySelectedObjects)
                    .Select(pointId =>
                    {
                        using (var point = trans.Get<CogoPoint>(pointId))
                        {
                            // The point's label rotation is passed straight through as the
                            // Location rotation, and the point's location is used as the position.
                            return new Location(pointId, point.Location,
                                drawOrderTable.GetSortHandle(pointId).Value,
                                AnchorPoint.Origin, point.LabelRotation);
                        }
                    }));
            }
        }
    }

    protected override IEnumerable<string> GetUdpDefinitions(Transaction trans, IEnumerable<ObjectId> ids)
    {
        // Returns the names of every point UDP defined in the current database's civil document,
        // whatever ids are passed in.
        using (var doc = CivilDocument.GetCivilDocument(CurrentDatabase))
        {
            // Select is lazy, so ToList forces the pass before the document is disposed on
            // return.
            return doc.PointUDPs.OfType<UDP>().Select(udp => udp.Name).ToList();
        }
    }

    internal override void SetDataSourceReference(Database db, Transaction trans, DataSourceReferences references,
        PreprocessOverrideParts preprocessTypes)
    {
        // The base handling runs first no matter which flags are set; the UDP pass below only adds
        // to the references.
        base.SetDataSourceReference(db, trans, references, preprocessTypes);

        if (preprocessTypes.HasFlag(PreprocessOverrideParts.Udp))
        {
            // The civil document is taken from the referenced point's own database, which may
            // differ from db.
            using (var doc = CivilDocument.GetCivilDocument(references.Id.Database))
            using (var point = trans.Get<CogoPoint>(references.Id))
            {
                foreach (UDP item in doc.PointUDPs)
                {
                    // An exception while reading one UDP is dropped and the loop moves on to the
                    // next, so that UDP simply gets no entry.
                    try
                    {
                        // A name that is already present keeps its earlier value, so if two UDPs
                        // share a name only the first one read is stored.
                        if (references.UdpReferences.ContainsKey(item.Name))
                        {
                            continue;
                        }

                        string value;
                        // Double, integer and boolean values become text through ToString with the
                        // current culture, so a double of 1.5 may become 1.5 or 1,5 and true
                        // becomes True; UDP types not listed here are skipped.
                        switch (item)
                        {
                            case UDPEnumeration udpEnumeration:
                                value = point.GetUDPValue(udpEnumeration);
                                break;
                            case UDPString udpString:
                                value = point.GetUDPValue(udpString);
                                break;
                            case UDPDouble udpDouble:
                                value = point.GetUDPValue(udpDouble).ToString();
                                break;
                            case UDPBoolean udpBoolean:
                                value = point.GetUDPValue(udpBoolean).ToString();
                                break;
                            case UDPInteger udpInteger:
                                value = point.GetUDPValue(udpInteger).ToString();
                                break;
                            default:
                                continue;
                        }

                        // Stored under the UDP name, the same key that the check above tests.
                        references.UdpReferences[item.Name] = value;
                    }
                    catch
                    {
                    }
                }
            }
        }
    }

    public override ObjectId GetNestedSelection()
    {
        return GetNestedEntitySelection(typeof(CogoPoint));
    }
}
