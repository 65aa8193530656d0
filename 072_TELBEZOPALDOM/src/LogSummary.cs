/*
 * Holds one record of integer tallies as a child entity. Each value is a private int field behind
 * a plain get/set property, so there is no logic, validation or shared state, and callers can set
 * the values one by one in any order.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.DOM
{
	#region Log Summary
	/// <summary>
	/// Every field starts at zero until it is assigned, so an unset tally cannot be told apart from
	/// a real zero.
	/// </summary>
	public class LogSummary : BaseChildEntity
	{
		/// <summary>
		/// EventId is a plain int, and the class does not check that it refers to any other record.
		/// </summary>
		private int _eventId;
		private int _groupCt;
		private int _inPlaceCt;
		/// <summary>
		/// The unplaced, unenclosed and placed values are stored independently, and nothing here
		/// requires them to agree with each other or with a total.
		/// </summary>
		private int _unPlacedRoomCt;
		private int _unenclosedRoomCt;
		private int _placedRoomCt;
		private int _unPlacedSpaceCt;
		private int _unenclosedSpaceCt;
		private int _placedSpaceCt;
		private int _viewCt;
		private int _phaseCt;
		private int _desOptCt;
		private int _worksetCt;
		private int _familyCt;
		private int _instanceCt;
		private int _materialCt;
		private int _viewFilterCt;
		private int _unplacedFamilyCt;
		private int _levelCt;
		/// <summary>
		/// Negative values are kept as given, since no setter checks its range.
		/// </summary>
		private int _warningCt;
		private int _warningTypeCt;

		public int EventId { get => _eventId; set => _eventId = value; }
		public int GroupCt { get => _groupCt; set => _groupCt = value; }
		public int InPlaceCt { get => _inPlaceCt; set => _inPlaceCt = value; }
		public int UnPlacedRoomCt { get => _unPlacedRoomCt; set => _unPlacedRoomCt = value; }
		public int UnenclosedRoomCt { get => _unenclosedRoomCt; set => _unenclosedRoomCt = value; }
		public int PlacedRoomCt { get => _placedRoomCt; set => _placedRoomCt = value; }
		public int UnPlacedSpaceCt { get => _unPlacedSpaceCt; set => _unPlacedSpaceCt = value; }
		public int UnenclosedSpaceCt { get => _unenclosedSpaceCt; set => _unenclosedSpaceCt = value; }
		public int PlacedSpaceCt { get => _placedSpaceCt; set => _placedSpaceCt = value; }
		public int ViewCt { get => _viewCt; set => _viewCt = value; }
		public int PhaseCt { get => _phaseCt; set => _phaseCt = value; }
		public int DesOptCt { get => _desOptCt; set => _desOptCt = value; }
		public int WorksetCt { get => _worksetCt; set => _worksetCt = value; }
		public int FamilyCt { get => _familyCt; set => _familyCt = value; }
		public int InstanceCt { get => _instanceCt; set => _instanceCt = value; }
		public int MaterialCt { get => _materialCt; set => _materialCt = value; }
		public int ViewFilterCt { get => _viewFilterCt; set => _viewFilterCt = value; }
		public int UnplacedFamilyCt { get => _unplacedFamilyCt; set => _unplacedFamilyCt = value; }
		public int LevelCt { get => _levelCt; set => _levelCt = value; }
		public int WarningCt { get => _warningCt; set => _warningCt = value; }
		public int WarningTypeCt { get => _warningTypeCt; set => _warningTypeCt = value; }

	}

	#endregion
}
