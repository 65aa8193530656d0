/*
 * Offers Civil 3D survey figures as a labeling data source. The constructor registers override
 * field definitions. The property overrides declare which anchors, segments, vertices and filter
 * fields apply. GetObjectIds gathers the figure ids from model space, and GetFilterCriteria reads
 * each figure's layer, name, description, style and site for filtering. Location building is
 * handed to GeometryExtensions.GetLocationsInfo, which receives this provider so it can call back
 * into these overrides.
 */
using System.Collections.Generic;
using System.Linq;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

using Autodesk.Civil.DatabaseServices;

using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;

using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    internal class SurveyFigureProvider : Base.DataSourceProvider
    {
        public SurveyFigureProvider()
        {
            // Each new instance appends these nine definitions to OverrideParts, so the list is
            // built per provider object, not shared.
            OverrideParts.AddRange(new List<AcadFieldDefinition>
            {
                OverridePartDefinition.Create(this, "Feature Line:Site Name", Strings.FieldType_FeatureLine_Site, AcadFieldCustomizationDefinition.Default, null),
                OverridePartDefinition.Create(this, "Feature Line:Area", AcadFieldCustomizationDefinition.Default, null),
                OverridePartDefinition.Create(this, "Feature Line:Handle", AcadFieldCustomizationDefinition.Default, null),
                OverridePartDefinition.Create(this, "Feature Line:Length", AcadFieldCustomizationDefinition.Default, null),
                OverridePartDefinition.Create(this, "Feature Line:Perimeter", Strings.FieldType_FeatureLine_Perimeter, AcadFieldCustomizationDefinition.Decimal, null),
                OverridePartDefinition.Create(this, "Line:End Latitude", AcadFieldCustomizationDefinition.Text, null),
                OverridePartDefinition.Create(this, "Line:End Latitude Minutes", AcadFieldCustomizationDefinition.Default, null),
                OverridePartDefinition.Create(this, "Line:End Latitude Seconds", "Lat2 (Seconds Degrees)", AcadFieldCustomizationDefinition.Default, null),
                OverridePartDefinition.Create(this, "Line:End Latitude Degrees", "Lat2 (Degrees)", AcadFieldCustomizationDefinition.Default, null),
            });
        }

        public override string Name => Strings.FeatureCategory_SurveyFigures;

        public override AnchorPoint AnchorPoints
        {
            get
            {
                return AnchorPoint.All;
            }
        }

        public override SegmentOptions SegmentOptions
        {
            get
            {
                // Both flags are combined, so straight and curved figure segments are offered.
                return SegmentOptions.Line | SegmentOptions.Curve;
            }
        }

        public override VertexOptions VertexOptions
        {
            get
            {
                return VertexOptions.All;
            }
        }

        public override FilterFields FilterFields
        {
            get
            {
                // These flags match the values GetFilterCriteria fills in: the layer and its
                // description come from the layer record, and the rest come from the figure and
                // its site.
                return (FilterFields.Layer | FilterFields.LayerDesc | FilterFields.ObjectName | FilterFields.ObjectDesc | FilterFields.ObjectStyle | FilterFields.Site);
            }
        }

        public override Classes.Settings.FilterCriteria GetFilterCriteria(Database database, Transaction transaction, ObjectId value)
        {
            // The figure and its layer record are read through the caller's transaction, and both
            // are disposed when the method returns.
            using (SurveyFigure sf = transaction.ReadObject<SurveyFigure>(value))
            using (LayerTableRecord ltr = transaction.ReadObject<LayerTableRecord>(sf.LayerId))
            {
                // Site stays null when the figure has no site, so the criteria carry null rather
                // than an empty name.
                string site = null;
                if (!sf.SiteId.IsNull)
                {
                    using (var s = transaction.ReadObject<Site>(sf.SiteId))
                    {
                        site = s.Name;
                    }
                }

                return new Classes.Settings.FilterCriteria(ltr)
                {
                    ObjectName = sf.Name,
                    ObjectDesc = sf.Description,
                    ObjectStyle = sf.StyleName,
                    Site = site
                };
            }
        }

        public override ObjectId GetSelection()
        {
            // Interactive picking is limited to the SurveyFigure type by the base helper.
            return SelectEntity(typeof(SurveyFigure));
        }

        public override IEnumerable<Handle> GetManualObjectSelection(IEnumerable<Handle> inputHandles)
        {
            return SelectEntities(inputHandles, typeof(SurveyFigure));
        }

        protected override IEnumerable<ObjectId> GetObjectIds(Database database, Transaction transaction)
        {
            // Model space is opened read-only just long enough to scan its entries.
            using (Classes.ACadHelpers.Bundles.ModelSpaceBundle bundle = transaction.LoadModelSpaceBundle(database, OpenMode.ForRead, OpenMode.ForRead))
            {
                var ids = bundle.ModelSpace.Cast<ObjectId>();
                var surveyRxClass = Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(SurveyFigure));
                // The class test uses Equals, so only objects whose runtime class is exactly
                // SurveyFigure match. ToList runs the lazy Where before the bundle is disposed, so
                // the ids are read while model space is still open.
                return ids.Where(id => id.ObjectClass.Equals(surveyRxClass)).ToList();
            }
        }

        /// <summary>
        /// Get location information for the survey figures
        /// </summary>
        /// <param name="db">Database</param>
        /// <param name="p">Processing information</param>
        /// <param name="filterSettings">Filter settings for this drawing</param>
        /// <returns>LocationsInfo</returns>
        internal override Classes.Providers.Core.LocationsInfo GetLocations(Database db, ProcessingInfo p, Classes.Settings.FilterSettings filterSettings)
        {
            // Requires an active transaction on db, because TopTransaction is null when none has
            // been started.
            return GeometryExtensions.GetLocationsInfo(db, db.TransactionManager.TopTransaction, p.LabelSettings, filterSettings, this);
        }
    }
}
