/*
 * Creates, updates and erases Civil 3D section view depth labels that show the grade between the
 * two ends of a curve segment drawn across a section view. The static formatting definitions
 * supply the style, layer, layout layer affix and X/Y offsets, and CreateLabels reads each of them
 * from the label settings. It groups segment locations by section view and then by anchor curve,
 * and converts each segment's end points into section offset/elevation pairs. It then creates a
 * new label, or reuses or replaces the one already recorded for that location. GetLabelIds
 * collects the depth labels in model space, and DeleteLabels erases the ids it is given.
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

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels;

internal class SectionViewGradeProvider :
	LabelProvider,
	IRequire<SectionViewProvider>,
	IAnchorTo<ArcProvider>, ISourceFrom<ArcProvider>,
	IAnchorTo<LineProvider>, ISourceFrom<LineProvider>,
	IAnchorTo<PolylineProvider>, ISourceFrom<PolylineProvider>,
	IAnchorTo<Polyline3dProvider>, ISourceFrom<Polyline3dProvider>
{
	public SectionViewGradeProvider(
		IList<DataSourceProvider> anchorProviders,
		IList<DataSourceProvider> dataSourceProviders,
		IList<RequiredSourceProvider> requiredProviders) :
		base(anchorProviders, dataSourceProviders, requiredProviders)
	{ }

	public override string Name => "Section Views: Grade";

	private static readonly SelectionFormattingDefinition StyleDef =
		SelectionFormattingDefinition.Create("Style", new LabelStyleTemplate(
			"Section view grade label",
			(LabelStylesRoot l) => l.SectionViewLabelStyles.GradeLabelStyles,
			(SettingsRoot s) => s.GetSettings<SettingsSectionView>().Styles.SectionViewDepthGradeLabelStyleId
		));

	private static readonly SelectionFormattingDefinition LayerDef =
		SelectionFormattingDefinition.Create("Layer", new LayerTemplate());

	private static readonly EnumFormattingDefinition<LayoutLayerNameAffix> UniqueLayoutLayerNamingAffix =
		EnumFormattingDefinition.Create("Unique Layout Layers", LayoutLayerNameAffix.Prefix);

	private static readonly NumberFormattingDefinition HorizOffsetDef =
		NumberFormattingDefinition.Create("X Offset", "Horizontal Offset", 0, double.MinValue, double.MaxValue,
		Inclusivity.Exclusive);

	private static readonly NumberFormattingDefinition VertOffsetDef =
		NumberFormattingDefinition.Create("Y Offset", "Vertical Offset", 0, double.MinValue, double.MaxValue,
		Inclusivity.Exclusive);

	public override IEnumerable<FormattingDefinition> FormattingDefinitions(LabelSettings settings)
	{
		yield return StyleDef;
		yield return LayerDef;
		yield return UniqueLayoutLayerNamingAffix;
		yield return HorizOffsetDef;
		yield return VertOffsetDef;
	}

	internal override IEnumerable<string> GetDataContentsNames(Database db, LabelSettings labelSettings)
	{
		return GetTextComponentNames(db, StyleDef, labelSettings);
	}

	/// <summary>
	/// The label's text components come from the chosen style, so only the style setting is
	/// reported as a dependency of the data contents.
	/// </summary>
	internal override IEnumerable<string> GetDataContentsDependencies()
	{
		yield return StyleDef.SerializedName;
	}

	public override bool SupportsXref => false;

	public override DataContentsType DataContentsType => DataContentsType.OverriddenText;

	public override AnchorPoint AnchorPoints => AnchorPoint.Segments;

	public override void DeleteLabels(Database db, Transaction trans, IEnumerable<ObjectId> toDelete)
	{
		foreach (ObjectId objectId in toDelete)
		{
			using SectionViewDepthLabel label = trans.Get<SectionViewDepthLabel>(objectId, OpenMode.ForWrite);
			label.Erase();
		}
	}

	/// <summary>
	/// Ignores the processing and location arguments and returns every object in model space whose
	/// class is SectionViewDepthLabel or derives from it.
	/// </summary>
	protected override List<ObjectId> GetLabelIds(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
	{
		using ModelSpaceBundle msb = trans.GetModelSpaceBundle(db);
		RXClass labelClass = RXObject.GetClass(typeof(SectionViewDepthLabel));
		return msb.ModelSpace.Cast<ObjectId>().Where(id => id.ObjectClass.IsDerivedFrom(labelClass)).ToList();
	}

	public void CreateLabels(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
	{
		LabelSettings settings = processInfo.LabelSettings;
		// The offset is added only when a label is first created, so a label that is reused keeps
		// its current position.
		Vector3d labelOffset = new(HorizOffsetDef.Parse(settings), VertOffsetDef.Parse(settings), 0);
		ObjectId style = StyleDef.Parse(db, settings);
		ObjectId layer = LayerDef.Parse(db, settings);
		LayoutLayerNameAffix affix = UniqueLayoutLayerNamingAffix.Parse(settings);
		// A null layer id means no layer was chosen, so the layer is looked up from the object
		// layer setting for each section view id through the required provider; otherwise every
		// label gets the chosen layer.
		Func<ObjectId, ObjectId> getLayer = layer.IsNull ?
			GetObjectLayerSetting(db, (SettingsObjectLayerType)40,
			processInfo.RequiredProvider) : _ => layer;
		// Grouping by section view and then by anchor curve opens each view and each curve once
		// per group instead of once per segment.
		foreach (IGrouping<ObjectId, LinearLocation> segmentGroup in locations.Segments.GroupBy(l => l.RequiredId))
		{
			using SectionView section = trans.Get<SectionView>(segmentGroup.Key);
			foreach (IGrouping<ObjectId, LinearLocation> labelingGroup in segmentGroup.GroupBy(l => l.AnchorId))
			{
				using Curve region = trans.Get<Curve>(labelingGroup.Key);
				foreach (LinearLocation locationData in labelingGroup)
				{
					// The location's parameter selects the segment on the curve, and its two ends
					// are taken in world coordinates.
					region.GetSegmentEnds(locationData.Parameter, out Point3d p1, out Point3d p2);
					double offset = 0;
					double gradePoint = 0;
					// The same two variables are reused for both ends; point1 is built before the
					// second call overwrites them. For example, if p1 maps to offset -5 and
					// elevation 100, point1 is (-5, 100).
					section.FindOffsetAndElevationAtXY(p1.X, p1.Y, ref offset, ref gradePoint);
					Point2d point1 = new(offset, gradePoint);
					section.FindOffsetAndElevationAtXY(p2.X, p2.Y, ref offset, ref gradePoint);
					Point2d point2 = new(offset, gradePoint);
					SectionViewDepthLabel slope;
					// A null label id means this location has no label yet.
					if (locationData.LabelId.IsNull)
					{
						locationData.LabelId = SectionViewDepthLabel.Create(locationData.RequiredId, point1, point2);
						slope = trans.Get<SectionViewDepthLabel>(locationData.LabelId, OpenMode.ForWrite);
						slope.LabelLocation += labelOffset;
					}
					else
					{
						SectionViewDepthLabel existing = trans.Get<SectionViewDepthLabel>(locationData.LabelId, OpenMode.ForRead);
						// A label that already belongs to this section view is kept and updated in
						// place. Otherwise a new label is created on the right view and copies the
						// old label's properties, and the old label is erased. It is disposed by
						// hand because it is not in a using block.
						if (existing.FeatureId == locationData.RequiredId)
						{
							slope = existing;
							slope.UpgradeOpen();
						}
						else
						{
							locationData.LabelId = SectionViewDepthLabel.Create(locationData.RequiredId, point1, point2);
							slope = trans.Get<SectionViewDepthLabel>(locationData.LabelId, OpenMode.ForWrite);
							slope.CopyFrom(existing);
							existing.UpgradeOpen();
							existing.Erase();
							existing.Dispose();
						}
					}

					using (slope)
					{
						slope.StartPoint = point1;
						slope.EndPoint = point2;
						slope.StyleId = style;
						// Layout labeling with any affix other than All gets a layer name made
						// unique per layout. Model space labeling, or the All affix, uses the base
						// layer directly.
						if (processInfo.DrawingSettings.LabelingType != LabelingType.ModelSpace &&
							affix != LayoutLayerNameAffix.All)
						{
							slope.LayerId = GetUniqueLayoutLayer(db, getLayer(locationData.RequiredId),
								locationData.LayoutName, affix);
						}
						else
						{
							slope.LayerId = getLayer(locationData.RequiredId);
						}
						SetTextComponentOverrides(slope, processInfo, locationData);
					}

					// Raised once per segment location, after its label has been written.
					processInfo.OnLabelUpdated();
				}
			}
		}
	}
}
