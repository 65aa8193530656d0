/*
 * Declares the internal enumerations that name renumbering choices, kept in this namespace for the
 * rest of the program.
 */
namespace TELBEZO.RET.Renumbering
{
	internal enum DoorNumberingType
	{
		SequenceDoorNumbering,
		RoomBasedDoorNumbering
	}
	internal enum NumberFormat
	{
		/// <summary>
		/// Invalid is pinned to -1, so NumericSequence takes 0 and the later members count up;
		/// default(NumberFormat) is NumericSequence, not Invalid.
		/// </summary>
		Invalid = -1,
		NumericSequence,
		SequenceEndsWithNumber,
		SequencesEndsWithLetter,
		NumericSuffix,
		LetterSuffix
	}
	internal enum RoomAreaSpace
	{
		Room,
		Area,
		Space
	}
	internal enum ToFromRoom
	{
		ToRoom,
		FromRoom
	}
	internal enum AddInRevitCommand
	{
		None,
		RenumberRoom,
		RenumberDoor,
		RenumberDetailNumber,
		RenumberGrid,
		RenumberingElement,
		RenumberArea,
		RenumberSpace
	}
}
