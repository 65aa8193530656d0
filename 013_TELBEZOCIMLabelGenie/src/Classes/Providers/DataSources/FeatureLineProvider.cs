/*
 * Exposes Civil 3D feature lines as a label data source. The constructor registers override fields
 * for entity properties such as color, layer and name. Filter fields and criteria, selection,
 * manual selection and object-id lookup are all forwarded to a wrapped shared provider of the same
 * class name. Only location lookup is handled here: it hands the database's top transaction, the
 * label settings, the filter and this provider to a database extension.
 */
#region Namespaces

using System;
using System.Collections.Generic;

using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.C3D.Shared.Classes.Providers.DataSources;
using FilterSettings = TELBEZO.C3D.Shared.Classes.FilterSettings;

using FilterFields = TELBEZO.C3D.Shared.Enums.FilterFields;
using Point3d = Autodesk.AutoCAD.Geometry.Point3d;

#endregion

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
	internal sealed class FeatureLineProvider : DataSourceProvider
	{
		/// <summary>
		/// Shared provider created once in the constructor; every delegating member below forwards
		/// to this one instance.
		/// </summary>
		private readonly C3D.Shared.Classes.Providers.DataSources.FeatureLineProvider _featureLineProvider;

		public FeatureLineProvider()
			: base()
		{
			this._featureLineProvider = new C3D.Shared.Classes.Providers.DataSources.FeatureLineProvider();
			// Appended to the base class's field list. Entries with two strings give a display
			// name followed by a second name, the others give only the display name, and all of
			// them pass null as the last argument.
			this._FieldDefinitions.AddRange(new List<AcadFieldDefinition>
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

		public override string Name => "Feature Lines";

		public override AnchorPoint AnchorPoints => AnchorPoint.All;

		public override SegmentOptions SegmentOptions => SegmentOptions.Line | SegmentOptions.Curve;

		public override VertexOptions VertexOptions => VertexOptions.All;

		public override FilterFields FilterFields => this._featureLineProvider.FilterFields;
		/// <summary>
		/// A fresh list is built on each read, so a caller that changes it does not alter what
		/// later reads return.
		/// </summary>
		public override List<Type> ObjectTypes => new List<Type>
		{
			typeof(Autodesk.Civil.DatabaseServices.FeatureLine)
		};

		public override C3D.Shared.Classes.FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id) => this._featureLineProvider.GetFilterCriteria(db, trans, id);

		internal override LocationsInfo GetLocations(Autodesk.AutoCAD.DatabaseServices.Database db, ProcessingInfo processInfo, FilterSettings filter)
		{
			// Reuses the innermost open transaction instead of starting one, so this must run
			// while the caller already holds a transaction on this database.
			var trans = db.TransactionManager.TopTransaction;
			// Passing this provider lets the extension work against this data source's own
			// definitions alongside the label settings and the filter.
			return db.GetPointsForSettings(trans, processInfo.LabelSettings, filter, this);
		}

		public override ObjectId GetSelection() => this._featureLineProvider.GetSelection();

		public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles) => this._featureLineProvider.GetManualObjectSelection(selectedObjectHandles);

		public override List<ObjectId> GetObjectIds(Database db, Transaction trans) => this._featureLineProvider.GetObjectIds(db, trans);

		public override ObjectId GetNestedSelection() => this._featureLineProvider.GetNestedSelection();
	}
}
