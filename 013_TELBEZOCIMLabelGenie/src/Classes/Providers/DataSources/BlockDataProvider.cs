/*
 * Exposes block references in model space as a labelling data source. It registers the block
 * fields a label can show, finds the attribute tags shared by every selected block, and turns
 * filtered or manually selected references into anchor locations carrying their draw-order sort
 * handle. Filter fields, filter criteria and manual selection are passed to a private
 * BlockProvider instance. When attribute preprocessing is requested, SetDataSourceReference runs
 * the base step first and then maps each attribute tag on the reference to its attribute object
 * id.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Classes.Providers.DataSources;
using TELBEZO.C3D.Shared.Enums;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    internal class BlockDataProvider : DataSourceProvider
    {
		#region Fields

		/// <summary>
		/// Base Block provider. Contains most of the code used by this class.
		/// </summary>
		private readonly BlockProvider _blockProvider;

		#endregion

		#region Constructor(s)

		/// <summary>
		/// Builds the delegate provider with FindDynamicBlocks switched on, then registers twelve
		/// field definitions. Each field gets a display name, and some also get a BlockReference
		/// property name, a customization definition, or both.
		/// </summary>
		public BlockDataProvider()
		{
			/* Since this provider just chains a few methods to an existing base class ('_blockProvider'), I might as well use its fields */
			_blockProvider = new BlockProvider()
			{
				FindDynamicBlocks = true
			};

			_FieldDefinitions.AddRange(new List<AcadFieldDefinition>
			{
				OverridePartDefinition.CreateField(this, "Block unit", nameof(BlockReference.InsUnits),
                                                   AcadFieldCustomizationDefinition.StandardText),
				OverridePartDefinition.CreateField(this, "Color", nameof(BlockReference.TrueColor),
                                                   AcadFieldCustomizationDefinition.StandardText),
				OverridePartDefinition.CreateField(this, "Layer", AcadFieldCustomizationDefinition.StandardText),
				OverridePartDefinition.CreateField(this, "Linetype", AcadFieldCustomizationDefinition.StandardText),
				OverridePartDefinition.CreateField(this, "Linetype scale",
                                                   AcadFieldCustomizationDefinition.StandardLength),
				OverridePartDefinition.CreateField(this, "Lineweight",
                                                   AcadFieldCustomizationDefinition.StandardShortLength),
				OverridePartDefinition.CreateField(this, "Material", AcadFieldCustomizationDefinition.StandardText),
				OverridePartDefinition.CreateField(this, "Name", nameof(BlockReference.EffectiveName)),
				OverridePartDefinition.CreateField(this, "Plot style", nameof(BlockReference.PlotStyleName)),
				OverridePartDefinition.CreateField(this, "Rotation",
                                                   AcadFieldCustomizationDefinition.StandardAngle),
				OverridePartDefinition.CreateField(this, "Transparency", AcadFieldCustomizationDefinition.StandardText),
				OverridePartDefinition.CreateField(this, "Unit factor", nameof(BlockReference.InsUnitsFactor),
                                                   AcadFieldCustomizationDefinition.StandardLength)
			});
		}

		#endregion

		#region Properties

		public override string Name => "Blocks";

		/// <summary>
		/// These two flags match the only two cases that GetLocations handles.
		/// </summary>
		public override AnchorPoint AnchorPoints => AnchorPoint.Origin
												  | AnchorPoint.Centroid;

		public override FilterFields FilterFields => _blockProvider.FilterFields;

		/// <summary>
		/// A new list is built on every read, so callers can change it without affecting the
		/// provider.
		/// </summary>
		public override List<System.Type> ObjectTypes => new List<System.Type>()
		{
			typeof(BlockReference)
		};

		public override ViewType ViewTypes => ViewType.All;

		#endregion

		#region Public Methods

		public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
		{
			return _blockProvider.GetFilterCriteria(db, trans, id);
		}

		internal override void SetDataSourceReference(Database db, Transaction trans, DataSourceReferences references,
													  PreprocessOverrideParts preprocessTypes)
		{
			base.SetDataSourceReference(db, trans, references, preprocessTypes);

			// Attribute references are opened only when the preprocess flags ask for attributes,
			// so other runs skip that work.
			if (preprocessTypes.HasFlag(PreprocessOverrideParts.Attribute))
			{
				using (var blockReference = trans.Get<BlockReference>(references.Id, OpenMode.ForRead))
				{
					foreach (ObjectId attributeRefId in blockReference.AttributeCollection)
					{
						using (var attributeReference = trans.Get<AttributeReference>(attributeRefId,
																					   OpenMode.ForRead))
						{
							// Uses the indexer rather than Add, so when two attributes share a tag
							// the later one in the collection wins instead of throwing.
							references.AttributeReferences[attributeReference.Tag] = attributeRefId;
						}
					}
				}
			}
		}

		#endregion

		#region Hooked Methods

		protected override IEnumerable<string> GetAttributeDefinitions(Transaction trans, IEnumerable<ObjectId> ids)
		{
			// Maps each reference to its block definition and removes repeats with Distinct. For
			// example, ten references to one block open that definition only once.
			List<List<string>> definitionsPerBlock = ids.Select(refId =>
			{
				using var blockReference = trans.Get<BlockReference>(refId, OpenMode.ForRead);
				return blockReference.BlockTableRecord;
			}).Distinct().Select(blockId =>
			{
				using var block = trans.Get<BlockTableRecord>(blockId, OpenMode.ForRead);

				var definitions = new List<string>();
				if (block.HasAttributeDefinitions)
				{
					// Compares the exact object class, so only AttributeDefinition entries in the
					// definition are read.
					foreach (ObjectId definitionId in block.Cast<ObjectId>().Where(id => Equals(id.ObjectClass, RXObject.GetClass(typeof(AttributeDefinition)))))
					{
						using var definition = trans.Get<AttributeDefinition>(definitionId, OpenMode.ForRead);

						definitions.Add(definition.Tag);
					}
				}

				// Removes duplicate tags within one definition, so each tag counts at most once
				// per block in the count below.
				return definitions.Distinct().ToList();
			}).ToList();

			int blockCount = definitionsPerBlock.Count;
			// With no references there is nothing to intersect, so an empty result is returned.
			if (blockCount == 0)
			{
				return new string[] { };
			}

			// Keeps tags found in every definition. With definitions {A,B} and {B,C}, blockCount
			// is 2, only B occurs twice, and the result is [B].
			return definitionsPerBlock.SelectMany(l => l).GroupBy(n => n).Where(g => g.Count() == blockCount).Select(g => g.Key).ToList();
		}

		internal override LocationsInfo GetLocations(Database db, ProcessingInfo processInfo, FilterSettings filter)
		{
			// Uses the transaction that is already running, so a caller must have started one
			// before calling this method.
			Transaction trans = db.TransactionManager.TopTransaction;
			using var layoutBundle = new ModelSpaceBundle(trans, db);
			using var drawOrderTable = trans.Get<DrawOrderTable>(layoutBundle.ModelSpace.DrawOrderTableId);
			// Combines the filter's results with any manually selected objects.
			var dbObjectIds = AddManualSelectionIds(db, trans, GetFilteredIds(db, trans, filter), filter.ManuallySelectedObjects);
			// Pairs each id with its draw-order sort handle. This is evaluated lazily inside the
			// loop below, while the draw order table is still open.
			var dbObjectOrders = dbObjectIds.Select(id => System.Tuple.Create(id, drawOrderTable.GetSortHandle(id).Value));

			var locations = new List<Location>();
			foreach (var dbObjectInfo in dbObjectOrders)
			{
				ObjectId dbObjectId = dbObjectInfo.Item1;
				long dbObjectOrder = dbObjectInfo.Item2;

				using var blockReference = trans.Get<BlockReference>(dbObjectId, OpenMode.ForRead);

				using (var btr = trans.Get<BlockTableRecord>(blockReference.BlockTableRecord, OpenMode.ForRead))
				{
					// References whose definition comes from an external reference are skipped and
					// get no location.
					if (btr.IsFromExternalReference)
					{
						continue;
					}
				}
				
				// Any anchor other than Centroid or Origin adds no location for this reference.
				switch (processInfo.AnchorPoint)
				{
					case AnchorPoint.Centroid:
						// The centroid is taken from the best-fit geometric extents of the
						// reference, not from its insertion point.
						locations.Add(new Location(dbObjectId, blockReference.GeometryExtentsBestFit().GetCentroid(),
						                           dbObjectOrder, AnchorPoint.Centroid, blockReference.Rotation));
						break;
					case AnchorPoint.Origin:
						locations.Add(new Location(dbObjectId, blockReference.Position, dbObjectOrder, AnchorPoint.Origin, blockReference.Rotation));
						break;
				}
			}

			return new LocationsInfo(locations);
		}

		public override ObjectId GetSelection()
		{
			return GetEntitySelection(typeof(BlockReference));
		}

        public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles)
        {
			return _blockProvider.GetManualObjectSelection(selectedObjectHandles);
        }

        /// <summary>
        /// Returns model-space entities whose class derives from BlockReference, excluding Table,
        /// which also derives from BlockReference in AutoCAD.
        /// </summary>
        public override List<ObjectId> GetObjectIds(Database db, Transaction trans)
		{
			using var modelSpaceBundle = trans.GetModelSpaceBundle(db);

			var objects = modelSpaceBundle.ModelSpace.Cast<ObjectId>();
			var blockClass = RXObject.GetClass(typeof(BlockReference));
			var tableClass = RXObject.GetClass(typeof(Table));
			return objects.Where(id => id.ObjectClass.IsDerivedFrom(blockClass) 
									&& !Equals(id.ObjectClass, tableClass)).ToList();
		}

        public override ObjectId GetNestedSelection()
		{
			return GetNestedEntitySelection(typeof(BlockReference));
		}

		#endregion
	}
}
