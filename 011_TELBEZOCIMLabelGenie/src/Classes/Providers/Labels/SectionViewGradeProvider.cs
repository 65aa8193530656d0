/*
 * Places Civil 3D section view depth labels between the two ends of curve segments that lie in
 * section views, and also removes and lists those labels. Plot groups the incoming segment
 * locations first by the section view they belong to and then by the curve they lie on, so each
 * view and each curve is opened once per group. For each segment, its end points are converted
 * from world XY into section offset and elevation. The label stored on the segment is then reused,
 * replaced or created. The five static formatting definitions are shared by all instances and are
 * read from the label settings at plot time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.Resources;
using Label = Autodesk.Civil.DatabaseServices.Label;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels
{
    /// <summary>
    /// Labels hang off segments of arcs, lines, 2D polylines and 3D polylines. When no layer is
    /// selected, Plot passes the required SectionViewProvider to GetLayer.
    /// </summary>
    internal class SectionViewGradeProvider : LabelProvider, IRequire<SectionViewProvider>,
        IAnchorTo<ArcProvider>, ISourceFrom<ArcProvider>,
        IAnchorTo<LineProvider>, ISourceFrom<LineProvider>,
        IAnchorTo<PolylineProvider>, ISourceFrom<PolylineProvider>,
        IAnchorTo<Polyline3dProvider>, ISourceFrom<Polyline3dProvider>
    {
        /// <summary>
        /// The style list comes from the section view grade label styles. The default comes from
        /// the section view settings' depth grade label style id.
        /// </summary>
        private static readonly SelectionFormattingDefinition SelectionLabelStyle =
            SelectionFormattingDefinition.Create(
                TextResources.FormattingLabel_Selection_Style,
                new LabelStyleTemplate(
                    TextResources.FormattingLabel_Selection_Style_Description,
                    labelStylesRoot => labelStylesRoot.SectionViewLabelStyles.GradeLabelStyles,
                    settingsRoot => settingsRoot
                        .GetSettings<SettingsSectionView>()
                        .Styles.SectionViewDepthGradeLabelStyleId
                )
            );

        private static readonly SelectionFormattingDefinition SelectionLayer = SelectionFormattingDefinition.Create(
            TextResources.FormattingLabel_Selection_Layer, new LayerTemplate());

        private static readonly EnumFormattingDefinition<LayoutLayerNameAffix> FormattingLayerNameAffix =
            EnumFormattingDefinition.Create<LayoutLayerNameAffix>(TextResources.FormattingLabel_LayerNameAffix,
                LayoutLayerNameAffix.Prefix);

        /// <summary>
        /// Defaults to 0 and accepts any double strictly between the double limits. Plot uses this
        /// value as the X component of a vector added to the location of newly created labels.
        /// </summary>
        private static readonly NumberFormattingDefinition FormattingLabelRotationX =
            NumberFormattingDefinition.Create(TextResources.FormattingLabel_LabelRotation, TextResources.UnitUnitless,
                0.0, double.MinValue, double.MaxValue, Inclusivity.Exclusive);

        /// <summary>
        /// Same range and default as the X definition. Plot uses it as the Y component of that
        /// location vector.
        /// </summary>
        private static readonly NumberFormattingDefinition FormattingLabelRotationY =
            NumberFormattingDefinition.Create(TextResources.FormattingLabel_LabelRotation, TextResources.UnitUnitless,
                0.0, double.MinValue, double.MaxValue, Inclusivity.Exclusive);

        /// <summary>
        /// All three source lists go straight to the base class; the provider keeps no per-instance
        /// state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SectionViewGradeProvider(IList<DataSourceProvider> dataSources, IList<DataSourceProvider> anchors,
            IList<RequiredSourceProvider> sourceSections)
            : base(dataSources, anchors, sourceSections)
        {
        }

        public override string Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => TextResources.SectionViewGradeProvider_Name;
        }

        public override bool ContainsText
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => false;
        }

        public override DataContentsType LabelTarget
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => DataContentsType.OverriddenText;
        }

        /// <summary>
        /// Labels are anchored to segments, which matches Plot reading only data.Segments.
        /// </summary>
        public override AnchorPoint AnchorPoints
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => AnchorPoint.Segments;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override IEnumerable<FormattingDefinition> GetLabelFormattingDefinitions(LabelSettings settings)
        {
            yield return SelectionLabelStyle;
            yield return SelectionLayer;
            yield return FormattingLayerNameAffix;
            yield return FormattingLabelRotationX;
            yield return FormattingLabelRotationY;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override IEnumerable<string> GetAsStrings(Database database, LabelSettings settings)
        {
            // Only the label style selection is exported as text, matching the single header
            // yielded by GetAsStringHeaders.
            return LabelProvider.GetAsStringsFor(database, SelectionLabelStyle, settings);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override IEnumerable<string> GetAsStringHeaders()
        {
            yield return SelectionLabelStyle.LocalizedName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Remove(Database database, Transaction transaction,
            IEnumerable<ObjectId> labelIds)
        {
            // Each id is opened for write and erased, and the using block disposes the opened
            // label after the erase.
            foreach (ObjectId id in labelIds)
            {
                using (SectionViewDepthLabel label = transaction.GetObject<SectionViewDepthLabel>(id,
                           OpenMode.ForWrite))
                    label.Erase();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override List<ObjectId> RetrieveExistingLabels(Database database, Transaction transaction,
            ProcessingInfo info,
            LocationsInfo locationsInfo)
        {
            // Model space is only read; the ids are collected into a list before the bundle is
            // disposed.
            using (ModelSpaceBundle msBundle = transaction.GetModelSpace(database, OpenMode.ForRead, OpenMode.ForRead))
            {
                RXClass rxclass = RXObject.GetClass(typeof(SectionViewDepthLabel));
                // Every label in model space whose class is or derives from SectionViewDepthLabel
                // is returned, whatever processing or location info is passed in.
                return msBundle.ModelSpace.Cast<ObjectId>().Where(id => id.ObjectClass.IsDerivedFrom(rxclass)).ToList();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Plot(Database database, Transaction transaction, ProcessingInfo info, LocationsInfo data)
        {
            LabelSettings labelSettings = info.LabelSettings;

            // For example, settings of 2 and -1 give the vector (2, -1, 0), which moves a new
            // label 2 units in X and -1 in Y.
            Vector3d vector3d = new Vector3d(FormattingLabelRotationX.Get(labelSettings),
                FormattingLabelRotationY.Get(labelSettings), 0.0);

            ObjectId styleId = SelectionLabelStyle.Get(database, labelSettings);
            ObjectId layerIdSelection = SelectionLayer.Get(database, labelSettings);
            LayoutLayerNameAffix nameAffix = FormattingLayerNameAffix.Get(labelSettings);

            Func<ObjectId, ObjectId> layerId;
            // A null selection means no layer was chosen, so the layer is looked up per feature
            // through the section view grading layer setting. Otherwise every label goes on the
            // selected layer.
            if (layerIdSelection.IsNull)
                layerId = LabelProvider.GetLayer(database, SettingsObjectLayerType.SectionViewGrading,
                    info.GetRequiredProvider(typeof(SectionViewProvider)));
            else
                layerId = _ => layerIdSelection;

            // For example, segments on views A, A and B give two outer groups. Inside A, segments
            // on the same curve share one opened curve.
            foreach (IGrouping<ObjectId, LinearLocation>
                     tv in data.Segments.GroupBy(l => l.GetFeatureId()))
            {
                using (SectionView sectionView = transaction.GetObject<SectionView>(tv.Key, OpenMode.ForRead))
                    foreach (IGrouping<ObjectId, LinearLocation> group in tv.GroupBy(l => l.GetAxisId()))
                    {
                        using (Curve curve = transaction.GetObject<Curve>(group.Key, OpenMode.ForRead))
                            foreach (LinearLocation segment in group)
                            {
                                // GetStart supplies the segment's parameter on the curve, and the
                                // call returns the world start and end points of that segment.
                                curve.GetStartEndPointsAtParam(segment.GetStart(), out Point3d start,
                                    out Point3d end);

                                double param = 0;
                                double param2 = 0;
                                // param and param2 are reused by both calls. Each call overwrites
                                // them with the offset and elevation at the given world X and Y; Z
                                // is not passed.
                                sectionView.FindOffsetAndElevationAtXY(start.X, start.Y, ref param, ref param2);
                                Point2d start1 = new Point2d(param, param2);
                                sectionView.FindOffsetAndElevationAtXY(end.X, end.Y, ref param, ref param2);
                                Point2d end1 = new Point2d(param, param2);

                                SectionViewDepthLabel id;
                                // There are three cases: with no stored label one is created; a
                                // stored label on the same section view is reused; a label whose
                                // FeatureId differs from the segment's view is replaced.
                                if (segment.GetGradeLabelId().IsNull)
                                {
                                    // The new label's id is stored back on the segment so later
                                    // runs can find and reuse it.
                                    segment.SetGradeLabelId(
                                        SectionViewDepthLabel.Create(segment.GetFeatureId(), start1, end1));
                                    id = transaction.GetObject<SectionViewDepthLabel>(
                                        segment.GetGradeLabelId(),
                                        OpenMode.ForWrite);
                                    // Only newly created labels get the offset vector added;
                                    // reused and replacement labels do not.
                                    id.LabelLocation += vector3d;
                                }
                                else
                                {
                                    SectionViewDepthLabel label = transaction
                                        .GetObject<SectionViewDepthLabel>(
                                            segment.GetGradeLabelId(),
                                            OpenMode.ForWrite);
                                    if (label.FeatureId == segment.GetFeatureId())
                                    {
                                        id = label;
                                    }
                                    else
                                    {
                                        // When the stored label belongs to a different section
                                        // view, a new label is created on the segment's view, and
                                        // its id replaces the old one on the segment.
                                        segment.SetGradeLabelId(
                                            SectionViewDepthLabel.Create(segment.GetFeatureId(), start1,
                                                end1));
                                        SectionViewDepthLabel label2 = transaction
                                            .GetObject<SectionViewDepthLabel>(
                                                segment.GetGradeLabelId(),
                                                OpenMode.ForWrite);
                                        // Properties of the old label are copied onto the
                                        // replacement before the old label is erased.
                                        label2.CopyFrom(label);
                                        id = label2;
                                        // Erase needs write access; calling UpgradeOpen when the label
                                        // is not yet write-enabled keeps this line valid if the label
                                        // is ever opened for read above.
                                        if (!label.IsWriteEnabled)
                                            label.UpgradeOpen();
                                        label.Erase();
                                        // The old label is not in a using block, so it is disposed
                                        // here. The label in use is disposed by the using block
                                        // below.
                                        label.Dispose();
                                    }
                                }

                                // Whichever branch ran, id is the single label open for write, and
                                // it is disposed at the end of this block.
                                using (id)
                                {
                                    // Start and end points are set on every run, so reused labels
                                    // follow changes in the segment geometry.
                                    id.StartPoint = start1;
                                    id.EndPoint = end1;
                                    id.StyleId = styleId;
                                    // A layout-specific layer is used only when labels go to a
                                    // layout and an affix is chosen. It is derived from the base
                                    // layer, the segment's layout tab name and the affix.
                                    if (info.DrawingSettings.LabelingType != LabelingType.Model &&
                                        nameAffix != LayoutLayerNameAffix.None)
                                        id.LayerId = LabelProvider.GetLayoutLayerFor(database,
                                            layerId(segment.GetFeatureId()),
                                            segment.GetLayoutTabName(), nameAffix);
                                    else
                                        id.LayerId = layerId(segment.GetFeatureId());
                                    // The base class label settings are applied last, on the same
                                    // open label, after the points, style and layer.
                                    SetLabelProperties(id, info, segment);
                                }

                                // The counter rises once per segment, whether its label was
                                // created, reused or replaced.
                                info.IncrementNumLabelsPlotted();
                            }
                    }
            }
        }
    }
}
