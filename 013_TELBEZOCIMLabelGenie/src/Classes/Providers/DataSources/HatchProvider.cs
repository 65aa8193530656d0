/*
 * Exposes AutoCAD hatches as a label data source, with a wrapped shared hatch provider supplying
 * filter fields, filter criteria, manual selection and object ids. Locations are computed here.
 * Filtered ids plus manually selected ids are paired with their draw-order sort handles from model
 * space's draw order table. Each hatch is then opened and placed at a centroid or at its pattern
 * origin, depending on the requested anchor point. A hatch with exactly one polyline loop is
 * rebuilt as a temporary polyline for its centroid, and any other hatch uses the centroid of its
 * geometric extents. Interactive and nested selection use base-class entity helpers instead of the
 * wrapped provider.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.Shared.Classes;
using static TELBEZO.C3D.Shared.Extension.EntityExtensions;

using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.C3D.Shared.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using FilterFields = TELBEZO.C3D.Shared.Enums.FilterFields;
using Point3d = Autodesk.AutoCAD.Geometry.Point3d;

#endregion

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
	internal class HatchProvider : DataSourceProvider
	{
		/// <summary>
		/// Shared provider created in the constructor and used by the members that delegate instead
		/// of working against the drawing directly.
		/// </summary>
		private readonly C3D.Shared.Classes.Providers.DataSources.HatchProvider _hatchProvider;

		public HatchProvider()
			: base()
		{
			this._hatchProvider = new C3D.Shared.Classes.Providers.DataSources.HatchProvider();
			// Most entries pass null as the last argument. A few pass a short code string instead,
			// which is handed to CreateField unchanged.
			this._FieldDefinitions.AddRange(new List<AcadFieldDefinition>
			{
				OverridePartDefinition.CreateField(this, "Angle", "PatternAngle", AcadFieldCustomizationDefinition.StandardAngle, null),
				OverridePartDefinition.CreateField(this, "Area", AcadFieldCustomizationDefinition.StandardArea, null),
				OverridePartDefinition.CreateField(this, "Associative", "AssociativeHatch", AcadFieldCustomizationDefinition.StandardText, "bl2"),
				OverridePartDefinition.CreateField(this, "Color", "TrueColor", AcadFieldCustomizationDefinition.StandardText, null),
				OverridePartDefinition.CreateField(this, "Double", "PatternDouble", AcadFieldCustomizationDefinition.StandardText, "bl2"),
				OverridePartDefinition.CreateField(this, "Elevation", AcadFieldCustomizationDefinition.StandardLength, null),
				OverridePartDefinition.CreateField(this, "Island Detection Style", "HatchStyle", AcadFieldCustomizationDefinition.StandardText, "en4"),
				OverridePartDefinition.CreateField(this, "ISO Pen Width", "ISOPenWidth", AcadFieldCustomizationDefinition.StandardText, "en0"),
				OverridePartDefinition.CreateField(this, "Layer", AcadFieldCustomizationDefinition.StandardText, null),
				OverridePartDefinition.CreateField(this, "Linetype", AcadFieldCustomizationDefinition.StandardText, null),
				OverridePartDefinition.CreateField(this, "Linetype Scale", "LinetypeScale", AcadFieldCustomizationDefinition.StandardLength, null),
				OverridePartDefinition.CreateField(this, "Lineweight", AcadFieldCustomizationDefinition.StandardShortLength, null),
				OverridePartDefinition.CreateField(this, "Pattern Name", "PatternName", AcadFieldCustomizationDefinition.StandardText, null),
				OverridePartDefinition.CreateField(this, "Plot Style", "PlotStyleName", AcadFieldCustomizationDefinition.StandardText, null),
				OverridePartDefinition.CreateField(this, "Scale", "PatternScale", AcadFieldCustomizationDefinition.StandardLength, null),
				OverridePartDefinition.CreateField(this, "Spacing", "PatternSpace", AcadFieldCustomizationDefinition.StandardLength, null),
				OverridePartDefinition.CreateField(this, "Transparency", "EntityTransparency", AcadFieldCustomizationDefinition.StandardText, null),
				OverridePartDefinition.CreateField(this, "Type", "PatternType", AcadFieldCustomizationDefinition.StandardText, "en5")
			});
		}

		public override string Name => "Hatches";

		public override AnchorPoint AnchorPoints => AnchorPoint.Centroid;

		public override FilterFields FilterFields => this._hatchProvider.FilterFields;

		public override List<Type> ObjectTypes => new List<Type>
		{
			typeof(Hatch)
		};

		/// <summary>
		/// What type of segments are we going to find?
		/// </summary>
		public override SegmentOptions SegmentOptions => SegmentOptions.None;

		/// <summary>
		/// No vertex access for hatches
		/// </summary>
		public override VertexOptions VertexOptions => VertexOptions.None;
		
		public override ViewType ViewTypes => ViewType.All;

		public override C3D.Shared.Classes.FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id) => this._hatchProvider.GetFilterCriteria(db, trans, id);

		internal override LocationsInfo GetLocations(Database db, ProcessingInfo processInfo, FilterSettings filter)
		{
			var trans = db.TransactionManager.TopTransaction;

			// Model space and its draw order table stay open for read until every location is
			// built, and both are disposed when the using blocks exit.
			using (var infoBundle = new ModelSpaceBundle(trans, db, OpenMode.ForRead, OpenMode.ForRead))
			using (var drawOrderTable = trans.Get<DrawOrderTable>(infoBundle.ModelSpace.DrawOrderTableId))
			{
				var filteredIds = this.GetFilteredIds(db, trans, filter);
				// Select is lazy, so each sort handle is read during the foreach below while the
				// draw order table is still open. Handle.Value is the handle's numeric form.
				var objectIdsToInspect = AddManualSelectionIds(db, trans, filteredIds, filter.ManuallySelectedObjects)
					.Select(id => Tuple.Create(id, drawOrderTable.GetSortHandle(id).Value));

				var retValue = new List<Location>();
				var anchorPoint = processInfo.AnchorPoint;
				foreach (var info in objectIdsToInspect)
				{
					var sortHandle = info.Item2;
					var id = info.Item1;
					// Each hatch is opened through the same top transaction and disposed right
					// after its location is recorded.
					using (var hatch = trans.Get<Hatch>(id))
					{
						Point3d locationPoint;
						switch (anchorPoint)
						{
							case AnchorPoint.Centroid:
								// Only the simplest case takes the polyline path. For example, a
								// hatch with an outer boundary and one island has two loops, so it
								// falls back to the extents centroid, and so does a single loop
								// built from edges rather than a polyline.
								if (hatch.NumberOfLoops == 1)
								{
									var hatchLoop = hatch.GetLoopAt(0);
									if (hatchLoop.IsPolyline)
									{
										// An in-memory polyline that is never added to the
										// database; it exists only to compute the centroid and is
										// disposed afterwards.
										using (var poly = new Autodesk.AutoCAD.DatabaseServices.Polyline())
										{
											var vertexIndex = 0;
											// Each bulge vertex is appended in loop order with its
											// bulge kept, so arc segments survive the copy. Start
											// and end widths are set to zero.
											foreach (Autodesk.AutoCAD.DatabaseServices.BulgeVertex vertex in hatchLoop.Polyline)
												poly.AddVertexAt(vertexIndex++, vertex.Vertex, vertex.Bulge, 0, 0);

											locationPoint = poly.GetTrueCentroid();
										}
									}
									else
										locationPoint = hatch.GeometricExtents.GetCentroid();
								}
								else
									locationPoint = hatch.GeometricExtents.GetCentroid();

								break;

							case AnchorPoint.Origin:
								// The hatch pattern origin is stored as a 2D point and is
								// converted here to the Point3d that Location needs.
								locationPoint = hatch.Origin.ToPoint3d();
								break;

							default:
								// Any anchor other than Centroid or Origin produces no location
								// and aborts the whole lookup.
								throw new InvalidOperationException();
						}

						// Records the object id, the computed point, the draw-order sort handle
						// and the anchor that was used.
						var location = new Location(id, locationPoint, sortHandle, anchorPoint);
						retValue.Add(location);
					}
				}

				return new LocationsInfo(retValue);
			}
		}

		/// <summary>
		/// Prompts through the base helper, limited to Hatch entities.
		/// </summary>
		public override ObjectId GetSelection() => base.GetEntitySelection(new[] { typeof(Hatch) });

		public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles) => this._hatchProvider.GetManualObjectSelection(selectedObjectHandles);

		public override List<ObjectId> GetObjectIds(Database db, Transaction trans) => this._hatchProvider.GetObjectIds(db, trans);

		/// <summary>
		/// Nested picks go through the base helper with no type restriction passed.
		/// </summary>
		public override ObjectId GetNestedSelection() => base.GetNestedEntitySelection();
	}
}
