/*
 * Acts as the inert required source, reached through the static Instance. It reports no anchors,
 * options, object types or filter fields. It returns empty locations, empty id lists,
 * ObjectId.Null or null, and MatchExistingLabels does nothing, so matching existing labels leaves
 * the locations unchanged.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Enums;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Enums;
using System.Collections.Generic;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
	[IgnoreProvider]
	sealed internal class DefaultRequiredSourceProvider : RequiredSourceProvider
	{
		#region Singleton

		public static DefaultRequiredSourceProvider Instance { get; } = new DefaultRequiredSourceProvider();

		/// <summary>
		/// The private constructor leaves Instance as the only object of this class.
		/// </summary>
		private DefaultRequiredSourceProvider()
		{
		}

		#endregion

		#region Properties

		public override string Name => "No Required Data Source";

		public override AnchorPoint AnchorPoints => AnchorPoint.None;

		public override SegmentOptions SegmentOptions => SegmentOptions.None;

		public override VertexOptions VertexOptions => VertexOptions.None;

		public override FilterFields FilterFields => default;

		public override List<System.Type> ObjectTypes => new List<System.Type>();

		#endregion

		#region Hooked Methods

		internal override LocationsInfo GetLocations(Database db, ProcessingInfo processInfo, FilterSettings filter)
		{
			// Returns a location set built from an empty LinearLocation array.
			return new LocationsInfo(new LinearLocation[] { });
		}

		public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
		{
			// Builds criteria from a new layer record that is never added to a database and is
			// disposed when the method returns.
			using var layer = new LayerTableRecord();
			return new FilterCriteria(layer);
		}

		/// <summary>
		/// Does nothing, so the given locations are not matched against existing labels.
		/// </summary>
		public override void MatchExistingLabels(Database db, ProcessingInfo processInfo, LocationsInfo locations)
		{
		}

		public override ObjectId GetSelection()
		{
			return ObjectId.Null;
		}

        public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles)
        {
            // Returns null rather than an empty list, so callers must check for null.
            return null;
        }

        public override List<ObjectId> GetObjectIds(Database db, Transaction trans)
		{
			return new List<ObjectId>();
		}

		public override ObjectId GetNestedSelection()
		{
			return ObjectId.Null;
		}

		#endregion
	}
}
