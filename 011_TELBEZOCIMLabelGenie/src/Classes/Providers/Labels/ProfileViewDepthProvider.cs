/*
 * Creates and updates Civil 3D profile view depth labels for curve segments placed in profile
 * views, and erases them on request. A static constructor builds five formatting definitions once.
 * GetFormattingDefinitions exposes them, and Process reads their values from the label settings of
 * each run. Process groups the segment locations first by profile view and then by source curve,
 * so each object is opened only once. For each location it creates a label or reuses one, then
 * sets its end points, style, layer and justification. GetExistingObjectIds collects every depth
 * label found in model space.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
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

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels
{
	internal class ProfileViewDepthProvider : 
		LabelProvider,
		IRequire<ProfileViewProvider>,
		IAnchorTo<ArcProvider>, 
		ISourceFrom<ArcProvider>,
		IAnchorTo<LineProvider>,
		ISourceFrom<LineProvider>,
		IAnchorTo<PolylineProvider>, 
		ISourceFrom<PolylineProvider>,
		IAnchorTo<Polyline3dProvider>, 
		ISourceFrom<Polyline3dProvider>
	{
		#region Static Fields

		/// <summary>
		/// These are shared by all instances and assigned only in the static constructor, so they
		/// hold definitions rather than values; values come from LabelSettings on each call.
		/// </summary>
		private static readonly SelectionFormattingDefinition LabelStyle;
		private static readonly SelectionFormattingDefinition Layer;
		private static readonly EnumFormattingDefinition<LayoutLayerNameAffix> LayerNameAffix;
		private static readonly NumberFormattingDefinition XOffset;
		private static readonly NumberFormattingDefinition YOffset;

		#endregion

		#region Constructors

		public ProfileViewDepthProvider(IList<DataSourceProvider> containers, IList<DataSourceProvider> anchors, IList<RequiredSourceProvider> requiredSources)
			: base(containers, anchors, requiredSources)
		{
		}

		#endregion

		#region Properties

		public override string Name => "Profile View Depth Label";

		public override bool HasPoints => false;

		public override DataContentsType DataContentType => DataContentsType.OverriddenText;

		public override AnchorPoint AnchorPoints => AnchorPoint.Segments;

		#endregion

		#region Methods

		/// <summary>
		/// The five definitions are yielded in a fixed order, whatever labelSettings holds.
		/// </summary>
		public override IEnumerable<FormattingDefinition> GetFormattingDefinitions(LabelSettings labelSettings)
		{
			yield return LabelStyle;
			yield return Layer;
			yield return LayerNameAffix;
			yield return XOffset;
			yield return YOffset;
		}

		internal override IEnumerable<string> GetLabelStyleIds(Database database,
			LabelSettings labelSettings)
		{
			return GetFormatStyleIds(database, LabelStyle, labelSettings);
		}

		internal override IEnumerable<string> GetPotentialLabelStyleNames()
		{
			yield return LabelStyle.DefaultString;
		}

		public override void Erase(Database database, Transaction transaction,
			IEnumerable<ObjectId> labelIds)
		{
			foreach (var labelId in labelIds)
			{
				using (var curveLabel = transaction.GetObject<ProfileViewDepthLabel>(labelId, OpenMode.ForWrite))
				{
					curveLabel.Erase();
				}
			}
		}

		/// <summary>
		/// The processingInfo and locations arguments do not filter the result, so every depth
		/// label in model space is returned.
		/// </summary>
		protected override List<ObjectId> GetExistingObjectIds(Database database,
			Transaction transaction, ProcessingInfo processingInfo, LocationsInfo locations)
		{
			using (var modelSpaceBundle = transaction.GetModelSpaceBundle(database, OpenMode.ForRead, OpenMode.ForRead))
			{
				var labelRXClass = RXObject.GetClass(typeof(ProfileViewDepthLabel));

				// The class is tested on the ObjectId itself, so no entity is opened, and
				// IsDerivedFrom also matches subclasses of ProfileViewDepthLabel.
				bool IsLabel(ObjectId id) => id.ObjectClass.IsDerivedFrom(labelRXClass);

				return modelSpaceBundle
					.ModelSpace.Cast<ObjectId>()
					.Where(IsLabel)
					.ToList();
			}
		}

		public void Process(Database database, Transaction transaction,
			ProcessingInfo processingInfo, LocationsInfo locations)
		{
			var labelSettings = processingInfo.LabelSettings;
			// This vector holds both offsets, with Z fixed at zero; for example, an X of 2.5 and a
			// Y of -1 give (2.5, -1, 0).
			var xOffset = new Vector3d(XOffset.GetValue(labelSettings), YOffset.GetValue(labelSettings), 0);
			var style = LabelStyle.GetValue(database, labelSettings);
			var layer = Layer.GetValue(database, labelSettings);
			var layerNameAffix = LayerNameAffix.GetValue(labelSettings);
			Func<ObjectId, ObjectId> GetLayer;

			// A null layer selection means the layer is resolved from the settings for the
			// selected alignment; otherwise every label goes on the chosen layer.
			if (layer.IsNull)
				GetLayer = GetLayerFromSettings(database, SettingsObjectLayerType.ProfileDepthLabel, processingInfo.SelectedAlignmentId);
			else
				GetLayer = id => layer;
			
			foreach (var profileView in locations.Segments.GroupBy(l => l.ContainerId))
			using (transaction.GetObject<ProfileView>(profileView.Key))
			{
				foreach (var alignmentGroup in profileView.GroupBy(l => l.SourceId))
				using (var baseCurve = transaction.GetObject<Curve>(alignmentGroup.Key))
				{
					foreach (var location in alignmentGroup)
					{
						// The two distances found at or nearest the location's parameter become
						// the label's start and end points.
						baseCurve.GetDistAtParamOrClosest(location.Parameter, out var label0, out var label1);
						ProfileViewDepthLabel label;
						if (location.LabelId.IsNull)
						{
							location.LabelId = ProfileViewDepthLabel.Create(location.ContainerId, style, label0.ToPoint3d(), label1.ToPoint3d());
							label = transaction.GetObject<ProfileViewDepthLabel>(location.LabelId, OpenMode.ForWrite);
							// The offset is applied only to new labels, so the placement of an
							// existing label is left unchanged.
							label.LabelLocation += xOffset;
						}
						else
						{
							var oldLabel = transaction.GetObject<ProfileViewDepthLabel>(location.LabelId, OpenMode.ForWrite);
							// A label is reused only while it still belongs to the same profile
							// view. Otherwise a replacement is created on the new view, takes the
							// old label's properties, and the old label is erased.
							if (oldLabel.FeatureId == location.ContainerId)
							{
								label = oldLabel;
							}
							else
							{
								location.LabelId = ProfileViewDepthLabel.Create(location.ContainerId, style, label0.ToPoint3d(), label1.ToPoint3d());
								var newLabel = transaction.GetObject<ProfileViewDepthLabel>(location.LabelId, OpenMode.ForWrite);

								newLabel.CopyFrom(oldLabel);
								label = newLabel;

								if (!oldLabel.IsWriteEnabled)
									oldLabel.UpgradeOpen();
								oldLabel.Erase();
								// The old label is disposed here because it is not covered by the
								// using block that disposes label.
								oldLabel.Dispose();
							}
						}

						using (label)
						{
							// End points and style are set again on every run, including for
							// reused labels, so they follow the current curve and settings.
							label.StartPoint = label0.ToPoint3d();
							label.EndPoint = label1.ToPoint3d();
							label.StyleId = style;

							// The layer with an affix, built from the location's ParentId, is used
							// only for non-standard labeling with an affix other than None.
							if (processingInfo.DrawingSettings.LabelingType != LabelingType.Standard &&
								layerNameAffix != LayoutLayerNameAffix.None)
								label.LayerId = CreateLayerIfNecessary(database, GetLayer(location.ContainerId),
									location.ParentId, layerNameAffix);
							else
								label.LayerId = GetLayer(location.ContainerId);

							SetStringJustification(label, processingInfo, location);
						}

						// The count goes up once for each location, whether the label was created,
						// replaced or reused.
						processingInfo.IncrementLabelsCreated();
					}
				}
			}
		}

		#endregion

		/// <summary>
		/// The defaults are the Prefix affix and zero offsets shown as "0.0", with exclusive bounds
		/// at the extremes of double.
		/// </summary>
		static ProfileViewDepthProvider()
		{
			// Choices come from the profile view depth label styles, and the default comes from
			// the profile view style settings.
			LabelStyle = SelectionFormattingDefinition.Create(
				SettingsKeys.LabelStyle,
				new LabelStyleTemplate(SettingsKeys.LabelStyleProfileDepthLabelStyle, style => style.ProfileViewLabelStyles.DepthLabelStyles, settings => settings.GetSettings<SettingsProfileView>().Styles.ProfileDepthLabelStyleId)
			);

			Layer = SelectionFormattingDefinition.Create(
				SettingsKeys.Layer, new LayerTemplate()
			);

			LayerNameAffix = EnumFormattingDefinition.Create<LayoutLayerNameAffix>(
				SettingsKeys.LayerNameAffix,
				LayoutLayerNameAffix.Prefix
			);

			XOffset = NumberFormattingDefinition.Create(
				SettingsKeys.XOffset,
				"0.0",
				0,
				double.MinValue,
				double.MaxValue,
				Inclusivity.Exclusive);

			YOffset = NumberFormattingDefinition.Create(
				SettingsKeys.YOffset,
				"0.0",
				0,
				double.MinValue,
				double.MaxValue,
				Inclusivity.Exclusive);
		}
	}
}
