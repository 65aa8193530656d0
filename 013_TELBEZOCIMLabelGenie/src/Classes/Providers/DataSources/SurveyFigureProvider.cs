/*
 * Exposes Civil 3D survey figures as a labelling data source that allows every anchor kind, line
 * and curve segments, and all vertex options. Filtering, manual selection and object enumeration
 * are handed to the shared-library provider of the same name. GetLocations turns the label
 * settings and filter into locations through GeometryExtensions.GetPointsForSettings. Unlike the
 * surface provider, it derives from DataSourceProvider and does not override MatchExistingLabels.
 */
using System;
using System.Collections.Generic;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;

using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Classes.Providers.DataSources;
using TELBEZO.C3D.Shared.Enums;

using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.Enums;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    internal class SurveyFigureProvider : DataSourceProvider
    {
        /// <summary>
        /// Fully qualified because this class shares its simple name with the provider it wraps; an
        /// unqualified name here would resolve to this class itself.
        /// </summary>
        private readonly C3D.Shared.Classes.Providers.DataSources.SurveyFigureProvider _surveyFigureProvider = new C3D.Shared.Classes.Providers.DataSources.SurveyFigureProvider();

        public SurveyFigureProvider()
        {
            // Override fields offered for survey figure labels: the same list as for surfaces,
            // without Show Tooltips.
            _FieldDefinitions.AddRange(new List<AcadFieldDefinition>
            {
                OverridePartDefinition.CreateField(this, "Color", "color", AcadFieldCustomizationDefinition.StandardText, null),
                OverridePartDefinition.CreateField(this, "Description", AcadFieldCustomizationDefinition.StandardText, null),
                OverridePartDefinition.CreateField(this, "Layer", AcadFieldCustomizationDefinition.StandardText, null),
                OverridePartDefinition.CreateField(this, "Linetype", AcadFieldCustomizationDefinition.StandardText, null),
                OverridePartDefinition.CreateField(this, "Linetype Scale", "LinetypeScale", AcadFieldCustomizationDefinition.StandardLength, null),
                OverridePartDefinition.CreateField(this, "Lineweight", AcadFieldCustomizationDefinition.StandardShortLength, null),
                OverridePartDefinition.CreateField(this, "Name", AcadFieldCustomizationDefinition.StandardText, null),
                OverridePartDefinition.CreateField(this, "Plot Style", "PlotStyleName", AcadFieldCustomizationDefinition.StandardText, null),
                OverridePartDefinition.CreateField(this, "True Color", "TrueColor", AcadFieldCustomizationDefinition.StandardText, null)
            });
        }

        public override string Name => "Survey Figures";

        public override AnchorPoint AnchorPoints => AnchorPoint.All;

        /// <summary>
        /// Both flags are set, so line segments and curve segments can each be anchored.
        /// </summary>
        public override TELBEZO.CIM.LabelGenie.Enums.SegmentOptions SegmentOptions => TELBEZO.CIM.LabelGenie.Enums.SegmentOptions.Line | TELBEZO.CIM.LabelGenie.Enums.SegmentOptions.Curve;
        public override TELBEZO.CIM.LabelGenie.Enums.VertexOptions VertexOptions => TELBEZO.CIM.LabelGenie.Enums.VertexOptions.All;

        public override FilterFields FilterFields => _surveyFigureProvider.FilterFields;

        public override List<Type> ObjectTypes => new List<Type> { typeof(SurveyFigure) };

        /// <summary>
        /// Filter criteria, manual selection and the object id list all come straight from the
        /// wrapped provider.
        /// </summary>
        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
        {
            return _surveyFigureProvider.GetFilterCriteria(db, trans, id);
        }

        public override ObjectId GetSelection()
        {
            return GetEntitySelection(typeof(SurveyFigure));
        }

        public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles)
        {
            return _surveyFigureProvider.GetManualObjectSelection(selectedObjectHandles);
        }

        public override List<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            return _surveyFigureProvider.GetObjectIds(db, trans);
        }

        /// <summary>
        /// Needs an open top transaction on db. It is handed to GetPointsForSettings together with
        /// the label settings, the filter and this provider.
        /// </summary>
        internal override LocationsInfo GetLocations(Database db, ProcessingInfo processInfo, FilterSettings filter)
        {
            Transaction trans = db.TransactionManager.TopTransaction;
            return GeometryExtensions.GetPointsForSettings(db, trans, processInfo.LabelSettings, filter, this);
        }

        /// <summary>
        /// Nested selection is limited to SurveyFigure, matching GetSelection.
        /// </summary>
        public override ObjectId GetNestedSelection()
        {
            return GetNestedEntitySelection(typeof(SurveyFigure));
        }
    }
}
