/*
 * Exposes Civil 3D feature lines as a label data source. Selection, object-id lookup, filter
 * fields and filter criteria are forwarded to a shared-library FeatureLineProvider held in one
 * field. Locations are gathered by the GetAllFeatureLines database extension, using the caller's
 * current transaction and label settings. The constructor registers extra override parts for
 * feature-line values such as level, elevation, station, grade and lengths.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.Resources;
using System;
using System.Collections.Generic;

using TELBEZO.C3D.Shared.Enums;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    internal sealed class FeatureLineProvider : DataSourceProvider
    {
        #region Fields
        /// <summary>
        /// Shared-library provider created once per instance; every delegating member forwards its
        /// call to it.
        /// </summary>
        private readonly C3D.Shared.Classes.Providers.DataSources.FeatureLineProvider _featureLineProvider;
        #endregion

        #region Constructor
        public FeatureLineProvider()
        {
            _featureLineProvider = new C3D.Shared.Classes.Providers.DataSources.FeatureLineProvider();
            
            // Each entry binds a fixed field to this provider. Most use the
            // RestrictNewLine_RestrictNewLine customization, while LGGradeTo uses
            // MaxChars_3_MaxChars and LGGradeFrom uses RestrictNewLine_Default. Some entries also
            // pass a localized title.
            var localOverrideParts = new List<AcadFieldDefinition>
            {
                OverridePartDefinition.CreateOverridePart(this, FixedFields.Level, Language.FeatureLineStyle_LevelTitle, AcadFieldCustomizationDefinition.RestrictNewLine_RestrictNewLine),
                OverridePartDefinition.CreateOverridePart(this, FixedFields.Elevation, AcadFieldCustomizationDefinition.RestrictNewLine_RestrictNewLine),
                OverridePartDefinition.CreateOverridePart(this, FixedFields.Station, AcadFieldCustomizationDefinition.RestrictNewLine_RestrictNewLine),
                OverridePartDefinition.CreateOverridePart(this, FixedFields.Grade, AcadFieldCustomizationDefinition.RestrictNewLine_RestrictNewLine),
                OverridePartDefinition.CreateOverridePart(this, FixedFields.LGGradeTo, Language.FeatureLineStyle_LGGradeToTitle, AcadFieldCustomizationDefinition.MaxChars_3_MaxChars, null),
                OverridePartDefinition.CreateOverridePart(this, FixedFields.LGGradeFrom, AcadFieldCustomizationDefinition.RestrictNewLine_Default, null),
                OverridePartDefinition.CreateOverridePart(this, FixedFields.Length, AcadFieldCustomizationDefinition.RestrictNewLine_RestrictNewLine),
                OverridePartDefinition.CreateOverridePart(this, FixedFields.LGLength2D, Language.FeatureLineStyle_LGLength2DTitle, AcadFieldCustomizationDefinition.RestrictNewLine_RestrictNewLine, null),
                OverridePartDefinition.CreateOverridePart(this, FixedFields.LGLength3D, Language.FeatureLineStyle_LGLength3DTitle, AcadFieldCustomizationDefinition.RestrictNewLine_RestrictNewLine, null)
            };

            // Appended to the inherited AdditionalOverrideParts list, so any parts already in it
            // stay in place.
            AdditionalOverrideParts.AddRange(localOverrideParts);
        }
        #endregion

        #region Properties
        public override string Name => Language.LGProvider_FeatureLines;

        public override AnchorPoint AnchorPoints => AnchorPoint.All;

        /// <summary>
        /// Both lines and curves are offered, combined as bitwise flags.
        /// </summary>
        public override SegmentOptions SegmentOptions => SegmentOptions.Line | SegmentOptions.Curve;

        public override VertexOptions VertexOptions => VertexOptions.All;

        public override FilterFields FilterFields => _featureLineProvider.FilterFields;

        /// <summary>
        /// A new list is built on each read, holding only FeatureLine.
        /// </summary>
        public override List<Type> ObjectTypes => new List<Type> { typeof(FeatureLine) };
        #endregion

        #region Methods
        public override FilterCriteria GetFilterCriteria(Database database, Transaction transaction, ObjectId selectedObjectId) => _featureLineProvider.GetFilterCriteria(database, transaction, selectedObjectId);

        internal override LocationsInfo GetLocations(Database database, ProcessingInfo processingInfo, FilterSettings filterSettings)
        {
            // TopTransaction is the innermost open transaction and is null when none is open, so
            // the caller must start one before asking for locations.
            var currentTrans = database.TransactionManager.TopTransaction;
            // Passes this provider along with the label settings from processingInfo and the
            // filter settings.
            return database.GetAllFeatureLines(currentTrans, processingInfo.LabelSettings, filterSettings, this);
        }

        /// <summary>
        /// This member and those below it delegate to the shared provider without changing
        /// arguments or results.
        /// </summary>
        public override ObjectId GetSelection() => _featureLineProvider.GetSelection();

        public override List<Handle> GetManualObjectSelection(List<Handle> previouslyAddedHandles) => _featureLineProvider.GetManualObjectSelection(previouslyAddedHandles);

        public override List<ObjectId> GetObjectIds(Database database, Transaction transaction) => _featureLineProvider.GetObjectIds(database, transaction);

        public override ObjectId GetNestedSelection() => _featureLineProvider.GetNestedSelection();
        #endregion
    }
}
