/*
 * Supplies labelling data for Civil 3D feature lines. The constructor registers nine override part
 * definitions, and the properties declare which anchor points, segment kinds, vertices and filter
 * fields apply. GetObjectIds collects feature lines from model space but leaves out survey
 * figures. GetFilterCriteria reads one entity's layer, name, description, style and site so
 * filters can match it. GetLocations hands segment calculation to a shared geometry helper and
 * passes this provider along. Callers supply the transactions, and GetLocations needs one to be
 * open already.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;


namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    internal sealed class FeatureLineProvider : DataSourceProvider
    {
        public FeatureLineProvider()
        {
            // Registers nine fields in order. Most use the NoTextSize customization, field 5
            // measures rotation counterclockwise from east, and field 6 uses the selectable
            // direction method. Fields 1, 5, 8 and 9 also carry a description.
            ObjectDefinitions.AddRange(new List<AcadFieldDefinition>
            {
                OverridePartDefinition.Create(this,
                    OverridePartFields.FeatureLineField1, OverridePartFields.FeatureLineField1Description,
                    AcadFieldCustomizationDefinition.NoTextSize),
                OverridePartDefinition.Create(this,
                    OverridePartFields.FeatureLineField2, AcadFieldCustomizationDefinition.NoTextSize),
                OverridePartDefinition.Create(this,
                    OverridePartFields.FeatureLineField3, AcadFieldCustomizationDefinition.NoTextSize),
                OverridePartDefinition.Create(this,
                    OverridePartFields.FeatureLineField4,
                    AcadFieldCustomizationDefinition.NoTextSize),
                OverridePartDefinition.Create(this,
                    OverridePartFields.FeatureLineField5, OverridePartFields.FeatureLineField5Description,
                    AcadFieldCustomizationDefinition.RotationMeasurementFromEastCounterClockwise),
                OverridePartDefinition.Create(this,
                    OverridePartFields.FeatureLineField6,
                    AcadFieldCustomizationDefinition.SelectableDirectionMethod),
                OverridePartDefinition.Create(this,
                    OverridePartFields.FeatureLineField7, AcadFieldCustomizationDefinition.NoTextSize),
                OverridePartDefinition.Create(this,
                    OverridePartFields.FeatureLineField8,
                    OverridePartFields.FeatureLineField8Description,
                    AcadFieldCustomizationDefinition.NoTextSize),
                OverridePartDefinition.Create(this,
                    OverridePartFields.FeatureLineField9,
                    OverridePartFields.FeatureLineField9Description,
                    AcadFieldCustomizationDefinition.NoTextSize),
            });
        }


        public override string Name => OverridePartFields.FeatureLineProviderName;

        public override AnchorPoint AnchorPoints => AnchorPoint.All;

        /// <summary>
        /// Only line and curve segments are offered, while anchor points and vertices accept every
        /// option.
        /// </summary>
        public override SegmentOptions SegmentOptions =>
            SegmentOptions.Line |
            SegmentOptions.Curve;

        public override VertexOptions VertexOptions => VertexOptions.All;

        public override FilterFields FilterFields =>
            FilterFields.Layer |
            FilterFields.LayerDesc |
            FilterFields.ObjectName |
            FilterFields.ObjectDesc |
            FilterFields.ObjectStyle |
            FilterFields.Site;

        public override FilterCriteria GetFilterCriteria(Database workingDatabase,
            Transaction workingTransaction, ObjectId entityId)
        {
            // The id is cast straight to FeatureLine, so an id for any other entity type throws
            // instead of yielding null.
            using (var oObject =
                (FeatureLine) workingTransaction.GetObject(entityId, OpenMode.ForRead))
            {
                using (var layer =
                    (LayerTableRecord) workingTransaction.GetObject(oObject.LayerId, OpenMode.ForRead))
                {
                    string siteName = null;
                    // A feature line that is not attached to a site has a null SiteId and is
                    // skipped here. The fallback below then gives it, or a site whose name is
                    // null, the default site name, so Site is never null.
                    if (!oObject.SiteId.IsNull)
                        using (var site = (Site) workingTransaction.GetObject(oObject.SiteId,
                            OpenMode.ForRead))
                            siteName = site.Name;

                    siteName = siteName ?? OverridePartFields.DefaultSiteName;

                    return
                        new FilterCriteria(layer)
                        {
                            ObjectName = oObject.Name,
                            ObjectDesc = oObject.Description,
                            ObjectStyle = oObject.StyleName,
                            Site = siteName
                        };
                }
            }
        }

        internal override LocationsInfo GetLocations(Database workingDatabase,
            ProcessingInfo processingInfo, FilterSettings filterSettings)
        {
            // Reuses the top transaction instead of starting its own, so a caller that has no open
            // transaction passes null into the segment calculation.
            var workingTransaction = workingDatabase.TransactionManager.TopTransaction;
            return GeometryExtensions.CalculateSegmentData(workingDatabase, workingTransaction, processingInfo.LabelSettings, filterSettings, this);
        }

        public override ObjectId GetSelection()
        {
            // The filter is the FeatureLine DXF class name followed by two further entries.
            // GetManualObjectSelection passes the same three values, so picking and manual
            // selection accept the same objects.
            var filter = new[]
            {
                RXObject.GetClass(typeof(FeatureLine)).DxfName,
                OverridePartFields.FeatureLineSelectionFilter1,
                OverridePartFields.FeatureLineSelectionFilter2
            };

            return SelectObjects(filter);
        }

        public override IEnumerable<Handle> GetManualObjectSelection(IEnumerable<Handle> validHandles)
        {
            return GetManualObjectSelection(validHandles,
                RXObject.GetClass(typeof(FeatureLine)).DxfName,
                OverridePartFields.FeatureLineSelectionFilter1,
                OverridePartFields.FeatureLineSelectionFilter2);
        }

        protected override IEnumerable<ObjectId> GetObjectIds(Database workingDatabase, Transaction workingTransaction)
        {

            using (var msBundle = workingTransaction.GetModelSpaceBundle(workingDatabase, OpenMode.ForRead,
                OpenMode.ForRead))
            {
                // Class checks use ObjectId.ObjectClass, so no entity has to be opened while
                // filtering.
                var ids = msBundle.ModelSpace.Cast<ObjectId>();
                var rxClass = RXObject.GetClass(typeof(FeatureLine));
                var surveyRxClass = RXObject.GetClass(typeof(SurveyFigure));

                // SurveyFigure derives from FeatureLine, so IsDerivedFrom alone would admit survey
                // figures; the exact class comparison removes them. Classes derived further from
                // SurveyFigure would still pass. ToList runs the query before the model space
                // bundle is disposed, because a deferred query would enumerate it afterwards.
                return ids.Where(id => id.ObjectClass.IsDerivedFrom(rxClass) &&
                                       !id.ObjectClass.Equals(surveyRxClass)).ToList();
            }
        }
    }
}
