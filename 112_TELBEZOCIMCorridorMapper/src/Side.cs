/*
 * Names the two sides, plus values for invalid and neutral.
 */
using Civil3d = Autodesk.Civil.ApplicationServices;

namespace TELBEZO.CIM.CorridorMapper
{
    public enum Side
    {
        /// <summary>
        /// Left and Right count on from Invalid's -1 to become 0 and 1.
        /// </summary>
        Invalid = -1, Left, Right, Neutral = 99
    }
}
