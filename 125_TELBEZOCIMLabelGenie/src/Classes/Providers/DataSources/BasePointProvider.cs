/*
 * Provides Civil 3D COGO points as a labelling data source, with derived classes choosing which
 * points qualify through IsCorrectCogoPoint. GetObjectIds gathers the qualifying points,
 * GetFilterCriteria reads each point's descriptions, name, primary point group, layer and style
 * for filtering, and GetLocations turns the filtered and manually selected points into Location
 * records. SetDataSourceReference adds the point's user-defined property values to the shared
 * references after the base class has filled in its part. All object access goes through the
 * caller's transaction, so callers must have one open first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Data.CoreData;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;

using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Enums;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    using Base;

    /// <summary>
    /// Abstract base for every provider whose objects are COGO points. Derived classes differ only
    /// in the point test they supply.
    /// </summary>
    internal abstract class BasePointProvider : DataSourceProvider
    {
        #region Constructors

        public BasePointProvider()
        {
            // Registers this provider's override parts. Some entries take two resource keys and
            // some take one, and each is paired with a customization mode (Default, Numeric or
            // PlainText).
            AcadFieldDefinitions.AddRange(new List<AcadFieldDefinition>
            {
                new OverridePartDefinition(this, LabelGenieResources.AESMAA, LabelGenieResources.AESMAC, AcadFieldCustomizationDefinition.Default),
                new OverridePartDefinition(this, LabelGenieResources.AESMAB, AcadFieldCustomizationDefinition.Default),
                new OverridePartDefinition(this, LabelGenieResources.AESMAD, AcadFieldCustomizationDefinition.Default),
                new OverridePartDefinition(this, LabelGenieResources.AESMAE, AcadFieldCustomizationDefinition.Numeric),
                new OverridePartDefinition(this, LabelGenieResources.AESMAF, AcadFieldCustomizationDefinition.PlainText),
                new OverridePartDefinition(this, LabelGenieResources.AESMAG, LabelGenieResources.AESMAH, AcadFieldCustomizationDefinition.Default),
                new OverridePartDefinition(this, LabelGenieResources.AESMAJ, LabelGenieResources.AESMAK, AcadFieldCustomizationDefinition.Default)
            });
        }

        #endregion

        #region Abstract

        /// <summary>
        /// Decides whether a point belongs to this provider. GetObjectIds calls it once for each
        /// point in the drawing, with the point opened for read.
        /// </summary>
        protected abstract bool IsCorrectCogoPoint(CogoPoint cogoPoint);

        #endregion

        #region Overrides

        public override AnchorPoint AnchorPoints => AnchorPoint.Origin;

        public override FilterFields FilterFields => FilterFields.All;

        /// <summary>
        /// Only COGO points are accepted, so the selection helpers below all pass the same type.
        /// </summary>
        public override List<Type> ObjectTypes => new List<Type>
        {
            typeof(CogoPoint)
        };

        #region Filtering

        /// <summary>
        /// Builds the criteria used to decide whether a point passes the user's filter settings.
        /// The point, its layer and its primary point group are opened for read together and
        /// disposed at the end of the block.
        /// </summary>
        public override FilterCriteria GetFilterCriteria(Database database, Transaction trans, ObjectId entityId)
        {
            using (var cogoPoint = trans.GetObject<CogoPoint>(entityId, OpenMode.ForRead))
            using (var objLayer = trans.GetObject<LayerTableRecord>(cogoPoint.LayerId, OpenMode.ForRead))
            using (var cogoPointGroup = trans.GetObject<PointGroup>(cogoPoint.PrimaryPointGroupId, OpenMode.ForRead))
            {
                string objStyleName;

                // A point with no style assigned gets a resource fallback name instead. This
                // avoids opening a null style id.
                if (cogoPoint.StyleId.IsNull)
                {
                    objStyleName = LabelGenieResources.AESMAI;
                }
                else
                {
                    using (var pointStyle = trans.GetObject<PointStyle>(cogoPoint.StyleId, OpenMode.ForRead))
                    {
                        objStyleName = pointStyle.Name;
                    }
                }
              
                // The layer record goes to the constructor, and the point-specific fields are set
                // on top of it.
                return new FilterCriteria(objLayer)
                {
                    RawDesc = cogoPoint.RawDescription,
                    FullDesc = cogoPoint.FullDescription,

                    PointGroup = cogoPointGroup.Name,
                    ObjectName = cogoPoint.PointName,
                    ObjectDesc = cogoPoint.DescriptionFormat,
                    ObjectStyle = objStyleName
                };
            }
        }

        #endregion

        #region Manual Selecting Objects

        /// <summary>
        /// Prompts for a single entity, limited to COGO points.
        /// </summary>
        public override ObjectId GetSelection() => GetEntitySelection(typeof(CogoPoint));

        /// <summary>
        /// Narrows the given handles to those that refer to COGO points.
        /// </summary>
        public override List<Handle> GetManualObjectSelection(List<Handle> selectedEntityHandles) => GetEntitiesSelection(selectedEntityHandles, typeof(CogoPoint));

        #endregion

        #region Getting All Objects

        /// <summary>
        /// Returns the ids of all COGO points in the drawing that pass IsCorrectCogoPoint. Each
        /// point is opened and disposed inside the predicate, so only ids leave the method.
        /// </summary>
        public override List<ObjectId> GetObjectIds(Database database, Transaction trans)
        {
            using (var civilDocument = CivilDocument.GetCivilDocument(database))
            {
                return civilDocument.CogoPoints
                     .Where(pointId =>
                     {
                         using (var cogoPoint = trans.GetObject<CogoPoint>(pointId, OpenMode.ForRead))
                         {
                             return IsCorrectCogoPoint(cogoPoint);
                         }
                     })
                     .ToList();
            }
        }

        #endregion

        #region Getting Locations

        /// <summary>
        /// Depends on a transaction already being open on the database, because TopTransaction is
        /// used rather than a new one being started.
        /// </summary>
        internal override LocationsInfo GetLocations(Database database, ProcessingInfo info, FilterSettings filterSettings)
        {
            var trans = database.TransactionManager.TopTransaction;

            using (var modelSpaceBundle = new ModelSpaceBundle(trans, database))
            using (var drawOrderTable = trans.GetObject<DrawOrderTable>(modelSpaceBundle.ModelSpace.DrawOrderTableId, OpenMode.ForRead))
            {
                // The ids that pass the filter settings are then reduced to the manually selected
                // objects before they are turned into locations.
                var filtered = GetFilteredIds(database, trans, filterSettings);

                var locations = GetSelectedLocations(database, trans, filtered, filterSettings.ManuallySelectedObjects)
                    .Select(pointId =>
                    {
                        using (var p = trans.GetObject<CogoPoint>(pointId, OpenMode.ForRead))
                        {
                            // Each location holds the point id, its position, its draw-order sort
                            // handle, an origin anchor and the point's label rotation. The
                            // draw-order handle is read from the model space draw order table
                            // opened above.
                            return new Location(
                                pointId,
                                p.Location,
                                drawOrderTable.GetSortHandle(pointId).Value,
                                AnchorPoint.Origin,
                                p.LabelRotation);
                        }
                    });

                return new LocationsInfo(locations);
            }
        }

        #endregion

        #region Getting UDP Definitions

        /// <summary>
        /// Lists the names of the point user-defined properties in the active drawing. The list is
        /// built from that drawing's property definitions, and objectIdList plays no part in it.
        /// </summary>
        protected override IEnumerable<string> GetUdpDefinitions(Transaction trans, IEnumerable<ObjectId> objectIdList)
        {
            using (var civilDoc = CivilDocument.GetCivilDocument(GetActiveDatabase()))
            {
                // ToList evaluates the query while the civil document is still open, before the
                // using block disposes it.
                return civilDoc.PointUDPs.OfType<UDP>().Select(udp => udp.Name).ToList();
            }
        }

        #endregion

        #region Setting Data Source Reference

        /// <summary>
        /// The base references are set first, and point property values are added only when the Udp
        /// flag is requested.
        /// </summary>
        internal override void SetDataSourceReference(Database database, Transaction trans, DataSourceReferences refs, PreprocessOverrideParts overrideParts)
        {
            base.SetDataSourceReference(database, trans, refs, overrideParts);

            // Get UDP information
            if (overrideParts.HasFlag(PreprocessOverrideParts.Udp))
            {
                using (var civilDoc = CivilDocument.GetCivilDocument(refs.GetCogoPointId().Database))
                using (var pointRef = trans.GetObject<CogoPoint>(refs.GetCogoPointId(), OpenMode.ForRead))
                {
                    foreach (UDP udp in civilDoc.PointUDPs)
                    {
                        try
                        {
                            // A name that already has a value keeps it, so later passes do not
                            // overwrite earlier entries.
                            if (refs.GetUdpValues().ContainsKey(udp.Name))
                                continue;

                            string udpValue;

                            // Converts the value to a string according to the property's type.
                            // Double, boolean and integer values use ToString, so the text follows
                            // the current culture (for example 2.5 may appear as "2,5"). Any other
                            // property type is skipped and gets no entry.
                            switch (udp)
                            {
                                case UDPEnumeration udpEnum:
                                    udpValue = pointRef.GetUDPValue(udpEnum);
                                    break;
                                case UDPString udpString:
                                    udpValue = pointRef.GetUDPValue(udpString);
                                    break;
                                case UDPDouble udpDouble:
                                    udpValue = pointRef.GetUDPValue(udpDouble).ToString();
                                    break;
                                case UDPBoolean udpBoolean:
                                    udpValue = pointRef.GetUDPValue(udpBoolean).ToString();
                                    break;
                                case UDPInteger udpInt:
                                    udpValue = pointRef.GetUDPValue(udpInt).ToString();
                                    break;
                                default:
                                    continue;
                            }

                            // The value is stored under the property name, matching the names
                            // returned by GetUdpDefinitions.
                            refs.GetUdpValues()[udp.Name] = udpValue;
                        }
                        catch { }
                    }
                }
            }
        }

        #endregion

        #region Nested Selection

        /// <summary>
        /// Nested picks are limited to COGO points as well.
        /// </summary>
        public override ObjectId GetNestedSelection() => GetNestedEntitySelection(typeof(CogoPoint));
 
        #endregion

        #endregion
    }
}
