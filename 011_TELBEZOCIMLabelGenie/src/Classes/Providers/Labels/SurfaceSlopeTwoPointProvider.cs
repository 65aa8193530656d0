using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels
{
	/// <summary>
	/// The surface Slope Two Point label provider
	/// </summary>
	/// <seealso cref="TELBEZO.CIM.LabelGenie.Classes.Providers.Base.LabelProvider" />
	/// <seealso cref="TELBEZO.CIM.LabelGenie.Classes.Providers.Base.IRequire{SurfaceProvider}" />
	/// <seealso cref="TELBEZO.CIM.LabelGenie.Classes.Providers.Base.IAnchorTo{AlignmentProvider}" />
	/// <seealso cref="TELBEZO.CIM.LabelGenie.Classes.Providers.Base.ISourceFrom{AlignmentProvider}" />
	/// <seealso cref="TELBEZO.CIM.LabelGenie.Classes.Providers.Base.IAnchorTo{ArcProvider}" />
	/// <seealso cref="TELBEZO.CIM.LabelGenie.Classes.Providers.Base.ISourceFrom{ArcProvider}" />
	/// <seealso cref="TELBEZO.CIM.LabelGenie.Classes.Providers.Base.IAnchorTo{FeatureLineProvider}" />
	/// <seealso cref="TELBEZO.CIM.LabelGenie.Classes.Providers.Base.ISourceFrom{FeatureLineProvider}" />
	/// <seealso cref="TELBEZO.CIM.LabelGenie.Classes.Providers.Base.IAnchorTo{LineProvider}" />
	/// <seealso cref="TELBEZO.CIM.LabelGenie.Classes.Providers.Base.ISourceFrom{LineProvider}" />
	/// <seealso cref="TELBEZO.CIM.LabelGenie.Classes.Providers.Base.IAnchorTo{ParcelProvider}" />
	/// <seealso cref="TELBEZO.CIM.LabelGenie.Classes.Providers.Base.ISourceFrom{ParcelProvider}" />
	/// <seealso cref="TELBEZO.CIM.LabelGenie.Classes.Providers.Base.IAnchorTo{PolylineProvider}" />
	/// <seealso cref="TELBEZO.CIM.LabelGenie.Classes.Providers.Base.ISourceFrom{PolylineProvider}" />
	/// <seealso cref="TELBEZO.CIM.LabelGenie.Classes.Providers.Base.IAnchorTo{Polyline3dProvider}" />
	/// <seealso cref="TELBEZO.CIM.LabelGenie.Classes.Providers.Base.ISourceFrom{Polyline3dProvider}" />
	/// <seealso cref="TELBEZO.CIM.LabelGenie.Classes.Providers.Base.IAnchorTo{SurveyFigureProvider}" />
	/// <seealso cref="TELBEZO.CIM.LabelGenie.Classes.Providers.Base.ISourceFrom{SurveyFigureProvider}" />
	internal class SurfaceSlopeTwoPointProvider : LabelProvider, IRequire<SurfaceProvider>, IAnchorTo<AlignmentProvider>, ISourceFrom<AlignmentProvider>, IAnchorTo<ArcProvider>, ISourceFrom<ArcProvider>, IAnchorTo<FeatureLineProvider>, ISourceFrom<FeatureLineProvider>, IAnchorTo<LineProvider>, ISourceFrom<LineProvider>, IAnchorTo<ParcelProvider>, ISourceFrom<ParcelProvider>, IAnchorTo<PolylineProvider>, ISourceFrom<PolylineProvider>, IAnchorTo<Polyline3dProvider>, ISourceFrom<Polyline3dProvider>, IAnchorTo<SurveyFigureProvider>, ISourceFrom<SurveyFigureProvider>
	{
		#region Fields 

		private static readonly SelectionFormattingDefinition _labelStyle = SelectionFormattingDefinition.Create("Label style", new LabelStyleTemplate("Surface slope label styles", s => s.SurfaceLabelStyles.SlopeLabelStyles, s => s.GetSettings<SettingsSurface>().Styles.SurfaceSlopeLabelStyleId));
		private static readonly SelectionFormattingDefinition _layer = SelectionFormattingDefinition.Create("Layer", new LayerTemplate());

		private static readonly EnumFormattingDefinition<LayoutLayerNameAffix> _prefixSuffix = EnumFormattingDefinition.Create<LayoutLayerNameAffix>("Layer prefix/suffix", LayoutLayerNameAffix.Prefix);

		/// <summary>
		/// The bounds are the full double range and exclusive, so any finite offset is accepted.
		/// The default of 0.0 leaves the label where it was placed.
		/// </summary>
		private static readonly NumberFormattingDefinition _xOffset = NumberFormattingDefinition.Create("Offset X", "inches", 0.0, double.MinValue, double.MaxValue, Inclusivity.Exclusive);
		private static readonly NumberFormattingDefinition _yOffset = NumberFormattingDefinition.Create("Offset Y", "inches", 0.0, double.MinValue, double.MaxValue, Inclusivity.Exclusive);

		#endregion Fields 

		#region Constructors 

		/// <summary>
		/// Initializes a new instance of the <see cref="SurfaceSlopeTwoPointProvider"/> class.
		/// </summary>
		/// <param name="stationStores">The station stores.</param>
		/// <param name="surfaceStores">The surface stores.</param>
		/// <param name="dataRequirementStores">The data requirement stores.</param>
		public SurfaceSlopeTwoPointProvider(IList<DataSourceProvider> stationStores, IList<DataSourceProvider> surfaceStores, IList<RequiredSourceProvider> dataRequirementStores)
			: base(stationStores: stationStores, surfaceStores: surfaceStores, dataRequirementStores: dataRequirementStores)
		{
		}

		#endregion Constructors 

		#region Properties 

		public override string Name
		{
			get => "Surface Slopes - Two Points";
		}

		#endregion Properties 

		#region Methods 

		/// <summary>
		/// Determines whether this label has drawing settings.
		/// </summary>
		/// <returns>Always <c>true</c>.</returns>
		public override bool HasSettings()
		{
			return true;
		}

		/// <summary>
		/// Gets the data content type.
		/// </summary>
		/// <returns>The data content type.</returns>
		public override DataContentsType GetDataType()
		{
			return DataContentsType.OverriddenText;
		}

		/// <summary>
		/// Returns a list of formatting definitions required from the user for automatic label placement.
		/// </summary>
		/// <param name="labelSettings">The label settings.</param>
		/// <returns>A list of formatting definitions.</returns>
		public override IEnumerable<FormattingDefinition> GetFormattingDefinitions(LabelSettings labelSettings)
		{
			// The order of these definitions is the order in which they are presented to the user.
			yield return _labelStyle;
			yield return _layer;

			yield return _prefixSuffix;

			yield return _xOffset;

			yield return _yOffset;
		}

		/// <summary>
		/// Returns the definition IDs that need to be inserted into the database before processing starts.
		/// </summary>
		/// <param name="db">The model database.</param>
		/// <param name="labelSettings">The label settings.</param>
		/// <returns>The IDs to insert into the database.</returns>
		/// <remarks>This method is implemented because the .NET API requires some data to be inserted into a document database before it is used. Example: labels require a tag (property) ID from the appropriate <see cref="PropertySetDefinition" />.</remarks>
		internal override IEnumerable<string> GetLabelDefinitionIds(Database db, LabelSettings labelSettings)
		{
			// Only the style definition IDs are needed before processing, because the style is the
			// only definition this provider inserts.
			return GetStyleDefinitionIds(db, _labelStyle, labelSettings);
		}

		internal override IEnumerable<string> GetRequirements()
		{
			// The style tag is the only required value. Layer, affix and offsets all have usable
			// defaults.
			yield return _labelStyle.TagName;
		}

		#endregion Methods 

		/// <summary>
		/// Segment anchoring means only locations.Segments are read when drawing.
		/// </summary>
		public override AnchorPoint AnchorPoints { get => AnchorPoint.Segments; }

		public override void DeleteLabels(Database db, Transaction trans, IEnumerable<ObjectId> existingLabelIds)
		{
			foreach (var labelId in existingLabelIds)
			{
				// Each label is opened for write so it can be erased. Disposing it at the end of
				// the block ends that open.
				using (var label = trans.GetObject(labelId, OpenMode.ForWrite))
				{
					label.Erase();
				}
			}
		}

		protected override List<ObjectId> PreDeleteOperation(Database db, Transaction trans, ProcessingInfo info, LocationsInfo locations)
		{
			using(var civDoc = CivilDocument.GetCivilDocument(db))
			{
				// Every slope label on every surface in the drawing is considered, not only those
				// tied to the current locations.
				return civDoc.GetSurfaceIds()
					.Cast<ObjectId>()
					.SelectMany(id => SurfaceSlopeLabel.GetAvailableSurfaceSlopeLabelIds(id).Cast<ObjectId>())
					.Where(delegate (ObjectId id) {
						// Only two-point slope labels are collected, so one-point slope labels on
						// the same surfaces are never returned for deletion.
						using (var slopeLabel = trans.GetObject<SurfaceSlopeLabel>(id, OpenMode.ForRead)) {
							return slopeLabel.SlopeLabelType == SurfaceSlopeLabelType.TwoPoints;
						}
					})
					.ToList();
			}
		}

		private void SurfaceSlopePointProvider_DrawProcess(Database db, Transaction trans, ProcessingInfo info, LocationsInfo locations)
		{
			var labelSettings = info.LabelSettings;
			var offset = new Vector3d(x: _xOffset.GetValue(labelSettings), y: _yOffset.GetValue(labelSettings), z: 0.0);

			ObjectId style = _labelStyle.GetValue(db: db, labelSettings: labelSettings);
			ObjectId layer = _layer.GetValue(db: db, labelSettings: labelSettings);
			LayoutLayerNameAffix layerAffix = _prefixSuffix.GetValue(labelSettings: labelSettings);

			Func<ObjectId, ObjectId> getLayerId;
			// A null layer means no layer was picked. In that case the layer comes from the
			// Surface layer settings, with the drawing's default layer as a fallback.
			if (layer.IsNull) //if no layer specified, then put in layer/location of source
			{
				getLayerId = GetLayerIdSelector(db, Autodesk.Civil.Settings.SettingsObjectLayerType.Surface, info.GetDefaultLayerId());
			}
			else
			{
				// A picked layer is used for every label, whatever its source.
				getLayerId = (linearLocation) => layer;
			}

			// Locations are grouped by target so that each curve is opened once for all the
			// segments on it.
			foreach (IGrouping<ObjectId, LinearLocation> surfaceLocations in locations.Segments.GroupBy(l => l.TargetId))
			{
				using (var curve = trans.GetObject<Curve>(surfaceLocations.Key, OpenMode.ForRead))
				{
					foreach (LinearLocation location in surfaceLocations)
					{
						SurfaceSlopeLabel surfaceLabel;
						if (location.ExistingLabel.IsNull)
						{
							curve.GetPointAtDist(location.StartDistance, out Point3d startLocation, out Point3d endLocation);

							// Atatch is followed by reading location.ExistingLabel, so the newly
							// created label is opened through that ID on the next line.
							location.Atatch(SurfaceSlopeLabel.Create(location.SourceId, startLocation.ToVertex(), endLocation.ToVertex()));

							surfaceLabel = trans.GetObject(location.ExistingLabel, OpenMode.ForWrite) as SurfaceSlopeLabel;
							// The X/Y offset is added only when a label is first created. Reused
							// or recreated labels keep the position they already had.
							surfaceLabel.LabelLocation += offset;
						}
						else
						{
							var existingLabel = trans.GetObject(location.ExistingLabel, OpenMode.ForWrite) as SurfaceSlopeLabel;
							// A label already attached to this location's source is reused as is.
							// Otherwise a new label is created on the new source, takes the old
							// label's properties, and the old label is erased.
							if (existingLabel.FeatureId == location.SourceId)
							{
								surfaceLabel = existingLabel;
							}
							else
							{
								curve.GetPointAtDist(location.StartDistance, out Point3d startLocation, out Point3d endLocation);
								location.Atatch(SurfaceSlopeLabel.Create(location.SourceId, startLocation.ToVertex(), endLocation.ToVertex()));

								var newLabel = trans.GetObject(location.ExistingLabel, OpenMode.ForWrite) as SurfaceSlopeLabel;
								// The old label's properties are copied before it is erased, while
								// it can still be read.
								newLabel.CopyFrom(existingLabel);

								surfaceLabel = newLabel;

								if (!existingLabel.IsWriteEnabled)
									existingLabel.UpgradeOpen();
								existingLabel.Erase();
								existingLabel.Dispose();
							}
						}

						// Every label opened above, whether new, reused or recreated, is disposed
						// here after formatting.
						using (surfaceLabel)
						{
							// Both points are set again for every label, including reused ones, so
							// labels follow any change in their source geometry.
							curve.GetPointAtDist(location.StartDistance, out Point3d startLocation, out Point3d endLocation);
							surfaceLabel.Location = startLocation.ToVertex();
							surfaceLabel.Location2 = endLocation.ToVertex();

							surfaceLabel.StyleId = style;

							//if not labeling to default and a layer affix is set, apply the affix to the layer
							if (info.DrawingSettings.LabelingType != DynamicLabelingType.DefaultLabeling && layerAffix != LayoutLayerNameAffix.Unknown)
							{
								surfaceLabel.LayerId = GetLayerIdWithAffix( db, baseLayer: getLayerId(location.SourceId), location.AccessoryLayer, layerAffix);
							}
							else
							{
								surfaceLabel.LayerId = getLayerId(location.SourceId);
							}

							SetFormatting(surfaceLabel, info, location);
						}

						info.LabelCreated();
					}
				}
			}
		}

		/// <summary>
		/// This is the public entry point, and it hands the whole job to the private draw routine.
		/// </summary>
		public void DrawProcess(Database db, Transaction trans, ProcessingInfo info, LocationsInfo locations)
		{
			SurfaceSlopePointProvider_DrawProcess(db, trans, info, locations);
		}
	}
}
