/*
 * Tally of three integer counts exposed as public fields, each starting at zero.
 */
namespace TELBEZO.PAL.Models
{
    public class RoomCounts
    {
        public int Placed = 0;
        public int NotPlaced = 0;
        public int NotEnclosed = 0;
    }
}
