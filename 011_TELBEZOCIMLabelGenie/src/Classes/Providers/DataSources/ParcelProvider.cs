/*
 * Exposes Civil 3D parcels as a label data source: it declares which label fields, filter fields,
 * anchor, segment and vertex options a parcel offers, and supplies the objects to label.
 * GetObjectIds collects parcels by walking every site in the drawing, and GetFilterCriteria reads
 * each parcel's layer, name, description, style and owning site for filtering. GetLocations hands
 * the work to the shared GeometryExtensions.FindLocations search, passing this provider along.
 * Every read goes through the caller's transaction, so the caller must have one open.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using System.Collections.Generic;
using System.Linq;
using OverridePartDefinition = TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions.OverridePartDefinition;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    internal class ParcelProvider : DataSourceProvider
    {
        /// <summary>
        /// The customization passed with each field sets how its value is shown, e.g. Area for
        /// AreaToDisplay and YesNo for the RightOfWay flag.
        /// </summary>
        public ParcelProvider()
        {
            // Registers the label fields offered for a parcel. Some entries pair a second parcel
            // property with the first.
            OverridePartDefinitions.AddRange(new[]
            {
                OverridePartDefinition.Create(this
                    , nameof(Parcel.LocationY)
                    , AcadFieldCustomizationDefinition.Default),

                OverridePartDefinition.Create(this
                    , nameof(Parcel.AreaUnitsType)

                    , AcadFieldCustomizationDefinition.Default),

                OverridePartDefinition.Create(this
                    , nameof(Parcel.AreaDisplayType)

                    , AcadFieldCustomizationDefinition.Default),

                OverridePartDefinition.Create(this
                    , nameof(Parcel.AreaToDisplay)
                    , AcadFieldCustomizationDefinition.Area),

                OverridePartDefinition.Create(this
                    , nameof(Parcel.RightOfWay)
                    , AcadFieldCustomizationDefinition.YesNo),

                OverridePartDefinition.Create(this
                    , nameof(Parcel.TypeOfDescription)
                    , nameof(Parcel.RightOfWay)
                    , AcadFieldCustomizationDefinition.Default),

                OverridePartDefinition.Create(this
                    , nameof(Parcel.TypeOfArea)
                    , nameof(Parcel.AreaExcludingRows)
                    , AcadFieldCustomizationDefinition.AdditionalArea)
            });
        }

        public override string Name => nameof(Parcel);

        public override AnchorPoint AnchorPoints => AnchorPoint.All;

        public override FilterFields FilterFields => FilterFields.Layer | FilterFields.LayerDesc
                                                     | FilterFields.ObjectName | FilterFields.ObjectDesc | FilterFields.ObjectStyle | FilterFields.Site;

        public override SegmentOptions SegmentOptions => SegmentOptions.Line | SegmentOptions.Curve;

        public override VertexOptions VertexOptions => VertexOptions.PointOfIntersection | VertexOptions.ThroughPoints
                                                       | VertexOptions.BeginOfObject | VertexOptions.EndOfObject | VertexOptions.PointOfCurvature
                                                       | VertexOptions.PointOfTangency | VertexOptions.PointOfCompoundCurvature | VertexOptions.PointOfReverseCurvature
                                                       | VertexOptions.CurveMidPoints | VertexOptions.LineMidPoints | VertexOptions.Interval;

        /// <summary>
        /// The parcel, its layer and its site are each opened in the given transaction and disposed
        /// in reverse order once the criteria object is built.
        /// </summary>
        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
        {
            using (var parcel = trans.GetObject<Parcel>(id))
            {
                using (var layer = trans.GetObject<LayerTableRecord>(parcel.LayerId))
                {
                    // Site is read late-bound from the parcel's COM object, so a misspelled member
                    // would only fail at run time.
                    dynamic obj = parcel.AcadObject;

                    // Converts the COM site back into a database ObjectId so it can be opened in
                    // the same transaction as the parcel.
                    ObjectId siteId = Autodesk.Civil.DatabaseServices.DBObject.FromAcadObject(obj.Site);

                    using (var site = trans.GetObject<Site>(siteId))
                    {
                        return new FilterCriteria(layer)
                        {
                            ObjectName = parcel.Name,
                            ObjectDesc = parcel.Description,
                            ObjectStyle = parcel.StyleName,
                            Site = site.Name
                        };
                    }
                }
            }
        }

        public override ObjectId GetSelection()
        {
            return SelectEntity(typeof(Parcel));
        }

        public override IEnumerable<Handle> GetManualObjectSelection(IEnumerable<Handle> handles)
        {
            return FilterHandles(handles, typeof(Parcel));
        }

        /// <summary>
        /// Parcels are reached through their sites, so a drawing with no sites yields an empty
        /// list.
        /// </summary>
        protected override IEnumerable<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            using (var doc = CivilDocument.GetCivilDocument(db))
            {
                // SelectMany is lazy; ToList forces every site to be opened and read before the
                // using blocks end. Without it, enumeration would run after the Civil document is
                // disposed.
                return doc.GetSiteIds().Cast<ObjectId>().SelectMany(siteId =>
                {
                    using (var site = trans.GetObject<Site>(siteId))
                    {
                        // The parcel id collection is copied into the list by the outer ToList
                        // before this site is disposed.
                        return site.GetParcelIds().Cast<ObjectId>();
                    }
                }).ToList();
            }
        }

        internal override LocationsInfo GetLocations(Database db, ProcessingInfo procInfo, FilterSettings opts)
        {
            var labelSettings = procInfo.LabelSettings;
            
            // Uses the transaction the caller already started instead of opening a new one, so no
            // transaction may be missing when this runs.
            var trans = db.TransactionManager.TopTransaction;

            var foundObjs = GeometryExtensions.FindLocations(db, trans, labelSettings, opts, this);

            return foundObjs;
        }
    }
}
